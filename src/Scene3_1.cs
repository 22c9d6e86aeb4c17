/*
 * Drives the juicing step of a fruit game. Start sets the scene's sprites, particle colours and
 * bowl liquid from GameManager.Instance.selected_fruit, and GameManager.Instance.SceneCount picks
 * which objects it sets. Pressing the object named onbutton starts the grinding animations, the
 * machineWorking coroutine and a delayed particlePlay. The coroutine ends by setting
 * GameManager.Instance.filling1, which Update watches to grow the bowl's fill each frame. When the
 * fill reaches 1, Update stops the sounds and particles, runs particleComplete and slides in the
 * next button, whose handler moves on to scene 4 through the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene3_1 : MonoBehaviour
{
    //class object's variables
    public Color[] colrs_fruits;
    /// <summary>
    /// Every array here, like colrs_fruits, is indexed by selected_fruit, so each needs an element
    /// at that index or Start throws IndexOutOfRangeException.
    /// </summary>
    public Sprite[] layer_filling, bowl_layers, array_fruits;
    /// <summary>
    /// Set in Start, so if several objects carry this script, the one whose Start runs last is
    /// stored.
    /// </summary>
    public static Scene3_1 instance;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Camera.main.aspect = 1.5f;
        Debug.Log ("in Start");
        GameManager.Instance.fruit_count = 0;

        // Value 3 is the juicing layout; next sets the value to 4, after which Start takes the
        // second branch.
        if (GameManager.Instance.SceneCount == 3) {

            //assigning values to game objects
            for (int i = 1; i <= 3; i++) {
                GameObject.Find ("Fruit_placed" + i).GetComponent<SpriteRenderer> ().sprite = array_fruits [GameManager.Instance.selected_fruit];
                GameObject.Find ("Fruit_" + i).GetComponent<SpriteRenderer> ().sprite = array_fruits [GameManager.Instance.selected_fruit];
            }

            GameObject.Find ("juice_particle").GetComponent<ParticleSystem> ().startColor = colrs_fruits [GameManager.Instance.selected_fruit];
            GameObject.Find ("juice_particle (1)").GetComponent<ParticleSystem> ().startColor = colrs_fruits [GameManager.Instance.selected_fruit];
            GameObject.Find ("Fruit_11").GetComponent<SpriteRenderer> ().sprite = array_fruits [GameManager.Instance.selected_fruit];
            GameObject.Find ("Fruit_22").GetComponent<SpriteRenderer> ().sprite = array_fruits [GameManager.Instance.selected_fruit];
            GameObject.Find ("Fruit_33").GetComponent<SpriteRenderer> ().sprite = array_fruits [GameManager.Instance.selected_fruit];
            GameObject.Find ("machine_juice").GetComponent<SpriteRenderer> ().sprite = layer_filling [GameManager.Instance.selected_fruit];
            GameObject.Find ("bowl_liquid").GetComponent<Image> ().sprite = bowl_layers [GameManager.Instance.selected_fruit];
            // Kept false here so Update does not fill the bowl until machineWorking finishes.
            GameManager.Instance.filling1 = false;
        } else if (GameManager.Instance.SceneCount == 4) {
            Debug.Log ("inn 1122");
            GameObject.Find ("bowl_liquid_1").GetComponent<SpriteRenderer> ().sprite = bowl_layers [GameManager.Instance.selected_fruit];
            GameObject.Find ("bowl_liquid_2").GetComponent<SpriteRenderer> ().sprite = bowl_layers [GameManager.Instance.selected_fruit];
        }
    }

    //on button press
    void OnMouseDown () {

        // Only the object named onbutton reacts, since the script may sit on other clickable
        // objects too.
        if (gameObject.transform.name == "onbutton") {

            //play animations and sounds
            SharedClass1.SharedClass.play_sound ("click");
            // Disabling the collider stops further OnMouseDown calls, so the machine sequence
            // cannot be started twice.
            gameObject.GetComponent<BoxCollider> ().enabled = false;
            gameObject.GetComponent<Animator> ().enabled = false;
            GameObject.Find ("Griding").GetComponent<Animator> ().enabled = true;

            //play sound
            SharedClass1.SharedClass.play_sound ("Mixture machine_sound");

            //play animations
            GameObject.Find ("Fruit_placed1").GetComponent<Animator>().enabled = true;
            GameObject.Find ("Fruit_placed2").GetComponent<Animator>().enabled = true;
            GameObject.Find ("Fruit_placed3").GetComponent<Animator>().enabled = true;
            StartCoroutine ("machineWorking");
            // particlePlay fires one second after the press while machineWorking runs alongside
            // it.
            Invoke ("particlePlay", 1);
        }
    }

    //do all machine work like play sounds animation, fill sprites
    IEnumerator machineWorking () {	

        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo (GameObject.Find ("machine_juice"), iTween.Hash ("y",1f, "easetype", iTween.EaseType.linear, "speed", 0.3f));
        iTween.ScaleTo (GameObject.Find ("Fruit_placed1"), iTween.Hash ("x",0f, "y",0f, "easetype", iTween.EaseType.linear, "speed", 0.3f));
        iTween.ScaleTo (GameObject.Find ("Fruit_placed2"), iTween.Hash ("x",0f, "y",0f, "easetype", iTween.EaseType.linear, "speed", 0.3f));
        iTween.ScaleTo (GameObject.Find ("Fruit_placed3"), iTween.Hash ("x",0f, "y",0f, "easetype", iTween.EaseType.linear, "speed", 0.3f));
        // The juice sprite grows and the fruits shrink during this four-second wait.
        yield return new WaitForSeconds(4);

        SharedClass1.SharedClass.play_sound ("dragging");
        SharedClass1.SharedClass.play_particle ("juice_particle");
        yield return new WaitForSeconds(1);

        SharedClass1.SharedClass.play_particle ("juice_particle (1)");
        iTween.ScaleTo (GameObject.Find ("machine_juice"), iTween.Hash ("y",0f, "easetype", iTween.EaseType.linear, "speed", 0.1f));
        // Filling starts 0.1 + 4 + 1 = 5.1 seconds after the press, and Update takes over from
        // here.
        GameManager.Instance.filling1 = true;
    }

    //increase fill amount of bowl to 100 and when complete set bool false
    void Update() {
        if (GameManager.Instance.filling1 == true) {
            if (GameObject.Find ("bowl_liquid").GetComponent<Image> ().fillAmount < 1) {
                // Adds 0.001 per frame, so the rate depends on frame rate: starting from 0 it
                // takes about 1000 frames, roughly 17 seconds at 60 fps.
                GameObject.Find ("bowl_liquid").GetComponent<Image> ().fillAmount = GameObject.Find ("bowl_liquid").GetComponent<Image> ().fillAmount + .001f;
                if (GameObject.Find ("bowl_liquid").GetComponent<Image> ().fillAmount >= 1) {
                    // Clearing the flag first makes this completion block run only once.
                    GameManager.Instance.filling1 = false;
                    
                    //stop sounds and animations
                    SharedClass1.SharedClass.stop_sound ("Mixture machine_sound");
                    SharedClass1.SharedClass.stop_particle ("juice_particle");
                    SharedClass1.SharedClass.stop_sound ("dragging");
                    SharedClass1.SharedClass.stop_particle ("juice_particle (1)");
                    GameObject.Find ("Griding").GetComponent<Animator> ().enabled = false;

                    //play particle
                    StartCoroutine ("particleComplete");
                    // Slides the next button to local x 388 with a bouncing ease over 0.6 seconds.
                    iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x",388f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6f));
                }
            }
        }
    }

    //play 1st particle
    void particlePlay() {	
        SharedClass1.SharedClass.play_particle ("GudTemp1");
        GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
    }

    //play 2nd particle
    IEnumerator particleComplete() {	
        // Replays the burst used by particlePlay, then after two seconds plays a second effect and
        // sound.
        GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
        yield return new WaitForSeconds(2);
        GameObject.Find ("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("particle2").GetComponent<AudioSource> ().Play ();
        yield return new WaitForSeconds(3);

    }

    //on next button click, LoadScene
    public void next() {
        // SceneCount 4 selects the second branch of Start, and LoadingScene.SceneNumber carries
        // the target through the loading scene.
        GameManager.Instance.SceneCount = 4;
        LoadingScene.SceneNumber = 4;
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find("click4").GetComponent<AudioSource>().Play();
    }
}
