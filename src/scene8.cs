/*
 * Drives a topping stage in which one script sits on several clickable objects and acts according
 * to the clicked object's name. Category buttons open grids 0 to 2 in turn (fruit, bunties,
 * cream), and each Ok button slides its grid away and unlocks the next button through
 * SharedClass1. The choice methods load a prefab from Resources, spawn it at a random spot and
 * attach it to Cake_Delicious. Ok_creams ends the stage: it moves the basket off, puts the objects
 * tagged fruits_11 onto the cake, retags them eat and brings in next, which loads LoadingScene
 * with SceneNumber 11.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class scene8 : MonoBehaviour {

	int fruits_count;
	int jellys_count;

	public GameObject maskk;
	public GameObject[] grids;

	Vector3 x_pos;
	Vector3 y_pos;
	Vector3 position11;


	void Start () {
		StartCoroutine ("particleComplete");
		Camera.main.aspect = 1.5f;
		iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",-0.29f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f));
		// Random.Range with floats can return either end, so x falls in [-1.44, -1.24] and y in
		// [-2.94, 1.25]; the choice methods draw a fresh value before each use.
		position11 = new Vector3 (Random.Range(-1.44f,-1.24f),Random.Range(-2.94f,1.25f),0);
	}

	void OnMouseDown(){
		// fruit_btn opens grid 0, bunties_btn swaps grid 0 for 1 and cream_btn swaps grid 1 for 2;
		// each grid slides to x 4.23 after a 0.5 second wait.
		if (this.gameObject.transform.name == "fruit_btn")


		{
			Invoke ("particlePlay", 0.1f);

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
			grids [0].SetActive (true);

			iTween.MoveTo(grids[0], iTween.Hash("x", 4.23,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));
		}

		if (this.gameObject.transform.name == "bunties_btn")
		{
			Invoke ("particlePlay", 0.1f);

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
		grids [0].SetActive (false);
			grids [1].SetActive (true);

			iTween.MoveTo(grids[1], iTween.Hash("x", 4.23,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));
		}

		if (this.gameObject.transform.name == "cream_btn")
		{
			Invoke ("particlePlay", 0.1f);

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
			grids [1].SetActive (false);
			grids [2].SetActive (true);

			iTween.MoveTo(grids[2], iTween.Hash("x", 4.23,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));
		}



		if (this.gameObject.transform.name == "Ok_fruits")
		{
			Invoke ("particlePlay", 0.1f);

			iTween.MoveTo(GameObject.Find("Ok_fruits"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			// With no delay, grid 0 starts leaving at once, while Ok_fruits waits 0.2 seconds.
			iTween.MoveTo(grids[0], iTween.Hash("x", 8.23,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f));

			SharedClass1.SharedClass.enable_animator("bunties_btn");
			SharedClass1.SharedClass.enable_boxcollider("bunties_btn");

	        // Starts another run of the looping particleComplete as feedback for finishing this
	        // category.
	        StartCoroutine("particleComplete");
		}

		if (this.gameObject.transform.name == "Ok_bunties")
		{
			Invoke ("particlePlay", 0.1f);

			iTween.MoveTo(GameObject.Find("Ok_bunties"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			iTween.MoveTo(grids[1], iTween.Hash("x", 8.23,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f));

			SharedClass1.SharedClass.enable_animator("cream_btn");
			SharedClass1.SharedClass.enable_boxcollider("cream_btn");

			StartCoroutine("particleComplete");
		}

		if (this.gameObject.transform.name == "Ok_creams")
		{
			Invoke ("particlePlay", 0.1f);
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.92,"easetype", iTween.EaseType.easeInOutBounce,"delay",0.2f));

			iTween.MoveTo(GameObject.Find("Ok_creams"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			iTween.MoveTo(grids[2], iTween.Hash("x", 8.23,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f));

			iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f));


			StartCoroutine("particleComplete");

			// The three passes must run in this order. Retagging to eat comes last because the two
			// earlier FindGameObjectsWithTag calls look up fruits_11 and would find nothing once
			// the tag had changed. The tag must be defined in the Tag Manager, or the lookup
			// throws.
			foreach(GameObject fruit in GameObject.FindGameObjectsWithTag("fruits_11"))
			{
				// Only z is tweened, in local space, to -3.72; x and y stay where they are.
				iTween.MoveTo(fruit,iTween.Hash("z",-3.72f ,"islocal",true));
			}
			foreach(GameObject fruit in GameObject.FindGameObjectsWithTag("fruits_11"))
			{
				fruit.transform.parent = GameObject.Find ("Cake_Delicious").transform;
			}
			foreach(GameObject fruit in GameObject.FindGameObjectsWithTag("fruits_11"))
			{
				fruit.transform.tag = "eat";
			}
			SharedClass1.SharedClass.nextItween (3.6f);
		}
	}

	// Update is called once per frame
	void Update () {

	
	}


	/// <summary>
	/// For example, n = 4 loads the prefab named "f1 (4)" from a Resources folder; if no such asset
	/// exists, Resources.Load returns null and Instantiate throws. The copy is placed at a new
	/// random point with x in [-1.44, 1.24] and y in [-2.94, 1.25], then made a child of
	/// Cake_Delicious while keeping its world position.
	/// </summary>
	public void fruit_func(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		position11 = new Vector3 (Random.Range(-1.44f,1.24f),Random.Range(-2.94f,1.25f),0);
		iTween.MoveTo(GameObject.Find("Ok_fruits"),iTween.Hash("x",2.3f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));


		GameObject obj = Instantiate(Resources.Load("f1 ("+n+")"),position11,Quaternion.identity) as GameObject;

		obj.gameObject.transform.parent = GameObject.Find ("Cake_Delicious").transform;
	}

	/// <summary>
	/// Same as fruit_func, but with prefabs named "b1 (n)" and the Ok_bunties button.
	/// </summary>
	public void bunties_func(int n)
	{
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		position11 = new Vector3 (Random.Range(-1.44f,1.24f),Random.Range(-2.94f,1.25f),0);
		iTween.MoveTo(GameObject.Find("Ok_bunties"),iTween.Hash("x",2.3f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));


		GameObject obj = Instantiate(Resources.Load("b1 ("+n+")"),position11,Quaternion.identity) as GameObject;

		obj.gameObject.transform.parent = GameObject.Find ("Cake_Delicious").transform;
	}

	/// <summary>
	/// Same as fruit_func, but with prefabs named "j1 (n)" and the Ok_creams button.
	/// </summary>
	public void cream_func(int n)
	{
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		position11 = new Vector3 (Random.Range(-1.44f,1.24f),Random.Range(-2.94f,1.25f),0);
		iTween.MoveTo(GameObject.Find("Ok_creams"),iTween.Hash("x",2.3f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));


		GameObject obj = Instantiate(Resources.Load("j1 ("+n+")"),position11,Quaternion.identity) as GameObject;

		obj.gameObject.transform.parent = GameObject.Find ("Cake_Delicious").transform;
	}



	void particlePlay()
	{
		GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		SharedClass1.SharedClass.play_sound("click");
	}


	/// <summary>
	/// After the second effect and a three second wait, the coroutine starts itself again, so both
	/// effects repeat every five seconds until the object is disabled or destroyed.
	/// </summary>
	IEnumerator particleComplete()
	{
		GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2);
		GameObject.Find ("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("particle2").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3);
		StartCoroutine ("particleComplete");
	}

	/// <summary>
	/// No speed or time is given, so iTween's default duration applies to this move of next to x
	/// 3.92.
	/// </summary>
	public void f1()
	{
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.92,"easetype", iTween.EaseType.easeInOutBounce));

	}
	public void next()
	{
		// The static SceneNumber keeps 11 across the load of LoadingScene.
		LoadingScene.SceneNumber = 11;
		SceneManager.LoadScene ("LoadingScene");

		GameObject.Find ("click4").GetComponent<AudioSource> ().Play ();

	}
}
