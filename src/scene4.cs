/*
 * Runs the mixing scene: Start plays the celebration sequence once, fixes the aspect, resets the
 * shared mixing1 counter and slides juice-bowl to local x 2.74 over 2 s. Clicking button11
 * disables it, lifts mixtureMachine to local y 0.41 at speed 1 with the machine sound, and plays
 * particles a second later. next sets SceneCount to 0 and loads LoadingScene with SceneNumber 5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SharedClass1;

public class scene4 : MonoBehaviour {
	public Sprite[] array_fruits;
	public Sprite[] bowl_final_layers;
	public GameObject final_layer;
	void Start () {
		// Starting it by name lets StopCoroutine("particleComplete") stop it later.
		StartCoroutine("particleComplete");
		Camera.main.aspect = 1.5f;
		GameManager.Instance.mixing1 = 0;
		iTween.MoveTo(GameObject.Find("juice-bowl"), iTween.Hash("x", 2.74f,"easetype", iTween.EaseType.linear,"islocal",true,"time",2f));
	}

	// Update is called once per frame
	void Update()
	{

	}
	void OnMouseDown()
	{
		if(transform.name=="button11")
		{
			Debug.Log("in button");
			SharedClass.play_sound("click");
			GetComponent<BoxCollider>().enabled=false;
			GetComponent<Animator>().enabled=false;
			iTween.MoveTo(GameObject.Find("mixtureMachine"), iTween.Hash("y", 0.41f,"easetype", iTween.EaseType.linear,"speed",1f,"islocal",true));
			SharedClass.play_sound("Mixture machine_sound");
			Invoke("particlePlay", 1f);
		}
	}
	/// <summary>
	/// Runs once through both bursts, 2 s apart; unlike scene3's version it does not restart
	/// itself.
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
	void particlePlay()
    {
		SharedClass.play_particle("GudTemp1");
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particle").GetComponent<AudioSource>().Play();
    }
	public void next()
	{
		GameManager.Instance.SceneCount=0;
		LoadingScene.SceneNumber=5;
		SceneManager.LoadScene("LoadingScene");
		GameObject.Find("click4").GetComponent<AudioSource>().Play();
	}
}
