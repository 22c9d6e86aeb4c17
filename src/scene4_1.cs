/*
 * Runs the dough-machine scene. Start is a coroutine: it plays particles and resets count_bowls,
 * then after 1 s shows indicator1 and enables the handle's collider, so the handle cannot be used
 * sooner. Clicking the handle drops dough_mc into the machine, turns the handle and brings Tool1
 * in afterwards. Holding the mouse on Tool1 hides the raw dough and runs the Tool1 and Doughs
 * animations, and releasing stops them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SharedClass1;

public class scene4_1 : MonoBehaviour
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, which lets the yield below hold back the
    /// later steps by 1 s.
    /// </summary>
    IEnumerator Start()
    {
        StartCoroutine("particleComplete");
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);
        Camera.main.aspect = 1.5f;
        GameManager.Instance.count_bowls = 0;
        yield return new WaitForSeconds(1);
        SharedClass.enable_Rnderer("indicator1");
        SharedClass.enable_boxcollider("handle");
        // SceneCount is left by earlier scenes: scene3.next sets it to 3 and scene4.next sets it
        // to 0, so the next button slides in only for values of 1 or more.
        if (GameManager.Instance.SceneCount >= 1)
        {
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 388f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.7f));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        if (transform.name == "handle")
        {
            SharedClass.play_sound("click");
            SharedClass.disable_Rnderer("indicator1");
            GetComponent<BoxCollider>().enabled = false;
            // Reparenting first makes the local y below relative to machine, so the dough moves
            // with the machine.
            GameObject.Find("dough_mc").transform.parent = GameObject.Find("machine").transform;
            iTween.MoveTo(GameObject.Find("dough_mc"), iTween.Hash("y", -2.06f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 2f,"delay",0.7f));
            iTween.RotateTo(GameObject.Find("handle"), iTween.Hash("z", 40f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 1f));
            // The 3 s delay starts Tool1 after the dough tween ends at 0.7 + 2 = 2.7 s; the f1
            // callback has an empty body.
            iTween.MoveTo(GameObject.Find("Tool1"), iTween.Hash("x", 0.25f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.7f, "delay", 3f, "OnComplete", "f1", "OnCompleteTarget", gameObject));
            StartCoroutine("particleComplete");
        }
        if (transform.name == "Tool1")
        {
            SharedClass.play_sound("click");
            SharedClass.play_sound("dragging");
            // OnMouseDown and OnMouseUp pair up so both animations run only while the button is
            // held on Tool1.
            GameObject.Find("dough_mc").GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<Animator>().enabled = true;
            GameObject.Find("Doughs").GetComponent<Animator>().enabled = true;
        }

    }
    void OnMouseUp()
    {
        if (transform.name == "Tool1")
        {
            SharedClass.stop_sound("dragging");
            SharedClass.play_sound("click");
            GameObject.Find("Doughs").GetComponent<Animator>().enabled = false;
            GetComponent<Animator>().enabled = false;
        }
    }
    public void f1()
    {
    }
    public void next()
    {
        LoadingScene.SceneNumber = 6;
        SceneManager.LoadScene("LoadingScene");
        // Still runs after LoadScene, because the scene switch happens on the next frame.
        GameManager.Instance.ovenCount = 0;
        GameObject.Find("click4").GetComponent<AudioSource>().Play();
    }
    IEnumerator particleComplete()
    {

        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);

    }
}
