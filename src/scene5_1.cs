/*
 * Runs an oven scene where every clickable object carries this same component, and OnMouseDown
 * picks its branch by the object's name. Each branch turns off its own sprite or collider and
 * turns on the next object, so clicks go door_close, door_open, on, then off or off2. The
 * GameManager flags baked1 and baked2 choose which tray changes and whether back1 or back2 becomes
 * draggable. ovenCount counts reloads made by ReplayScene, and next leaves the scene and clears
 * it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using SharedClass1;
public class scene5_1 : MonoBehaviour
{


	/// <summary>
	/// The object named inside1 or inside2 gets this sprite when the oven starts; at the same time
	/// the paired objects fade in (inside_11, inside_22) and out (inside_1, inside_2).
	/// </summary>
	public Sprite inside1;
	public Sprite inside2;
	public GameObject inside_1, inside_11;
	public GameObject inside_2,inside_22;

	void Start()
	{
		GameManager.Instance.ovenSceneCount=1;
		StartCoroutine("particleComplete");
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.bottom);
		Camera.main.aspect = 1.5f;
		// Both flags are cleared on every load, so the tray paths in the on branch run only if
		// something sets a flag after Start.
		GameManager.Instance.baked1 = false;
		GameManager.Instance.baked2 = false;

		//Switching of layers
		iTween.MoveTo(GameObject.Find("back1"),iTween.Hash("x",-3.22f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true,"delay",1f));

		iTween.MoveTo(GameObject.Find("back2"),iTween.Hash("x",-1.04,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));

		// ovenCount is 1 after one ReplayScene, so on the second pass the skip button moves to x
		// 3.5 and both backgrounds shrink, back1 to 0.8 and back2 to 0.7.
		if (GameManager.Instance.ovenCount==1) 
		{
			iTween.MoveTo(GameObject.Find("skip_button"),iTween.Hash("x",3.5f,"easetype",iTween.EaseType.easeInBounce,"time",0.1f,"islocal",true));
			iTween.ScaleTo(GameObject.Find("back2"),iTween.Hash("x",0.7,"y",0.7,"easetype",iTween.EaseType.linear, "speed", 100f,"islocal",true));
			iTween.ScaleTo (GameObject.Find ("back1"), iTween.Hash ("x", 0.8, "y", 0.8, "easetype", iTween.EaseType.linear, "speed", 100f, "islocal", true));
		}
		
	}

	private void Update()
	{
		
		
	}
	
	void OnMouseDown()
	{
		// Hides the closed door, shows door_open and makes back1 and collider_baking clickable;
		// the particle burst follows one second later.
		if(name=="door_close")
		{
			

			Invoke("particlePlay",1);
			SharedClass.play_sound("click");
			SharedClass.play_sound ("children voice hey (1)");
			GetComponent<BoxCollider> ().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("door_open").GetComponent<SpriteRenderer> ().enabled = true;
			SharedClass.enable_Rnderer ("indicator3");
			SharedClass.disable_Rnderer ("indicator1");
			SharedClass.disable_Rnderer ("indicator5");
			SharedClass.enable_boxcollider ("back1");
			SharedClass.enable_boxcollider ("collider_baking");
		}

		if(name=="door_open")
		{

			SharedClass.disable_Rnderer("indicator5");

			SharedClass.disable_Rnderer("indicator4");

			Invoke("particlePlay",1);
			SharedClass.play_sound("click");
			SharedClass.play_sound ("children voice hey (1)");
			GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("door_close").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("on").GetComponent<SpriteRenderer> ().enabled = true;
			SharedClass.disable_boxcollider ("collider_baking");
			SharedClass.enable_boxcollider ("on");
			SharedClass.enable_animator ("on");
		}

		// Works once: its sprite and collider go off and the off sprite appears, but off can't be
		// clicked until off_Oven enables it ten seconds later.
		if(name=="on")
		{
			Invoke("particlePlay",1);
			GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("off").GetComponent<SpriteRenderer> ().enabled = true;
			SharedClass.play_sound ("oven_sound");
			SharedClass.play_particle ("oven_particle");
			SharedClass.play_sound ("children voice hey (1)");
			SharedClass.play_sound("click");
			SharedClass.disable_animator ("on");

			// With only baked1 set, the first tray changes; once baked2 is set that path wins, off
			// is destroyed and off2 takes its place.
			if (GameManager.Instance.baked1 && !GameManager.Instance.baked2) {
				GameObject.Find ("inside1").GetComponent<SpriteRenderer> ().sprite = inside1;
				StartCoroutine (alpha_full (inside_11));
				StartCoroutine (alpha_zero (inside_1));

			
			} 
			else if (GameManager.Instance.baked2)
			{
				Destroy (GameObject.Find ("off"));
				SharedClass.enable_Rnderer("off2");
				GameObject.Find ("inside2").GetComponent<SpriteRenderer> ().sprite = inside2;
				StartCoroutine (alpha_full (inside_22));
				StartCoroutine (alpha_zero (inside_2));
			}

			// Ten seconds matches the fades below, which step alpha by 0.1 once per second.
			Invoke ("off_Oven", 10);
		}


		// Stops the oven effects and shows the open door with its collider off, then swaps
		// collider_baking for collider_baking2. Dragging goes to back1 while baked2 is false and
		// to back2 once it is true.
		if(name=="off")
		{
			SharedClass.disable_boxcollider ("off");
			SharedClass.play_sound ("children voice hey (1)");
			SharedClass.play_sound("click");
			SharedClass.stop_sound ("oven_sound");
			SharedClass.stop_particle ("oven_particle");
			SharedClass.play_particle ("Hit2");
			Invoke("particlePlay",1);

			SharedClass.disable_animator ("off");
			Debug.Log ("value==="+GameManager.Instance.baked1);
			Debug.Log ("value2==="+GameManager.Instance.baked2);

			//collider
			GameObject.Find ("door_open").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("door_close").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("door_open").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("collider_baking2").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("collider_baking").GetComponent<BoxCollider> ().enabled = false;

			SharedClass.enable_Rnderer ("indicator1");


			if (!GameManager.Instance.baked2) 
			{
				SharedClass.enable_boxcollider ("back1");
				SharedClass.AddDrag ("back1");

			} 
			else if (GameManager.Instance.baked2)
			{
				SharedClass.enable_boxcollider ("back2");
				SharedClass.AddDrag ("back2");
			}
			

		}

		// Same as off but always for back2, and it leaves collider_baking alone because off_Oven
		// already destroyed it on the baked2 path.
		if(name=="off2")
		{
			SharedClass.disable_boxcollider ("off2");
			SharedClass.play_sound ("children voice hey (1)");
			SharedClass.play_sound("click");
			SharedClass.stop_sound ("oven_sound");
			SharedClass.stop_particle ("oven_particle");
			SharedClass.play_particle ("Hit2");
			Invoke("particlePlay",1);

			SharedClass.disable_animator ("off2");

			//collider
			GameObject.Find ("door_open").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("door_close").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("door_open").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("collider_baking2").GetComponent<BoxCollider> ().enabled = true;

			SharedClass.enable_Rnderer ("indicator1");


			SharedClass.enable_boxcollider ("back2");
			SharedClass.AddDrag ("back2");

		}

		// Slides everything to the left; back2 starts one second late and its OnComplete calls
		// ReplayScene, so the reload waits for the last tween.
		if(name=="Next_pots")
		{
			Invoke("particlePlay",1);
			iTween.MoveTo(GameObject.Find("Next_pots"),iTween.Hash("x",-6f,"easetype",iTween.EaseType.easeInBounce,"speed",3f,"islocal",true));
			iTween.MoveTo (GameObject.Find ("back1"), iTween.Hash ("x", -7.22, "easetype", iTween.EaseType.linear, "speed", 5f, "islocal", true)); 
			iTween.MoveTo (GameObject.Find ("back2"), iTween.Hash ("x", -7.22, "easetype", iTween.EaseType.linear, "speed", 5f, "islocal", true,"delay",1f,"OnComplete","ReplayScene","OnCompleteTarget",gameObject)); 
		}

		}
	
	void OnMouseUp()
	{
		
	}

	IEnumerator particleComplete()
	{
		GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		GameObject.Find ("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle2").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
	}
    /// <summary>
    /// Zeroes ovenCount so the next visit starts on the first pass.
    /// </summary>
    public void next()
    {
		LoadingScene.SceneNumber = 8;
		SceneManager.LoadScene("LoadingScene");
		GameManager.Instance.ovenCount = 0;
		GameObject.Find ("click4").GetComponent<AudioSource> ().Play ();
    }

	/// <summary>
	/// Repeats the flag test from the on branch, so if the flags change during the ten seconds, a
	/// different off button is enabled.
	/// </summary>
	public void off_Oven()
	{
		if (GameManager.Instance.baked1 && !GameManager.Instance.baked2) {

			SharedClass.enable_boxcollider ("off");
			SharedClass.enable_animator ("off");

		} else if (GameManager.Instance.baked2) {
			SharedClass.enable_boxcollider ("off2");
			SharedClass.enable_Rnderer ("off2");
			SharedClass.enable_animator ("off2");
			Destroy(GameObject.Find("collider_baking"));
		}
	}

	void particlePlay()
	{
		GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Increments before reloading, so the next Start sees ovenCount 1 and takes the scaled-down
	/// layout.
	/// </summary>
	public void ReplayScene()
	{
		GameManager.Instance.ovenCount++;
		SceneManager.LoadScene("Scene5_1");
	}



	/// <summary>
	/// Each step adds 0.1 to alpha, resets RGB to white, waits a second and starts a new copy of
	/// itself; from alpha 0 that takes about ten steps, so about ten seconds.
	/// </summary>
	IEnumerator alpha_full(GameObject myObejct1)
	{
		if (myObejct1.GetComponent<SpriteRenderer>().color.a>1) 
		{

			StopCoroutine(alpha_full(myObejct1));
		}
		else if(myObejct1.GetComponent<SpriteRenderer>().color.a<1)
		{
			myObejct1.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, myObejct1.GetComponent<SpriteRenderer>().color.a+0.1f);
			yield return new WaitForSeconds(1f);
			StartCoroutine(alpha_full(myObejct1));

		}
	}
	/// <summary>
	/// Mirror of alpha_full: takes 0.1 off alpha once per second until it reaches 0, also resetting
	/// RGB to white.
	/// </summary>
	IEnumerator alpha_zero(GameObject myObejct)
	{
		if (myObejct.GetComponent<SpriteRenderer>().color.a<=0) 
		{

			StopCoroutine(alpha_zero(myObejct));
		}
		else if(myObejct.GetComponent<SpriteRenderer >().color.a>0)
		{
			myObejct.GetComponent<SpriteRenderer >().color = new Color(1.0f, 1.0f, 1.0f, myObejct.GetComponent<SpriteRenderer >().color.a-0.1f);
			yield return new WaitForSeconds(1f);

			StartCoroutine(alpha_zero(myObejct));

		}
	}

}
