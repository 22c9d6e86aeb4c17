/*
 * Start plays the particle sequence once, fixes the aspect to 1.5 and resets count_bowls; next
 * resets ovenCount and loads LoadingScene with SceneNumber 6, the same target as scene4_1.next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene4_2 : MonoBehaviour {
	void Start () {
		StartCoroutine("particleComplete");
			Camera.main.aspect = 1.5f;
		GameManager.Instance.count_bowls = 0;
	}
 
	// Update is called once per frame
	void Update()
	{

	}
	public void next()
	{
		GameManager.Instance.ovenCount = 0;
		LoadingScene.SceneNumber = 6;
		SceneManager.LoadScene("LoadingScene");
		GameObject.Find("click4").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Two bursts 2 s apart; the final 3 s wait only delays the coroutine's end.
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
}
