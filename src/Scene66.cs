/*
 * Drives one timed scene stage through GameManager's shared fields. Start resets those fields,
 * slides one "gril" object into place and plays the opening effects. Pressing the button starts
 * steam, a blinking light loop and a ten-second cross-fade from a numbered sprite to its matching
 * base sprite, while Update counts the shared timer down. When the timer runs out, Update stops
 * the effects and the light loop and starts movebg, which makes the grill draggable again. beltctr
 * picks which of the six grill and sprite sets every stage uses, and itime1 decides whether the
 * countdown runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene66 : MonoBehaviour
{
    /// <summary>
    /// Lights toggled by the lights coroutine, set in the Inspector; light1 is switched off on the
    /// first cycle and nothing here turns it back on.
    /// </summary>
    public GameObject light1, light2, light3;

    /// <summary>
    /// Countdown label; Update rewrites it every frame while the timer runs, and onbelt and movebg
    /// show and hide it.
    /// </summary>
    public Text tm1;

    /// <summary>
    /// Sets all six base sprites to alpha 0 in 0.01 s, so they start hidden and onbtn can fade the
    /// chosen one in.
    /// </summary>
    public void Awake()
    {
        iTween.FadeTo(GameObject.Find("base (0)"), iTween.Hash("a", 0f, "time", 0.01f, "easetype", "linear"));
        iTween.FadeTo(GameObject.Find("base1 (0)"), iTween.Hash("a", 0f, "time", 0.01f, "easetype", "linear"));
        iTween.FadeTo(GameObject.Find("base2 (0)"), iTween.Hash("a", 0f, "time", 0.01f, "easetype", "linear"));
        iTween.FadeTo(GameObject.Find("base3 (0)"), iTween.Hash("a", 0f, "time", 0.01f, "easetype", "linear"));
        iTween.FadeTo(GameObject.Find("base4 (0)"), iTween.Hash("a", 0f, "time", 0.01f, "easetype", "linear"));
        iTween.FadeTo(GameObject.Find("base5 (0)"), iTween.Hash("a", 0f, "time", 0.01f, "easetype", "linear"));
    }

    /// <summary>
    /// Resets the shared GameManager state before the coroutines start, because onbelt reads
    /// beltctr before its first yield.
    /// </summary>
    private void Start()
    {
        GameManager.Instance.fruit_count = 1;
        GameManager.Instance.i_timer1 = 10.0f;
        GameManager.Instance.beltctr = 1;
        // itime1 = true keeps Update from counting down until onbtn clears it.
        GameManager.Instance.itime1 = true;
        // Shows "00 : 10" for the initial 10-second timer.
        tm1.text = ("00 : " + (int)GameManager.Instance.i_timer1);
        // Coroutines are started by name so they can be stopped by name; Update stops "lights" the
        // same way.
        StartCoroutine("onbelt");
        StartCoroutine("particleComplete");
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.Bottom);
        // Forces a fixed 3:2 camera aspect whatever the screen shape.
        Camera.main.aspect = 1.5f;
     
    }

    /// <summary>
    /// Slides the grill chosen by beltctr to local x = -7.08 over 1 s, waits 1.5 s so the move can
    /// finish, then adds Drag and starts an endless bouncing ping-pong scale. Start sets beltctr to
    /// 1 just before this runs, so only the first branch fires when started from there.
    /// </summary>
    IEnumerator onbelt()
    {
        FindObjectOfType<Scene66>().tm1.enabled = true;

        print("done");
                       
        
        // 1 tes belt
        if (GameManager.Instance.beltctr == 1)
        {

            iTween.MoveTo(GameObject.Find("gril1"), iTween.Hash("x", -7.08f, "time", 1f,"islocal",true, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(1.5f);
            GameObject.Find("gril1").AddComponent<Drag>();
            iTween.ScaleTo(GameObject.Find("gril1"), iTween.Hash("x", 0.9, "y", 0.9, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
          
        }
        //===================================================
        // 2 tes belt
        if (GameManager.Instance.beltctr == 2)
        {
            iTween.MoveTo(GameObject.Find("gril2"), iTween.Hash("x", -7.08f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("gril2").AddComponent<Drag>();
            iTween.ScaleTo(GameObject.Find("gril2"), iTween.Hash("x", 0.9, "y", 0.9, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        //=============================================================
        //3 tes belt
        if (GameManager.Instance.beltctr == 3)
        {
            iTween.MoveTo(GameObject.Find("gril3"), iTween.Hash("x", -7.08f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("gril3").AddComponent<Drag>();
            iTween.ScaleTo(GameObject.Find("gril3"), iTween.Hash("x", 0.9, "y", 0.9, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        //========================================
        // 4 tes belt
        if (GameManager.Instance.beltctr == 4)
        {
            iTween.MoveTo(GameObject.Find("gril4"), iTween.Hash("x", -7.08f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("gril4").AddComponent<Drag>();
            iTween.ScaleTo(GameObject.Find("gril4"), iTween.Hash("x", 0.9, "y", 0.9, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        //===========================
        // 5 tes belt
        if (GameManager.Instance.beltctr == 5)
        {
            iTween.MoveTo(GameObject.Find("gril5"), iTween.Hash("x", -7.08f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("gril5").AddComponent<Drag>();
            iTween.ScaleTo(GameObject.Find("gril5"), iTween.Hash("x", 0.9, "y", 0.9, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        //======================
        // 6 tes belt
        if (GameManager.Instance.beltctr == 6)
        {
            iTween.MoveTo(GameObject.Find("gril6"), iTween.Hash("x", -7.08f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("gril6").AddComponent<Drag>();
            iTween.ScaleTo(GameObject.Find("gril6"), iTween.Hash("x", 0.9, "y", 0.9, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }

    }

    /// <summary>
    /// Plays two particle-and-sound pairs 2 s apart as the stage opens.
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
    // button_on_press
    public void onbtn()
    {
        GameObject.Find("clicksound").GetComponent<AudioSource>().Play();
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("steamsound").GetComponent<AudioSource>().Play();
        GameObject.Find("steam1").GetComponent<ParticleSystem>().Play();
        // Clearing itime1 starts Update's countdown on the next frame.
        GameManager.Instance.itime1 = false;
        StartCoroutine("lights");

        // 1
        if (GameManager.Instance.fruit_count == 1 && GameManager.Instance.beltctr == 1)
        {
            iTween.FadeTo(GameObject.Find("1 (0)"), iTween.Hash("a", 0f, "time", 10f, "easetype", "linear"));
            iTween.FadeTo(GameObject.Find("base (0)"), iTween.Hash("a", 1f, "time", 10f, "easetype", "linear"));
        }
        // 2
        if (GameManager.Instance.fruit_count == 1 && GameManager.Instance.beltctr == 2)
        {
            iTween.FadeTo(GameObject.Find("2 (0)"), iTween.Hash("a", 0f, "time", 10f, "easetype", "linear"));
            iTween.FadeTo(GameObject.Find("base1 (0)"), iTween.Hash("a", 1f, "time", 10f, "easetype", "linear"));
        }
        // 3
        if (GameManager.Instance.fruit_count == 1 && GameManager.Instance.beltctr == 3)
        {
            iTween.FadeTo(GameObject.Find("3 (0)"), iTween.Hash("a", 0f, "time", 10f, "easetype", "linear"));
            iTween.FadeTo(GameObject.Find("base2 (0)"), iTween.Hash("a", 1f, "time", 10f, "easetype", "linear"));
        }
        // 4
        if (GameManager.Instance.fruit_count == 1 && GameManager.Instance.beltctr == 4)
        {
            iTween.FadeTo(GameObject.Find("4 (0)"), iTween.Hash("a", 0f, "time", 10f, "easetype", "linear"));
            iTween.FadeTo(GameObject.Find("base3 (0)"), iTween.Hash("a", 1f, "time", 10f, "easetype", "linear"));
        }
        // 5
        if (GameManager.Instance.fruit_count == 1 && GameManager.Instance.beltctr == 5)
        {
            iTween.FadeTo(GameObject.Find("5 (0)"), iTween.Hash("a", 0f, "time", 10f, "easetype", "linear"));
            iTween.FadeTo(GameObject.Find("base4 (0)"), iTween.Hash("a", 1f, "time", 10f, "easetype", "linear"));
        }
        // 6
        if (GameManager.Instance.fruit_count == 1 && GameManager.Instance.beltctr == 6)
        {
            iTween.FadeTo(GameObject.Find("6 (0)"), iTween.Hash("a", 0f, "time", 10f, "easetype", "linear"));
            iTween.FadeTo(GameObject.Find("base5 (0)"), iTween.Hash("a", 1f, "time", 10f, "easetype", "linear"));
        }
    }

    /// <summary>
    /// Every 2 s it shows light3 for a second, then light2, and then starts itself again under the
    /// same name. Because each restart keeps the name "lights", StopCoroutine("lights") in Update
    /// ends the loop.
    /// </summary>
    IEnumerator lights()
    {
        yield return new WaitForSeconds(1);
        light1.SetActive(false);
        light3.SetActive(true);
        light2.SetActive(false);
        yield return new WaitForSeconds(1);
        light2.SetActive(true);
        light3.SetActive(false);

        StartCoroutine("lights");

    }
    

    /// <summary>
    /// Started only from Update when the timer expires. It waits 1 s, slides the bg to local x =
    /// -0.53 over 2 s and hides the timer text, then waits for the slide to finish.
    /// </summary>
    IEnumerator movebg()
    {
        yield return new WaitForSeconds(1);
        iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -0.53f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
        FindObjectOfType<Scene66>().tm1.enabled = false;

        print("done");
        yield return new WaitForSeconds(2);

        // Adds Drag, re-enables the BoxCollider and starts a pulse toward scale 0.5 on the grill
        // for the current beltctr, so the player can drag it again.
        if (GameManager.Instance.beltctr == 1)
        {
            GameObject.Find("gril1").AddComponent<Drag>();
            GameObject.Find("gril1").GetComponent<BoxCollider>().enabled = true;

            iTween.ScaleTo(GameObject.Find("gril1"), iTween.Hash("x", 0.5, "y", 0.5, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        
        if (GameManager.Instance.beltctr == 2)
        {
            GameObject.Find("gril2").AddComponent<Drag>();
            GameObject.Find("gril2").GetComponent<BoxCollider>().enabled = true;
            iTween.ScaleTo(GameObject.Find("gril2"), iTween.Hash("x", 0.5, "y", 0.5, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));

        }
        
        if (GameManager.Instance.beltctr == 3)
        {
            GameObject.Find("gril3").AddComponent<Drag>();
            GameObject.Find("gril3").GetComponent<BoxCollider>().enabled = true;
            iTween.ScaleTo(GameObject.Find("gril3"), iTween.Hash("x", 0.5, "y", 0.5, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        
        if (GameManager.Instance.beltctr == 4)
        {
            GameObject.Find("gril4").AddComponent<Drag>();
            GameObject.Find("gril4").GetComponent<BoxCollider>().enabled = true;
            iTween.ScaleTo(GameObject.Find("gril4"), iTween.Hash("x", 0.5, "y", 0.5, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        
        if (GameManager.Instance.beltctr == 5)
        {
            GameObject.Find("gril5").AddComponent<Drag>();
            GameObject.Find("gril5").GetComponent<BoxCollider>().enabled = true;
            iTween.ScaleTo(GameObject.Find("gril5"), iTween.Hash("x", 0.5, "y", 0.5, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
        }
        
        if (GameManager.Instance.beltctr == 6)
        {
            GameObject.Find("gril6").AddComponent<Drag>();
            GameObject.Find("gril6").GetComponent<BoxCollider>().enabled = true;
            iTween.ScaleTo(GameObject.Find("gril6"), iTween.Hash("x", 0.5, "y", 0.5, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));

        }

    }

    /// <summary>
    /// Stores 8 in LoadingScene's static SceneNumber before loading "LoadingScene", so the value is
    /// already set when that scene runs.
    /// </summary>
    public void play()
    {
        LoadingScene.SceneNumber = 8;
        SceneManager.LoadScene("LoadingScene");
    }

    void Update()
    {
        // The countdown runs only while itime1 is false, which onbtn sets and this block resets.
        if (GameManager.Instance.itime1 == false)
        {
            GameManager.Instance.i_timer1 -= Time.deltaTime;
            // The "0" pad gives two digits for 9 down to 1, e.g. 9.4 s shows "00 : 09". The
            // subtraction comes first, so 10 is never shown with the pad.
            tm1.text = ("00 : 0" + (int)GameManager.Instance.i_timer1);
            // Ends once the whole-second count would read 0, so from 10 the visible countdown
            // lasts about 9 s.
            if (GameManager.Instance.i_timer1 < 1)
            {
                // Re-arms the timer to a stopped 10 s and shows "00 : 10" again.
                GameManager.Instance.itime1 = true;
                GameManager.Instance.i_timer1 = 10;
                tm1.text = ("00 : " + (int)GameManager.Instance.i_timer1);
                GameObject.Find("timersound").GetComponent<AudioSource>().Play();
                GameObject.Find("steamsound").GetComponent<AudioSource>().Stop();
                GameObject.Find("steam1").GetComponent<ParticleSystem>().Stop();

                // Stops the effects started in onbtn: steam sound, steam particles and the light
                // loop, and hides the side door sprite before movebg starts.
                GameObject.Find("sidedoor1").GetComponent<SpriteRenderer>().enabled = false;
                StopCoroutine("lights");
                StartCoroutine("movebg");
            }
        }
    }
 
}
