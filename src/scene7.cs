/*
 * Runs a step-by-step cake decorating screen in which one script sits on several clickable
 * objects, and OnMouseDown picks its behaviour from the clicked object's name. A category button
 * opens its grid of choices and hides the previous grid. A choice method then puts the chosen
 * sprite or object in place and slides that category's Ok button in. The Ok button slides the grid
 * away and, through SharedClass1, turns the next category button back on, in the order pillars,
 * back, front, base and then tree. Ok_base swaps grid_buttons for grid_buttons2, and Ok_tree moves
 * decor_Objects under Cake_Delicious and brings in next, which loads LoadingScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class scene7 : MonoBehaviour {

	/// <summary>
	/// These four arrays hold the choice sprites, indexed by the n passed to pillars_Func,
	/// back_Func, front_Func and base_Func; n must lie inside the array or the lookup throws
	/// IndexOutOfRangeException.
	/// </summary>
	public Sprite[] pillar_s;
	public Sprite[] back_s;
	public Sprite[] front_s;
	public Sprite[] base_s;
	/// <summary>
	/// Choice grids in category order: 0 pillars, 1 back, 2 front, 3 base, 4 tree, so at least five
	/// entries are needed.
	/// </summary>
	public GameObject[] grids;


	public List<Color>	colors_list2 = new List<Color>();

	void Start () {
		// Every object carrying this script runs Start, so the reset, the opening coroutine and
		// the grid_buttons slide happen once for each such object.
		GameManager.Instance.creamCount = 0;

		StartCoroutine ("particleComplete");
		// Forces a 3:2 width-to-height view whatever the screen shape.
		Camera.main.aspect = 1.5f;

		// With speed set, iTween moves grid_buttons at 20 units per second, so the duration
		// depends on how far it starts from x -0.2.
		iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",-0.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f));
	}


	void Update () {

	
	}



	/// <summary>
	/// Each branch tests the name of the object this copy of the script sits on, so one script
	/// serves all the buttons; a name matching no branch does nothing.
	/// </summary>
	void OnMouseDown(){
		if (this.gameObject.transform.name == "pillar_btn")


		{
			Invoke ("particlePlay", 0.1f);

			// Disabling the collider blocks repeat clicks, and the Animator is stopped before the
			// RotateTo below returns the button's z rotation to 0.
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
			grids [0].SetActive (true);

			// Both tweens wait 0.5 seconds and then run for 0.5 seconds, so the grid reaches x 4.2
			// and the button straightens together, about one second after the click.
			iTween.MoveTo(grids[0], iTween.Hash("x", 4.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));
		}

		if (this.gameObject.transform.name == "back_btn")
		{
			Invoke ("particlePlay", 0.1f);

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
			// Shows this category's grid and hides the previous category's grid, which its Ok
			// button has already slid out to x 8.2.
			grids [1].SetActive (true);
			grids [0].SetActive (false);

			iTween.MoveTo(grids[1], iTween.Hash("x", 4.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));

		}

		if (this.gameObject.transform.name == "front_btn")
		{
			Invoke ("particlePlay", 0.1f);

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
			grids [2].SetActive (true);
			grids [1].SetActive (false);

			iTween.MoveTo(grids[2], iTween.Hash("x", 4.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));

		}
		if (this.gameObject.transform.name == "base_btn")


		{
			Invoke ("particlePlay", 0.1f);

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
			grids [3].SetActive (true);
			grids [2].SetActive (false);

			iTween.MoveTo(grids[3], iTween.Hash("x", 4.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));

		}

		if (this.gameObject.transform.name == "tree_btn")


		{
			Invoke ("particlePlay", 0.1f);

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<Animator>().enabled = false;
			grids [4].SetActive (true);
			grids [3].SetActive (false);

			iTween.MoveTo(grids[4], iTween.Hash("x", 4.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"easetype", iTween.EaseType.linear,"time",0.5f,"delay",0.5f));

		}



		if (this.gameObject.transform.name == "Ok_pillars")
		{
			Invoke ("particlePlay", 0.1f);

			// Ok_pillars leaves for x 8 after 0.2 seconds while grid 0 slides to x 8.2 after 0.5
			// seconds; the Ok button had come in to local x 2.2 from pillars_Func. Then back_btn
			// gets its collider and Animator back, unlocking the next category.
			iTween.MoveTo(GameObject.Find("Ok_pillars"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			iTween.MoveTo(grids[0], iTween.Hash("x", 8.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));

			// back_btn

			SharedClass1.SharedClass.enable_boxcollider("back_btn");
			SharedClass1.SharedClass.enable_animator("back_btn");
		}


		if (this.gameObject.transform.name == "Ok_back")
		{
			Invoke ("particlePlay", 0.1f);

			iTween.MoveTo(GameObject.Find("Ok_back"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			iTween.MoveTo(grids[1], iTween.Hash("x", 8.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));

			SharedClass1.SharedClass.enable_boxcollider("front_btn");
			SharedClass1.SharedClass.enable_animator("front_btn");
		}
		if (this.gameObject.transform.name == "Ok_front")
		{
			Invoke ("particlePlay", 0.1f);

			iTween.MoveTo(GameObject.Find("Ok_front"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			iTween.MoveTo(grids[2], iTween.Hash("x", 8.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));

			SharedClass1.SharedClass.enable_boxcollider("base_btn");
			SharedClass1.SharedClass.enable_animator("base_btn");
		}
		if (this.gameObject.transform.name == "Ok_base")
		{
			Invoke ("particlePlay", 0.1f);

			iTween.MoveTo(GameObject.Find("Ok_base"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			iTween.MoveTo(grids[3], iTween.Hash("x", 8.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));

			// After base, grid_buttons leaves for x -7 and grid_buttons2 takes its old x -0.2
			// place, so the second button set replaces the first.
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",-7.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f));
			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",-0.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f));
		}


		if (this.gameObject.transform.name == "Ok_tree")
		{
			Invoke ("particlePlay", 0.1f);

			iTween.MoveTo(GameObject.Find("Ok_tree"),iTween.Hash("x",8.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"delay",0.2f));
			iTween.MoveTo(grids[4], iTween.Hash("x", 8.2,"easetype", iTween.EaseType.easeInOutBounce,"time",0.5f,"delay",0.5f));
			// decor_Objects becomes a child of Cake_Delicious and from now on moves with the cake;
			// setting parent keeps its world position.
			GameObject.Find ("decor_Objects").transform.parent = GameObject.Find ("Cake_Delicious").transform;

			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",-7.0f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f));
			// next moves at speed 5, slower than the speed 20 used for the other buttons.
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.22f,"easetype", iTween.EaseType.easeInOutBounce,"speed",5f));
		}

	}


	/// <summary>
	/// Called with the index of the chosen pillar. It sets pillars_placed to pillar_s[n], drops it
	/// to local y 0.62 at 4 units per second and slides Ok_pillars to local x 2.2. Calling it again
	/// only swaps the sprite, because the object already sits at its target.
	/// </summary>
	public void pillars_Func(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		iTween.MoveTo(GameObject.Find("Ok_pillars"),iTween.Hash("x",2.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));

		GameObject.Find ("pillars_placed").GetComponent<SpriteRenderer> ().sprite = pillar_s[n];
		iTween.MoveTo(GameObject.Find("pillars_placed"),iTween.Hash("y",0.62f,"easetype", iTween.EaseType.easeInOutBounce,"speed",4f,"islocal",true));
	}



	/// <summary>
	/// Same pattern as pillars_Func, using back_s and back_placed with a target of local y 0.97;
	/// for example, n = 2 shows back_s[2].
	/// </summary>
	public void back_Func(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		iTween.MoveTo(GameObject.Find("Ok_back"),iTween.Hash("x",2.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));


	
		GameObject.Find ("back_placed").GetComponent<SpriteRenderer> ().sprite = back_s[n];
		iTween.MoveTo(GameObject.Find("back_placed"),iTween.Hash("y",0.97f,"easetype", iTween.EaseType.easeInOutBounce,"speed",4f,"islocal",true));
	}

	/// <summary>
	/// Same pattern with front_s, front_placed and a target of local y -0.71.
	/// </summary>
	public void front_Func(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		iTween.MoveTo(GameObject.Find("Ok_front"),iTween.Hash("x",2.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));
		GameObject.Find ("front_placed").GetComponent<SpriteRenderer> ().sprite = front_s[n];
		iTween.MoveTo(GameObject.Find("front_placed"),iTween.Hash("y",-0.71f,"easetype", iTween.EaseType.easeInOutBounce,"speed",4f,"islocal",true));
	}

	/// <summary>
	/// Same pattern with base_s, base_placed and a target of local y -2.57.
	/// </summary>
	public void base_Func(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		iTween.MoveTo(GameObject.Find("Ok_base"),iTween.Hash("x",2.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));
		GameObject.Find ("base_placed").GetComponent<SpriteRenderer> ().sprite = base_s[n];
		iTween.MoveTo(GameObject.Find("base_placed"),iTween.Hash("y",-2.57f,"easetype", iTween.EaseType.easeInOutBounce,"speed",4f,"islocal",true));
	}

	/// <summary>
	/// The tree methods set no sprite. Each drops its own fixed object instead: tree_placed to
	/// local y -1.2, tree_placed2 to -0.99 and tree_placed3 to -1.69 at the slower speed 2. Every
	/// one of them brings Ok_tree in.
	/// </summary>
	public void tree1(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		iTween.MoveTo(GameObject.Find("Ok_tree"),iTween.Hash("x",2.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));

		iTween.MoveTo(GameObject.Find("tree_placed"),iTween.Hash("y",-1.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",4f,"islocal",true));
	}

	public void tree2(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		iTween.MoveTo(GameObject.Find("Ok_tree"),iTween.Hash("x",2.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));

		iTween.MoveTo(GameObject.Find("tree_placed2"),iTween.Hash("y",-0.99f,"easetype", iTween.EaseType.easeInOutBounce,"speed",4f,"islocal",true));
	}

	public void tree3(int n)
	{	
		Invoke ("particlePlay", 0.1f);

		Debug.Log ("innn");
		iTween.MoveTo(GameObject.Find("Ok_tree"),iTween.Hash("x",2.2f,"easetype", iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));

		iTween.MoveTo(GameObject.Find("tree_placed3"),iTween.Hash("y",-1.69f,"easetype", iTween.EaseType.easeInOutBounce,"speed",2f,"islocal",true));
	}


	/// <summary>
	/// Click feedback shared by every button and choice: it replays CompleteParticle, plays the
	/// audio on the object named particle and asks SharedClass1 for the click sound. Each named
	/// object must exist, since GameObject.Find returns null and GetComponent would then throw.
	/// </summary>
	void particlePlay()
	{
		GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		SharedClass1.SharedClass.play_sound("click");
	}


	/// <summary>
	/// Opening effect started from Start: the first burst plays at once, and the fairy dust effect
	/// with particle2's sound follows two seconds later.
	/// </summary>
	IEnumerator particleComplete()
	{
		GameObject.Find ("CompleteParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2);
		GameObject.Find ("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("particle2").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3);
	}
		

	public void next()
	{
		// SceneNumber is static, so the value 10 survives the scene change that LoadScene
		// performs.
		LoadingScene.SceneNumber = 10;
		SceneManager.LoadScene ("LoadingScene");

		GameObject.Find ("click4").GetComponent<AudioSource> ().Play ();

	}
}
