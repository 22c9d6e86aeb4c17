/*
 * Runs the selection scene. On start it calls DorbeVan.ShowAddBanner, fixes the camera aspect and
 * starts a repeating particle and sound coroutine. A button click stores the chosen number in
 * GameManager.selected_fruit, plays effects and, three seconds later, loads LoadingScene with
 * SceneNumber 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SharedClass1;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Selection_main : MonoBehaviour {
    public GameObject[] buttons;
    // Use this for initialization

    void Start () {
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
        // Forces a 3:2 ratio whatever the screen's own shape.
        Camera.main.aspect = 1.5f;
        StartCoroutine(particleComplete());
    }
    
    // Update is called once per frame
    void Update () {
		
	}

    public void buttonClick(int n)
    {
        
        SharedClass.play_sound("click4");
        GameManager.Instance.selected_fruit = n;
        // This starts a second self-repeating chain beside the one from Start, so two now overlap
        // until the scene unloads.
        StartCoroutine(particleComplete());
        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        // Invoke finds the method by name, so this string must match Load exactly.
        Invoke("Load", 3f);
    }
    public  void Load()
    {
        Debug.Log("selected" + GameManager.Instance.selected_fruit);
        LoadingScene.SceneNumber = 2;
        SceneManager.LoadScene("LoadingScene");
    }
    IEnumerator particleComplete()
    {

        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3f);
        // Starts a fresh copy after 5 seconds in total, so the effects repeat as long as the scene
        // runs.
        StartCoroutine(particleComplete());
    }
}
