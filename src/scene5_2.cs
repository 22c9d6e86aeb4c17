/*
 * Runs a take-out scene that plays twice in a row, with GameManager.takeOut_baked counting the
 * passes. Start slides pot_1 and the tool in, the second pass also rescales them, and Next_pots
 * reloads the scene through ReplayScene. After the second Next_pots the counter reaches 2, so
 * ReplayScene stays in the scene, switches to collider_takingOut2 and brings pot_2 in, and f2 then
 * shows indicator2. Clicking pot_turned_down starts a separate chain through Next_button.
 */
using UnityEngine;
using System.Collections;
using SharedClass1;
using UnityEngine.SceneManagement;

public class scene5_2 : MonoBehaviour
{
	

	/// <summary>
	/// Because Start is a coroutine, it waits one second before the slide-ins; at takeOut_baked 2
	/// nothing moves.
	/// </summary>
	IEnumerator Start()
	{
		
		StartCoroutine ("particleComplete");
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.bottom);
		Camera.main.aspect = 1.5f;
		yield return new WaitForSeconds (1);

		if (GameManager.Instance.takeOut_baked == 0) {
			iTween.MoveTo (GameObject.Find ("pot_1"), iTween.Hash ("x", -0.93f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 3f, "islocal", true)); 

			iTween.MoveTo (GameObject.Find ("tool"), iTween.Hash ("x", 2.65f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 3f, "islocal", true)); 

			yield return new WaitForSeconds (0.1f);

			

		} 
		else if(GameManager.Instance.takeOut_baked == 1)
		{

			
			iTween.MoveTo (GameObject.Find ("pot_1"), iTween.Hash ("x", -0.93f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 3f, "islocal", true)); 

			iTween.MoveTo (GameObject.Find ("tool"), iTween.Hash ("x", 2.65f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 3f, "islocal", true)); 

			yield return new WaitForSeconds (0.1f);
			
			iTween.ScaleTo (GameObject.Find ("pot_1"),iTween.Hash ("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "speed", 100f, "islocal", true));
			iTween.ScaleTo (GameObject.Find ("tool"),iTween.Hash ("x", 1, "y", 0.88, "easetype", iTween.EaseType.linear, "speed", 100f, "islocal", true));


		}
		else if(GameManager.Instance.takeOut_baked == 2)
		{


		}

	}

	void OnMouseDown()
	{
		if(name=="Next_pots")
		{
			Invoke("particlePlay",1); 
			iTween.MoveTo(GameObject.Find("Next_pots"),iTween.Hash("x",-6f,"easetype",iTween.EaseType.easeInBounce,"speed",3f,"islocal",true)); 
			iTween.MoveTo (GameObject.Find ("pot_1"), iTween.Hash ("x", -7.22, "easetype", iTween.EaseType.linear, "speed", 5f, "islocal", true)); 
			iTween.MoveTo (GameObject.Find ("tool"), iTween.Hash ("x", 7.22, "easetype", iTween.EaseType.linear, "speed", 5f, "islocal", true,"OnComplete","ReplayScene","OnCompleteTarget",gameObject));
		}



		// The collider goes off first so the pot can be clicked only once; when its slow downward
		// move ends, OnComplete calls Next_button.
		if(name=="pot_turned_down")
		{
			Invoke("particlePlay",1);
			SharedClass.disable_Rnderer("indicator1");
			GetComponent<BoxCollider>().enabled=false;
			iTween.MoveTo(GameObject.Find("pot_turned_down"),iTween.Hash("y",-0.27f,"easetype",iTween.EaseType.linear,"speed",0.3f,"islocal",true,"OnComplete","Next_button","OnCompleteTarget",gameObject));	
		
			SharedClass.play_sound ("dragging");
		
		}
	}

	/// <summary>
	/// Runs when the downward tween ends: stops the dragging sound, sends the pot off to the left
	/// and replays the completion effects.
	/// </summary>
	public void Next_button()
	{
		SharedClass.stop_sound ("dragging");
		iTween.MoveTo(GameObject.Find("pot_turned_down"),iTween.Hash("x",-10f,"easetype",iTween.EaseType.easeInOutBack,"speed",4f,"islocal",true));
	
		StartCoroutine ("particleComplete"); 
		SharedClass.nextItween(3.35f);

	}


	void Update()
	{
		
	}
	/// <summary>
	/// Resets takeOut_baked to 0 so a later visit starts at the first pass.
	/// </summary>
	public void next()
	{
		LoadingScene.SceneNumber = 8;
		SceneManager.LoadScene("LoadingScene");
		GameManager.Instance.takeOut_baked = 0;
		GameObject.Find ("click4").GetComponent<AudioSource> ().Play ();


	}


	IEnumerator particleComplete()
	{
		GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		GameObject.Find ("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle2").GetComponent<AudioSource> ().Play ();
	}


	public void ReplayScene()
	{
		GameManager.Instance.takeOut_baked++;
		// From 0, the first Next_pots makes the counter 1 and reloads the scene; the second makes
		// it 2, so the scene stays, switches colliders and slides pot_2 to x -2.05.
		if (GameManager.Instance.takeOut_baked < 2) {
			SceneManager.LoadScene ("Scene5_2");
		} 
		else if (GameManager.Instance.takeOut_baked >= 2) 
		{
			SharedClass.disable_boxcollider ("collider_takingOut");
			SharedClass.enable_boxcollider ("collider_takingOut2");
			StartCoroutine ("particleComplete");
			iTween.MoveTo (GameObject.Find ("pot_2"), iTween.Hash ("x", -2.05, "easetype", iTween.EaseType.easeInOutBounce, "speed", 3f, "islocal", true,"OnComplete","f2","OnCompleteTarget",gameObject)); 
		}
	}

	/// <summary>
	/// Unlike particlePlay in scene5_1, this plays the Gud particles with the click4 sound.
	/// </summary>
	void particlePlay()
	{
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click4").GetComponent<AudioSource> ().Play ();

	}
	public void f2()
	{
		Debug.Log ("going on");
		SharedClass.enable_Rnderer ("indicator2");
		SharedClass.enable_animator ("indicator2");
	}


}
