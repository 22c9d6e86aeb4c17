/*
 * Drives a six-step shape-making sequence in which the same script sits on several clickable
 * objects, and OnMouseDown branches on the clicked object's name. A btn_ShapeN click swaps in
 * machine and pen N and slides main_object in. A machine_btn click lowers machineN and starts
 * m1Complete, which reveals shape N, removes the dots, keeps its sketch, then brings Ok1 in. An
 * Ok1 click raises the machine, moves the finished shape away and unlocks btn_Shape(N+1), or after
 * the sixth shape slides in the next object. GameManager.Instance.shapeCount, reset to 0 in Start,
 * selects the machine, shape and sketch used in the later steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene5 : MonoBehaviour
{
    /// <summary>
    /// Set per instance in the Inspector. The btn_Shape branches index machines and pens by shape
    /// number minus one, so btn_Shape3 shows machines[2] and pens[2] and hides index 1.
    /// </summary>
    public GameObject[] machines;
    /// <summary>
    /// Read through shapeCount - 1 in m1Complete and the Ok1 branch, so the instances on
    /// machine_btn and Ok1 need an entry for every count reached; shapeCount 4 picks shapes[3].
    /// </summary>
    public GameObject[] shapes;
    public GameObject[] pens;

    // Start is called before the first frame update
    void Start()
    {
        // Resetting the shared counter on each scene load makes the machine_btn and Ok1 branches
        // start from the first shape; with count 0 neither of their if-chains matches.
        GameManager.Instance.shapeCount = 0;
        // Forces a 3:2 width-to-height ratio on the main camera whatever the screen shape.
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM);
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Unity calls this only on a GameObject that has a collider, so disabling the BoxCollider in
    /// each branch is what blocks repeat clicks. Branches test transform.name, so renaming a scene
    /// object silently disconnects its branch, and a name that matches none does nothing.
    /// </summary>
    void OnMouseDown()
    {
        if (transform.name == "btn_Shape1")
        {
            // btn_Shape1 is the only step with no previous machine or pen to hide and no sketch to
            // show. main_object moves at once while the pen follows after 1 s, both to local x
            // targets with y and z kept.
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            machines[0].SetActive(true);
            pens[0].SetActive(true);
            GameObject.Find("main_object").GetComponent<SpriteRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 0.7f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f));
            iTween.MoveTo(pens[0], iTween.Hash("x", 3.28f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 1f));
            // String-based Invoke, so renaming clickParticle breaks this without a compile error;
            // the 0.1 s delay plays the click effect just after the press.
            Invoke("clickParticle", 0.1f);

        }
        if (transform.name == "btn_Shape2")
        {
            // GameObject.Find only returns active objects, so sketch2 and main_object must be
            // active in the hierarchy for these lookups to succeed.
            GameObject.Find("main_object").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("sketch2").GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            // Each later step hides the previous step's machine and pen before showing its own:
            // for btn_Shape2, index 0 goes off and index 1 on.
            machines[0].SetActive(false);
            machines[1].SetActive(true);
            pens[0].SetActive(false);
            pens[1].SetActive(true);
            // The 0.4 s delay is absent in step one. The pen still starts at 1 s and takes 0.8 s,
            // so it arrives about 1.8 s after the click.
            iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 0.7f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 0.4f));
            iTween.MoveTo(pens[1], iTween.Hash("x", 3.28f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 1f));
            Invoke("clickParticle", 0.1f);
        }
        if (transform.name == "btn_Shape3")
        {
            GameObject.Find("main_object").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("sketch3").GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            machines[1].SetActive(false);
            machines[2].SetActive(true);
            pens[1].SetActive(false);
            pens[2].SetActive(true);
            iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 0.7f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 0.4f));
            iTween.MoveTo(pens[2], iTween.Hash("x", 3.28f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 1f));
            Invoke("clickParticle", 0.1f);
        }
        if (transform.name == "btn_Shape4")
        {
            GameObject.Find("main_object").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("sketch4").GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            machines[2].SetActive(false);
            machines[3].SetActive(true);
            pens[2].SetActive(false);
            pens[3].SetActive(true);
            iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 0.7f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 0.4f));
            iTween.MoveTo(pens[3], iTween.Hash("x", 3.28f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 1f));
            Invoke("clickParticle", 0.1f);
        }
        if (transform.name == "btn_Shape5")
        {
            GameObject.Find("main_object").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("sketch5").GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            machines[3].SetActive(false);
            machines[4].SetActive(true);
            pens[3].SetActive(false);
            pens[4].SetActive(true);
            iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 0.7f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 0.4f));
            iTween.MoveTo(pens[4], iTween.Hash("x", 3.28f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 1f));
            Invoke("clickParticle", 0.1f);
        }
        // Same pattern as btn_Shape2 with the indexes shifted by one per step. btn_Shape6 uses
        // index 5, so machines and pens need six entries on that instance.
        if (transform.name == "btn_Shape6")
        {
            GameObject.Find("main_object").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("sketch6").GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            machines[4].SetActive(false);
            machines[5].SetActive(true);
            pens[4].SetActive(false);
            pens[5].SetActive(true);
            iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 0.7f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 0.4f));
            iTween.MoveTo(pens[5], iTween.Hash("x", 3.28f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 1f));
            Invoke("clickParticle", 0.1f);
        }

        // Sends the button off to local x 10, then lowers the machine whose number equals
        // shapeCount; machine1 stops at y -3.19 and the others at -3.12.
        if (transform.name == "machine_btn")
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            iTween.MoveTo(GameObject.Find("machine_btn"), iTween.Hash("x", 10f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f));

            if (GameManager.Instance.shapeCount == 1)
            {
                iTween.MoveTo(GameObject.Find("machine1"), iTween.Hash("y", -3.19f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));
            }
            else if (GameManager.Instance.shapeCount == 2)
            {
                iTween.MoveTo(GameObject.Find("machine2"), iTween.Hash("y", -3.12f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));
            }
            else if (GameManager.Instance.shapeCount == 3)
            {
                iTween.MoveTo(GameObject.Find("machine3"), iTween.Hash("y", -3.12f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));
            }
            else if (GameManager.Instance.shapeCount == 4)
            {
                iTween.MoveTo(GameObject.Find("machine4"), iTween.Hash("y", -3.12f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));
            }
            else if (GameManager.Instance.shapeCount == 5)
            {
                iTween.MoveTo(GameObject.Find("machine5"), iTween.Hash("y", -3.12f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));
            }
            else if (GameManager.Instance.shapeCount == 6)
            {
                iTween.MoveTo(GameObject.Find("machine6"), iTween.Hash("y", -3.12f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));
            }

            // Started by name on this machine_btn instance, so it reads this instance's shapes
            // array. It re-enables this button after about 8 s.
            StartCoroutine("m1Complete");
            Invoke("clickParticle", 0.1f);
        }
        // Ok1 becomes clickable only at the end of m1Complete. The machine named from the count,
        // for example machine4 when shapeCount is 4, is raised to local y 15 while Ok1 slides off
        // to x 10.
        if (transform.name == "Ok1")
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            iTween.MoveTo(GameObject.Find("machine" + GameManager.Instance.shapeCount), iTween.Hash("y", 15f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));

            iTween.MoveTo(GameObject.Find("Ok1"), iTween.Hash("x", 10f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f));

            // After a 1 s delay the finished shape goes to x 15 and main_object to x 8, both
            // linear. The next shape button then gets its Animator and collider back, the only
            // place in this script that turns them on for btn_Shape2 to btn_Shape6.
            if (GameManager.Instance.shapeCount == 1)
            {
                iTween.MoveTo(shapes[0], iTween.Hash("x", 15f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 8f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                GameObject.Find("btn_Shape2").GetComponent<Animator>().enabled = true;
                GameObject.Find("btn_Shape2").GetComponent<BoxCollider>().enabled = true;
            }
            else if (GameManager.Instance.shapeCount == 2)
            {

                iTween.MoveTo(shapes[1], iTween.Hash("x", 15f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 8f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));

                GameObject.Find("btn_Shape3").GetComponent<Animator>().enabled = true;
                GameObject.Find("btn_Shape3").GetComponent<BoxCollider>().enabled = true;
            }
            else if (GameManager.Instance.shapeCount == 3)
            {
                // Only the third step also shifts grid and grid (1) to new local x positions, 3
                // units apart.
                iTween.MoveTo(GameObject.Find("grid"), iTween.Hash("x", -7.39f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(GameObject.Find("grid (1)"), iTween.Hash("x", -4.39f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(shapes[2], iTween.Hash("x", 15f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 8f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                GameObject.Find("btn_Shape4").GetComponent<Animator>().enabled = true;
                GameObject.Find("btn_Shape4").GetComponent<BoxCollider>().enabled = true;

            }
            else if (GameManager.Instance.shapeCount == 4)
            {
                iTween.MoveTo(shapes[3], iTween.Hash("x", 15f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 8f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));

                GameObject.Find("btn_Shape5").GetComponent<Animator>().enabled = true;
                GameObject.Find("btn_Shape5").GetComponent<BoxCollider>().enabled = true;
            }
            else if (GameManager.Instance.shapeCount == 5)
            {
                iTween.MoveTo(shapes[4], iTween.Hash("x", 15f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 8f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                GameObject.Find("btn_Shape6").GetComponent<Animator>().enabled = true;
                GameObject.Find("btn_Shape6").GetComponent<BoxCollider>().enabled = true;
            }
            else if (GameManager.Instance.shapeCount == 6)
            {
                iTween.MoveTo(shapes[5], iTween.Hash("x", 15f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                iTween.MoveTo(GameObject.Find("main_object"), iTween.Hash("x", 8f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.6f, "delay", 1f));
                // After the sixth shape no button is unlocked; instead the object named next
                // slides to local x 388.
                iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 388f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.7f));
            }

            // Runs every time Ok1 is pressed, whatever the count.
            StartCoroutine("particleComplete");

        }

    }

    /// <summary>
    /// Plays the completion particles and sound, then 2 s later a second particle effect and sound.
    /// </summary>
    IEnumerator particleComplete()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);
    }
    /// <summary>
    /// Public and called by name through Invoke from the button branches. Both objects are looked
    /// up on each call, so they must exist and be active.
    /// </summary>
    public void clickParticle()
    {
        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Started from the machine_btn branch. Its three waits add up to 8 s before Ok1 and
    /// machine_btn are clickable again.
    /// </summary>
    IEnumerator m1Complete()
    {
        yield return new WaitForSeconds(2);
        // A shapeCount of n maps to shapes[n-1]; for n = 3 this activates shapes[2], and the later
        // lookups use sketch3.
        shapes[GameManager.Instance.shapeCount - 1].SetActive(true);
        GameObject.Find("main_object").GetComponent<SpriteRenderer>().enabled = false;
        // Removes every object tagged dots in the scene, not only those of the current shape.
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag("dots"))
        {
            Destroy(obj);
        }

        // After reparenting, the sketch moves with the shape when Ok1 sends the shape away.
        // Setting maskInteraction to None lets it draw fully, unaffected by any sprite mask.
        GameObject.Find("sketch" + GameManager.Instance.shapeCount).transform.parent = shapes[GameManager.Instance.shapeCount - 1].transform;
        GameObject.Find("sketch" + GameManager.Instance.shapeCount).GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;

        yield return new WaitForSeconds(2);
        // Ok1 slides in to local x 3.93 over 0.8 s, then waits 4 s more before its collider is
        // enabled.
        iTween.MoveTo(GameObject.Find("Ok1"), iTween.Hash("x", 3.93f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f));
        yield return new WaitForSeconds(4);
        GameObject.Find("Ok1").GetComponent<Animator>().enabled = true;
        GameObject.Find("Ok1").GetComponent<BoxCollider>().enabled = true;
        // Both buttons are re-enabled together, so machine_btn becomes clickable again at the same
        // moment as Ok1.
        GameObject.Find("machine_btn").GetComponent<Animator>().enabled = true;
        GameObject.Find("machine_btn").GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Resets GameManager's SceneCount and stores 7 in LoadingScene.SceneNumber before switching to
    /// the scene named LoadingScene. SceneManager.LoadScene takes effect at the next frame, so the
    /// click4 lookup and sound still run in this frame.
    /// </summary>
    public void next()
    {
        GameManager.Instance.SceneCount = 0;
        LoadingScene.SceneNumber = 7;
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find("click4").GetComponent<AudioSource>().Play();
    }
}
