/*
 * One trigger script is shared by several scene objects. OnTriggerEnter branches on this object's
 * name together with the other collider's name or tag, so each placed copy reacts only to its own
 * pairing. The branches cover fruit on the cake, cream into a cone, chocolate into cake_1 to
 * cake_4, and lifting, emptying and placing pots with a tool. The chocolate branch only raises a
 * used flag. Update then fills that cake over several frames and returns the cone, and
 * ConeBackToWork makes the next cake the valid target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SharedClass1;


public class collider2 : MonoBehaviour
{

    public GameObject[] bowls;
    public GameObject working_bowl;


    /// <summary>
    /// These flags are set by the chocolate branch and read by Update, which checks them in the
    /// order 1 to 4.
    /// </summary>
    private bool used1;
    private bool used2;
    private bool used3;
    private bool used4;
    // Start is called before the first frame update
    void Start()
    {

    }


    /// <summary>
    /// Unity runs this as a coroutine, so a branch can wait between its steps, and a new trigger
    /// can begin before an earlier one has finished. The branches are separate if statements, not
    /// else-ifs, and each one is tested in turn.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        if (this.gameObject.transform.name == "collider_cake_setting" && col.gameObject.transform.tag == "fruits_11")
        {
            Destroy(col.gameObject);

            yield return new WaitForSeconds(0.2f);

            StartCoroutine("particlePlay");
        }
        if (this.gameObject.transform.name == "cone" && col.gameObject.transform.tag == "cream")
        {
            // Each cream piece that reaches the cone turns on the cone's animator. The piece's
            // collider is turned off before the wait, so that piece cannot enter again and be
            // counted twice.
            this.gameObject.GetComponent<Animator>().enabled = true;

            col.gameObject.GetComponent<BoxCollider>().enabled = false;

            yield return new WaitForSeconds(0.2f);

            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;

            GameManager.Instance.creamCount++;
            // The test uses >= rather than ==, so any piece counted after the 60th runs this exit
            // block again.
            if (GameManager.Instance.creamCount >= 60)
            {
                SharedClass.DestroyDrag(this.gameObject);

                yield return new WaitForSeconds(0.2f);

                iTween.MoveTo(GameObject.Find("cone"), iTween.Hash
                                                     ("x", 15f, "easetype", iTween.EaseType.easeInOutBounce));
                iTween.MoveTo(GameObject.Find("biscuit_button"), iTween.Hash("x", 3.65f, "easetype",
                                              iTween.EaseType.easeInOutBounce, "islocal", true));
                StartCoroutine("particleComplete");
                SharedClass.stop_sound("dragging");
            }
        }

        // Only the cake one past Choclate_count matches. At a count of 0 only cake_1 is accepted,
        // and after ConeBackToWork raises the count to 1 only cake_2 is.
        if (this.gameObject.transform.name == "cone_choclate" && col.gameObject.transform.name == "cake_" + (GameManager.Instance.Choclate_count + 1))
        {
            // |= keeps a flag set once it is raised. Only the flag for the matched cake can change
            // here.
            used1 |= col.gameObject.transform.name == "cake_1";
            used2 |= col.gameObject.transform.name == "cake_2";
            used3 |= col.gameObject.transform.name == "cake_3";
            used4 |= col.gameObject.transform.name == "cake_4";
            // Drag and the cone's collider are removed so the cone stays over the cake while
            // Update fills it. ConeBackToWork restores both.
            SharedClass.DestroyDrag(this.gameObject);
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            SharedClass.play_sound("dragging");
        }
        if (this.gameObject.transform.name == "collider_dough_plane" && col.gameObject.transform.name == "Tool1")
        {
        }
        // In the lifting sequence the tool is taken out, reparented under inside1 and eased into a
        // second position. It is then made draggable again, aimed at collider_placing.
        if (this.gameObject.transform.name == "collider_takingOut" && col.gameObject.transform.name == "tool")
        {
            StartCoroutine("particleComplete");

            // This trigger's own collider is turned off first, so a single entry of the tool runs
            // this branch only once.
            SharedClass.disable_boxcollider("collider_takingOut");

            SharedClass.DestroyDrag(col.gameObject);

            yield return new WaitForSeconds(0.1f);

            col.gameObject.GetComponent<BoxCollider>().enabled = true;

            yield return new WaitForSeconds(0.1f);

            // In iTween, "speed" overrides "time", so the move's duration comes from its distance.
            iTween.MoveTo(col.gameObject, iTween.Hash
                                                     ("x", 0.15f, "y", -1.1, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 20f));

            SharedClass.change_Layer("tool", 10);

            yield return new WaitForSeconds(1f);

            SharedClass.change_Parent("inside1", "tool");

            SharedClass.change_Layer("tool", 10);

            // Invoke runs particlePlay after 1 s, while the slow speed-1 move below is still under
            // way.
            Invoke("particlePlay", 1f);



            iTween.MoveTo(col.gameObject, iTween.Hash
                                                     ("x", 0.35, "y", -0.79f, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 1f));
            yield return new WaitForSeconds(0.1f);

            // Within the same sorting layer, the higher order 9 draws front1 over pot_1.
            GameObject.Find("pot_1").GetComponent<SpriteRenderer>().sortingOrder = 8;

            GameObject.Find("front1").GetComponent<SpriteRenderer>().sortingOrder = 9;


            // The tool becomes draggable and collider_placing becomes live only at this point, so
            // the placing branch cannot fire in the middle of this sequence.
            SharedClass.AddDrag("tool");
            SharedClass.enable_boxcollider("tool");

            SharedClass.enable_boxcollider("collider_placing");

        }
        // In the emptying step the indicator switches from 2 to 1. After 0.1 s pot_2 is destroyed
        // and pot_turned_down takes its place.
        if (this.gameObject.transform.name == "collider_takingOut2" && col.gameObject.transform.name == "pot_2")
        {
            StartCoroutine("particleComplete");

            SharedClass.disable_boxcollider("collider_takingOut2");

            SharedClass.DestroyDrag(col.gameObject);

            SharedClass.disable_Rnderer("indicator2");

            SharedClass.enable_Rnderer("indicator1");

            yield return new WaitForSeconds(0.1f);

            Destroy(col.gameObject);

            SharedClass.enable_boxcollider("pot_turned_down");
            SharedClass.enable_Rnderer("pot_turned_down");

            SharedClass.enable_Rnderer("Layer_Out");



            yield return new WaitForSeconds(0.1f);



        }
        // The placing step follows the lifting branch's pattern, then slides Next_pots in after
        // the tool's quick move.
        if (this.gameObject.transform.name == "collider_placing" && col.gameObject.transform.name == "tool")
        {
            SharedClass.disable_Rnderer("indicator2");

            StartCoroutine("particleComplete");

            SharedClass.disable_boxcollider("collider_placing");

            SharedClass.DestroyDrag(col.gameObject);

            yield return new WaitForSeconds(0.1f);

            col.gameObject.GetComponent<BoxCollider>().enabled = true;

            yield return new WaitForSeconds(0.1f);



            iTween.MoveTo(col.gameObject, iTween.Hash
                                                     ("x", 3.14f, "y", -1.3, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 20f));

            yield return new WaitForSeconds(1f);



            iTween.MoveTo(GameObject.Find("Next_pots"), iTween.Hash
                                                     ("x", -3.61f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));

        }
    }
    /// <summary>
    /// Update advances the chocolate fill. Each frame, the first raised flag in the order 1 to 4
    /// adds 0.01 to its cake's fillAmount, so an empty cake fills in about 100 frames. The else-if
    /// chain lets only one cake advance per frame.
    /// </summary>
    void Update()
    {
        if (used1)
        {
            // The outer < 1 check stops a full cake from being topped up again while its flag is
            // still raised.
            if (GameObject.Find("cake_1").GetComponent<UnityEngine.UI.Image>().fillAmount < 1)
            {

                GameObject.Find("cake_1").GetComponent<UnityEngine.UI.Image>().fillAmount = GameObject.Find("cake_1").GetComponent<UnityEngine.UI.Image>().fillAmount + 0.01f;

                if (GameObject.Find("cake_1").GetComponent<UnityEngine.UI.Image>().fillAmount >= 1)
                {
                    // This stores, in the shared is_old_position, the world point that local
                    // (3.51, 0.37) maps to under the cone's current transform.
                    GameManager.Instance.is_old_position = GameObject.Find("cone_choclate").transform.TransformPoint(new Vector3(3.51f, 0.37f));

                    // When the cone arrives, OnComplete calls ConeBackToWork on this component.
                    iTween.MoveTo(GameObject.Find("cone_choclate"), iTween.Hash
                                                     ("x", 3.51f, "y", 0.37f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 10f, "islocal", true,"OnComplete","ConeBackToWork","OnCompleteTarget",gameObject));

                    // Clearing the flag ends this branch, so from the next frame the next raised
                    // flag is handled.
                    used1 = false;

                    SharedClass.stop_sound("dragging");
                }
            }
        }
        else if (used2)
        {
            if (GameObject.Find("cake_2").GetComponent<UnityEngine.UI.Image>().fillAmount < 1)
            {

                GameObject.Find("cake_2").GetComponent<UnityEngine.UI.Image>().fillAmount = GameObject.Find("cake_2").GetComponent<UnityEngine.UI.Image>().fillAmount + 0.01f;

                if (GameObject.Find("cake_2").GetComponent<UnityEngine.UI.Image>().fillAmount >= 1)
                {
                    GameManager.Instance.is_old_position = GameObject.Find("cone_choclate").transform.TransformPoint(new Vector3(3.51f, 0.37f));

                    iTween.MoveTo(GameObject.Find("cone_choclate"), iTween.Hash
                                                     ("x", 3.51f, "y", 0.37f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 10f, "islocal", true, "OnComplete", "ConeBackToWork", "OnCompleteTarget", gameObject));

                    used2 = false;

                    SharedClass.stop_sound("dragging");
                }
            }
        }
        else if (used3)
        {
            if (GameObject.Find("cake_3").GetComponent<UnityEngine.UI.Image>().fillAmount < 1)
            {

                GameObject.Find("cake_3").GetComponent<UnityEngine.UI.Image>().fillAmount = GameObject.Find("cake_3").GetComponent<UnityEngine.UI.Image>().fillAmount + 0.01f;

                if (GameObject.Find("cake_3").GetComponent<UnityEngine.UI.Image>().fillAmount >= 1)
                {
                    GameManager.Instance.is_old_position = GameObject.Find("cone_choclate").transform.TransformPoint(new Vector3(3.51f, 0.37f));

                    iTween.MoveTo(GameObject.Find("cone_choclate"), iTween.Hash
                                                     ("x", 3.51f, "y", 0.37f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 10f, "islocal", true, "OnComplete", "ConeBackToWork", "OnCompleteTarget", gameObject));

                    used3 = false;

                    SharedClass.stop_sound("dragging");
                }
            }
        }
        else if (used4)
        {
            if (GameObject.Find("cake_4").GetComponent<UnityEngine.UI.Image>().fillAmount < 1)
            {

                GameObject.Find("cake_4").GetComponent<UnityEngine.UI.Image>().fillAmount = GameObject.Find("cake_4").GetComponent<UnityEngine.UI.Image>().fillAmount + 0.01f;

                if (GameObject.Find("cake_4").GetComponent<UnityEngine.UI.Image>().fillAmount >= 1)
                {
                    GameManager.Instance.is_old_position = GameObject.Find("cone_choclate").transform.TransformPoint(new Vector3(3.51f, 0.37f));

                    iTween.MoveTo(GameObject.Find("cone_choclate"), iTween.Hash
                                                     ("x", 9f, "y", 0.37f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 10f, "islocal", true, "OnComplete", "ConeBackToWork", "OnCompleteTarget", gameObject));

                    used1 = false;

                    SharedClass.stop_sound("dragging");
                }
            }
        }


    }

    /// <summary>
    /// Plays the first burst and sound, then a second particle and sound 2 s later. The final 3 s
    /// wait only delays the end of the coroutine.
    /// </summary>
    IEnumerator particleComplete()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3f);
    }
    void particlePlay()
    {
        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click4").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Raises Choclate_count so the next cake becomes the accepted target, and gives the cone back
    /// its drag and collider. The steps button slides in only when the count equals 4, the fourth
    /// cake.
    /// </summary>
    public void ConeBackToWork()
    {
        GameManager.Instance.Choclate_count++;
        SharedClass.AddDrag("cone_choclate");
        SharedClass.enable_boxcollider("cone_choclate");
        if (GameManager.Instance.Choclate_count == 4)
        {
            iTween.MoveTo(GameObject.Find("steps_button"), iTween.Hash
                                                     ("x", 3.82f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 20f));
        }
    }


}
