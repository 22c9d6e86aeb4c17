/*
 * Gives scene scripts static one-line helpers that look up a GameObject by name and then either
 * switch one of its components on or off, start an iTween move, scale or rotate, or play or stop
 * its sound or particles. Each call runs GameObject.Find again, which only finds active objects.
 * If no object has the name, or the object lacks the component, the call throws and the rest of
 * the caller's step is skipped. Drag and other scene scripts call these helpers, with object names
 * that must match the scene exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using SharedClass1;

namespace SharedClass1
{
    public class SharedClass : MonoBehaviour
    {
		/// <summary>
		/// These Inspector arrays belong to an instance, and none of the static helpers read them.
		/// </summary>
		public GameObject[] dresses;
		public GameObject[] pockets;

        public static void enable_animator(string anim)
        {
            GameObject.Find(anim).GetComponent<Animator>().enabled = true;
        }
        public static void disable_animator(string anim)
        {
            GameObject.Find(anim).GetComponent<Animator>().enabled = false;
        }

        /// <summary>
        /// With pingPong looping the indicator moves to y and back forever. Because speed is given
        /// instead of time, a longer distance takes longer at 0.5 units per second.
        /// </summary>
        public static void indicator_movement_y(string indicator, float y)
        {
            iTween.MoveTo(GameObject.Find(indicator), iTween.Hash("y", y, "speed", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        }
        public static void indicator_movement_x(string indicator, float x, float speed)
        {
            iTween.MoveTo(GameObject.Find(indicator), iTween.Hash("X", x, "speed", speed, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        }

        public static void indicator_movement_xy(string indicator, float x,float y, float speed)
        {
            iTween.MoveTo(GameObject.Find(indicator), iTween.Hash("X", x , "y" , y , "speed", speed, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        }

        /// <summary>
        /// Only hides the sprite; the object's collider, and so its mouse input, stays active.
        /// </summary>
        public static void disable_Rnderer(string obj)
        {
            GameObject.Find(obj).GetComponent<SpriteRenderer>().enabled = false;
        }
        public static void enable_Rnderer(string obj)
        {
            GameObject.Find(obj).GetComponent<SpriteRenderer>().enabled = true;
        }
        /// <summary>
        /// This is the 3D BoxCollider that Drag requires. With it disabled, OnMouse events no
        /// longer reach the object.
        /// </summary>
        public static void disable_boxcollider(string obj)
        {
            GameObject.Find(obj).GetComponent<BoxCollider>().enabled = false;
        }
        public static void enable_boxcollider(string obj)
        {
            GameObject.Find(obj).GetComponent<BoxCollider>().enabled = true;
        }

        public static  void HorizontalItween(string name, float pos , float time)
        {
            iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", pos, "time", time, "easetype", iTween.EaseType.linear));
        }

        /// <summary>
        /// Same tween as the string overload, but it takes the object directly and skips the name
        /// lookup.
        /// </summary>
        public static void HorizontalItween(GameObject obj, float pos, float time)
        {
            iTween.MoveTo(obj, iTween.Hash("x", pos, "time", time, "easetype", iTween.EaseType.linear));
        }
        
        /// <summary>
        /// Neither time nor speed is given, so iTween's default duration applies.
        /// </summary>
        public static void HorizontalItween_bounce(string name, float pos)
        {
            iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", pos, "easetype", iTween.EaseType.easeOutBounce));
        }
        public static void VerticalItween(string name, float pos, float time)
        {
            iTween.MoveTo(GameObject.Find(name), iTween.Hash("y", pos, "time", time, "easetype", iTween.EaseType.linear));
        }
      public static void VerticalItween_bounce(string name, float pos)
        {
            iTween.MoveTo(GameObject.Find(name), iTween.Hash("y", pos, "easetype", iTween.EaseType.easeOutBounce));
        }
        /// <summary>
        /// LoopType.loop jumps back to the start after each pass, unlike the pingPong helpers,
        /// which reverse.
        /// </summary>
        public static void HorizontalItweenLooped(string name, float pos, float speed)
        {
            iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", pos, "speed", speed, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }

        public static  void PathItween(string name, string path, float time)
        { }

        /// <summary>
        /// Because islocal is true, x and y are relative to the parent, and the easeInOutBounce
        /// ease makes it bounce at both ends.
        /// </summary>
        public static void ItweenXY(string name , float x , float y  , float time)
        {
            iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", x, "y", y, "time", time, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        }

        /// <summary>
        /// Assigning transform.parent keeps the child's world position, so the child doesn't move
        /// on screen when it is reparented.
        /// </summary>
        public static void change_Parent(string child , string parent)
        {
            GameObject.Find(child).transform.parent = GameObject.Find(parent).transform;
        }
        /// <summary>
        /// Sets the SpriteRenderer sorting order, not the GameObject layer. Higher values draw on
        /// top within the same sorting layer.
        /// </summary>
        public static void change_Layer(string child, int layer)
        {
            GameObject.Find(child).GetComponent<SpriteRenderer>().sortingOrder = layer ;
        }

       
        /// <summary>
        /// Scales x and y to the same value and leaves z unchanged.
        /// </summary>
        public static void ItweenSizeIncrease_xy(string name, float size, float time)
        {
            iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", size, "y", size,"time", time, "easetype", iTween.EaseType.linear));
        }

        /// <summary>
        /// iTween.RotateBy treats the z amount as revolutions, so rot 0.5 turns the object 180
        /// degrees, relative to its current angle.
        /// </summary>
        public static void tyre_rotation(string tyre_name, float speed , float rot)
        {
            iTween.RotateBy(GameObject.Find(tyre_name), iTween.Hash("z", rot, "speed", speed, "easetype", iTween.EaseType.linear));
        }
      
        public static void ItweenSizeIncrease_y(string name, float size, float time)
        {
            iTween.ScaleTo(GameObject.Find(name), iTween.Hash("y", size, "time", time, "easetype", iTween.EaseType.linear));
        }

        public static void ItweenSizeIncrease_x(string name, float size, float time)
        {
            iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", size, "time", time, "easetype", iTween.EaseType.linear));
        }

        /// <summary>
        /// Rotates to an absolute z angle in degrees. RotateTo below builds the same tween.
        /// </summary>
        public static void rotation(string name, float pos, float time)
        {
            iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", pos, "time", time, "easetype", iTween.EaseType.linear));
        }
        /// <summary>
        /// Only ever sets true; nothing in this class turns the flip back off.
        /// </summary>
        public static void flipX(string name)
        {
            GameObject.Find(name).GetComponent<SpriteRenderer>().flipX = true;
        }
        public static void flipY(string name)
        {
            GameObject.Find(name).GetComponent<SpriteRenderer>().flipY = true;
        }
        public static void RotateTo(string name , float pos , float time)
        {
            iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", pos, "time", time, "easetype", iTween.EaseType.linear));
        }
        public static void nextItween(float pos)
        {
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", pos, "easetype", iTween.EaseType.easeOutBounce));
        }

        /// <summary>
        /// Needs a 3D Rigidbody on the object.
        /// </summary>
        public static void enable_gravity(string name)
        {
            GameObject.Find(name).GetComponent<Rigidbody>().useGravity = true;
        }

        /// <summary>
        /// Drag requires a BoxCollider, so Unity also adds one when the object has none.
        /// </summary>
        public static void AddDrag(string name)
        {
            GameObject.Find(name).AddComponent<Drag>();
        }

        /// <summary>
        /// Destroy takes effect at the end of the frame, so the Drag can still receive events in
        /// the current frame. The BoxCollider is left in place.
        /// </summary>
        public static void DestroyDrag(GameObject obj)
        {
            Destroy(obj.GetComponent<Drag>());
        }

        public static void DestroyBoxCollider(GameObject obj)
        {
            Destroy(obj.GetComponent<BoxCollider>());
        }

        public static void play_sound(string name)
        {
            GameObject.Find(name).GetComponent<AudioSource>().Play();
        }

        public static void stop_sound(string name)
        {
            GameObject.Find(name).GetComponent<AudioSource>().Stop();
        }

        public static void play_particle(string name)
        {
            GameObject.Find(name).GetComponent<ParticleSystem>().Play();
        }

        public static void stop_particle(string name)
        {
            GameObject.Find(name).GetComponent<ParticleSystem>().Stop();
        }

        /// <summary>
        /// fillAmount only shows when the Image type is Filled. At 0 the image is fully hidden and
        /// at 1 fully shown.
        /// </summary>
        public static void zero_fill_amount(string name)
        {
            GameObject.Find(name).GetComponent<Image>().fillAmount = 0;
        }

        public static void one_fill_amount(string name)
        {
            GameObject.Find(name).GetComponent<Image>().fillAmount = 1;
        }
        /// <summary>
        /// a sets red, green and blue alike and d sets alpha. For example, (0.5, 1) gives an opaque
        /// mid-grey tint and (1, 0) makes the sprite invisible.
        /// </summary>
        public static void sprite_color(string name , float a , float d)
        {
            GameObject.Find(name).GetComponent<SpriteRenderer>().color = new Color(a,a,a,d);
        }

        /// <summary>
        /// Color32 converts to Color, so 0–255 channels become 0–1, for example 255 becomes 1.
        /// </summary>
        public static void change_color(string name , Color32 color_)
        {
            GameObject.Find(name).GetComponent<SpriteRenderer>().color = color_ ;
        }
        public static void change_sprite(string name , Sprite sp)
        {
            GameObject.Find(name).GetComponent<SpriteRenderer>().sprite = sp;
        }
        /// <summary>
        /// Snaps the world position at once, unlike the string overload below, which tweens the
        /// local position at speed 200.
        /// </summary>
        public static void Set_Position(GameObject obj ,float x , float y , float z)
        {
            obj.transform.position = new Vector3(x, y, z);
        }

        public static void Set_Position(string name, float x, float y, float z)
        {
            iTween.MoveTo(GameObject.Find(name), iTween.Hash("position", new Vector3(x, y, z), "islocal", true, "easetype", iTween.EaseType.linear, "speed", 200f));
        }

        /// <summary>
        /// The looped shake repeats until the tween is stopped on the object.
        /// </summary>
        public static void Shake_Rotation(string name , float rot)
        {
            iTween.ShakeRotation(GameObject.Find(name), iTween.Hash("z", rot, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }

		
		void Start()
        {
           

        }

        void Update()
        {

        }
    }
}
