/*
 * Runs the main menu. Start shows a bottom banner ad, fixes the camera aspect, starts three
 * eye-blink loops and sets the rate and more-games buttons swinging with iTween. After half a
 * second it starts a repeating particle-and-sound loop. wheelStop pauses the wheel and slides the
 * machine; when the slide ends, iTween calls PlayButton, which swaps the play sprite for the
 * btnPlay object. The button handlers load the next scene through LoadingScene or open store
 * pages.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
public class main_scene : MonoBehaviour {
    
    public GameObject close_eyes;
    public GameObject close_eyes2;
    public GameObject close_eyes1;
    public GameObject btnPlay;
    public Button rateUs1;
    public Button moreFun1;

    IEnumerator Start()
    {

			DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BannerBottom);
        Camera.main.aspect = 1.5f;
        StartCoroutine(close_eyes_anim());
        StartCoroutine(close_eyes_anim1());
        StartCoroutine(close_eyes_anim2());
        // Rotating to z -3 with pingPong looping swings the object back and forth without end, at
        // a speed of 100.
        iTween.RotateTo(GameObject.Find("rateUs"), iTween.Hash("z", -3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "speed", 100f));
        iTween.RotateTo(GameObject.Find("moreGames"), iTween.Hash("z", -3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "speed", 100f));
        
        
     
     
       
        yield return new WaitForSeconds(0.5f);
        
             // Started by name, so a second close_eyes blink chain runs half a second behind the
             // first.
             StartCoroutine("close_eyes_anim");
      	     StartCoroutine("particleComplete");
    }
    public void wheelStop()
    {
        iTween.Pause(GameObject.Find("wheel"));
        // iTween calls the "OnComplete" method name by message on OnCompleteTarget, so renaming
        // PlayButton would stop the play button from appearing.
        iTween.MoveTo(GameObject.Find("machine"), iTween.Hash("x", -1.06f, "easetype", iTween.EaseType.linear, "OnComplete", "PlayButton", "OnCompleteTarget", this.gameObject, "speed", 1f));
        
    }

    public void PlayButton()
    {
        GameObject.Find("play-btn").GetComponent<SpriteRenderer>().enabled = false;
        // Depends on a scene object named "main 1" that carries a main_scene component.
        GameObject.Find("main 1").GetComponent<main_scene>().btnPlay.SetActive(true);
        
    }

 
   

    
    void Update () {

	}

    /// <summary>
    /// Each pass hides the sprite after 0.5 s and shows it again 1.5 s later, then starts a new
    /// pass, so the eyes blink every 2 s.
    /// </summary>
    IEnumerator close_eyes_anim()
    {
        
        
        yield return new WaitForSeconds(0.5f);
        close_eyes.GetComponent<SpriteRenderer>().enabled = false;
        
        yield return new WaitForSeconds(1.5f);

        close_eyes.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(close_eyes_anim());
    }

   /// <summary>
   /// Each cycle lasts 0.2 + 2 = 2.2 s. close_eyes_anim2 uses the same timing, so the two sprites
   /// blink together.
   /// </summary>
   IEnumerator close_eyes_anim1()
    {
        yield return new WaitForSeconds(0.2f);
        close_eyes1.GetComponent<SpriteRenderer>().enabled = false;
        
        yield return new WaitForSeconds(2f);

        close_eyes1.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(close_eyes_anim1());
    }

    IEnumerator close_eyes_anim2()
    {
        yield return new WaitForSeconds(0.2f);
        close_eyes2.GetComponent<SpriteRenderer>().enabled = false;
        
        yield return new WaitForSeconds(2f);

        close_eyes2.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(close_eyes_anim2());
    }

   
    

   
    

  

		public void btnPlayF(){

		// SceneNumber is set before the load call, which tells the loading scene to go on to scene
		// 1.
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene("LoadingScene");

		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click4").GetComponent<AudioSource> ().Play ();
		}

		public void rateUs(){
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.cakegame");

		}
		public void moreFun(){
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");

		}

    /// <summary>
    /// Plays the first effect and sound, waits 2 s, plays the second pair, waits 3 s and restarts,
    /// giving a 5 s cycle.
    /// </summary>
    IEnumerator particleComplete()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(3f);

        StartCoroutine(particleComplete());
    }
}
