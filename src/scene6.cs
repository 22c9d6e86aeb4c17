/*
 * Runs a step-by-step decorating scene that builds a layered sprite picture one part at a time:
 * base, middle, pillars, back, middle front, front and pillow, then five texture passes, and
 * finally moves the object named next into view. Clicks arrive through OnMouseDown, which branches
 * on the clicked object's name, so one script serves every button object. A part button slides its
 * choice grid in. A colored_* call sets that part's sprites, prepares the objects tagged dots and
 * gives a cone a Drag component. The Ok button then raises an ok_btn flag on the shared
 * GameManager. Update polls the paired cone_out/ok_btn flags, clears them, shows the placed
 * sprite, swaps grids and unlocks the next button. Timed steps use Invoke and StartCoroutine with
 * string names, so those methods must keep their exact names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each sprite array is indexed by the int passed to its matching colored_* or *_textures_fun
/// method. grids is read at indexes 0 to 11, so it needs at least twelve entries. cones_Numb is
/// read at indexes 0 to 6, so it needs at least seven.
/// </summary>
public class scene6 : MonoBehaviour
{
	public Sprite[] base_bed;
	public Sprite[] pillars;
	public Sprite[] back_bed;
	public Sprite[] middle_bed;
	public Sprite[] middle_front;
	public Sprite[] front_bed;
	public Sprite[] pillows;
	public Sprite[] Front_tex;
	public Sprite[] back_tex;
	public Sprite[] pillow_tex;
	public Sprite[] middle_tex;
	public Sprite[] middle_front_tex;
	public Sprite prev_cake;
	/// <summary>
	/// Choice grids in step order: 0 to 6 are the part color grids and 7 to 11 are the texture
	/// grids for middle, middle front, back, front and pillow. Each completed step deactivates its
	/// own grid and activates the next one.
	/// </summary>
	public GameObject[] grids;
	/// <summary>
	/// Index 0 is hidden when the first step completes. Indexes 1 to 6 are shown by OnCone1 to
	/// OnCone6, each half a second after the matching step completes.
	/// </summary>
	public GameObject[] cones_Numb;
	int count;

	public List<Color> colors_list = new List<Color>();
    void Start()
    {
		// Clears the first two steps' flags and the chocolate counter on the shared GameManager
		// instance, so Update does not act on values left over from earlier use.
		GameManager.Instance.cone_out = false;
		GameManager.Instance.ok_btn= false;
		GameManager.Instance.cone_out2= false;
		GameManager.Instance.ok_btn2= false;
		GameManager.Instance.Choclate_count = 0;
		// Started by name, so renaming particleComplete breaks this call without a compile error.
		StartCoroutine("particleComplete");
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Top);
		// Forces the main camera's width-to-height ratio to 1.5, whatever the screen shape.
		Camera.main.aspect =1.5f;
		// The cake slides to x 0 at constant speed. The button strip follows with a bounce after a
		// two-second delay, so the strip arrives after the cake.
		iTween.MoveTo(GameObject.Find("Cake_Delicious"),iTween.Hash("x",0f,"easetype",iTween.EaseType.linear,"speed",10f));
		iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",0f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f,"delay",2f));
			
    }
    /// <summary>
    /// Checks each step's pair of shared flags in order. The else-if chain handles at most one
    /// completed step per frame. Each branch clears its own pair first, so it runs once per
    /// completion even if several objects carry this script. The cone_out flags are only ever
    /// cleared in this class. The ok_btn flags are set by the Ok_ clicks in OnMouseDown.
    /// </summary>
    void Update()
    {
		if(GameManager.Instance.cone_out && GameManager.Instance.ok_btn)
		{
			// Clearing both flags before the work stops this branch from running again on the next
			// frame.
			GameManager.Instance.cone_out = false;
			GameManager.Instance.ok_btn= false;
			// Makes the middle button clickable and animated. OnMouseDown disables that collider
			// again when it is clicked, so each part button works once.
			SharedClass1.SharedClass.enable_boxcollider("middle_btn");
			SharedClass1.SharedClass.enable_animator("middle_btn");
			SharedClass1.SharedClass.stop_sound("dragging");
			// Hides the working sprite and shows its placed copy. colored_base gave both the same
			// sprite, so the chosen color carries over unchanged.
			SharedClass1.SharedClass.disable_Rnderer("base_colored");
			SharedClass1.SharedClass.enable_Rnderer("base_colored_placed");
			// Brings the part button strip back to x 0, the same spot Start moved it to, after
			// OnMouseDown pushed it to x -4.
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",0f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));
			iTween.MoveTo(GameObject.Find("middle"),iTween.Hash("y",-1.24f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));
			cones_Numb[0].SetActive(false);
			// Swaps grids[0] for grids[1], so the later middle_btn click slides the correct grid
			// in.
			grids[0].SetActive(false);
			grids[1].SetActive(true);
			// Half a second later OnCone1 shows cones_Numb[1]. Invoke looks the method up by name.
			Invoke("OnCone1",0.5f);
			// Destroys every object tagged dots, so the dots readied by colored_base do not carry
			// into the next step. Destroy takes effect at the end of the frame.
			foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
            {
                Destroy(tDots);
            }
		}
		else if(GameManager.Instance.cone_out2 && GameManager.Instance.ok_btn2)
		{
			GameManager.Instance.cone_out2 = false;
			GameManager.Instance.ok_btn2= false;
			SharedClass1.SharedClass.enable_boxcollider("pillars_btn");
			SharedClass1.SharedClass.enable_animator("pillars_btn");
			SharedClass1.SharedClass.stop_sound("dragging");
			SharedClass1.SharedClass.disable_Rnderer("middle_colored");
			SharedClass1.SharedClass.enable_Rnderer("middle_colored_placed");
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",0f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(GameObject.Find("pillars"),iTween.Hash("y",0.51f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));
			grids[1].SetActive(false);
			grids[2].SetActive(true);
			Invoke("OnCone2",0.5f);
			foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
            {
                Destroy(tDots);
            }
		}
		else if(GameManager.Instance.cone_out3 && GameManager.Instance.ok_btn3)
		{
			GameManager.Instance.cone_out3 = false;
			GameManager.Instance.ok_btn3= false;
			SharedClass1.SharedClass.enable_boxcollider("bed_back");
			SharedClass1.SharedClass.enable_animator("bed_back");
			SharedClass1.SharedClass.stop_sound("dragging");
			SharedClass1.SharedClass.disable_Rnderer("pillars_colored");
			SharedClass1.SharedClass.enable_Rnderer("pillars_colored_placed");
			grids[2].SetActive(false);
			grids[3].SetActive(true);
			Invoke("OnCone3",0.5f);
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",0f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(GameObject.Find("back"),iTween.Hash("y",0.7f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));
			foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
            {
                Destroy(tDots);
            }
		}
		else if(GameManager.Instance.cone_out4 && GameManager.Instance.ok_btn4)
		{
			GameManager.Instance.cone_out4 = false;
			GameManager.Instance.ok_btn4= false;
			SharedClass1.SharedClass.stop_sound("dragging");
			SharedClass1.SharedClass.enable_boxcollider("middle_front_btn");
			SharedClass1.SharedClass.enable_animator("middle_front_btn");
			SharedClass1.SharedClass.disable_Rnderer("back_colored");
			SharedClass1.SharedClass.enable_Rnderer("back_colored_placed");
			grids[3].SetActive(false);
			grids[4].SetActive(true);
			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",0f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(GameObject.Find("front_midddle"),iTween.Hash("y",-1.59f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));
			Invoke("OnCone4",0.5f);
			foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
            {
                Destroy(tDots);
            }
		}
		else if(GameManager.Instance.cone_out5 && GameManager.Instance.ok_btn5)
		{
			GameManager.Instance.cone_out5 = false;
			GameManager.Instance.ok_btn5= false;
			SharedClass1.SharedClass.stop_sound("dragging");
			SharedClass1.SharedClass.enable_boxcollider("front_btn");
			SharedClass1.SharedClass.enable_animator("front_btn");
			SharedClass1.SharedClass.disable_Rnderer("front_midddle_colored");
			SharedClass1.SharedClass.enable_Rnderer("front_midddle_colored_placed");
			grids[4].SetActive(false);
			grids[5].SetActive(true);
			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",0f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(GameObject.Find("front"),iTween.Hash("y",-0.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));
			Invoke("OnCone5",0.5f);
			foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
            {
                Destroy(tDots);
            }
		}
		else if(GameManager.Instance.cone_out6 && GameManager.Instance.ok_btn6)
		{
			GameManager.Instance.cone_out6 = false;
			GameManager.Instance.ok_btn6= false;
			SharedClass1.SharedClass.stop_sound("dragging");
			SharedClass1.SharedClass.enable_boxcollider("pillow_btn");
			SharedClass1.SharedClass.enable_animator("pillow_btn");
			SharedClass1.SharedClass.disable_Rnderer("front_colored");
			SharedClass1.SharedClass.enable_Rnderer("front_colored_placed");
			grids[5].SetActive(false);
			grids[6].SetActive(true);
			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",0f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(GameObject.Find("pillow"),iTween.Hash("y",-0.22f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));
			Invoke("OnCone6",0.5f);
			foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
            {
                Destroy(tDots);
            }
		}
		else if(GameManager.Instance.cone_out7 && GameManager.Instance.ok_btn7)
		{
			GameManager.Instance.cone_out7 = false;
			GameManager.Instance.ok_btn7= false;
			SharedClass1.SharedClass.stop_sound("dragging");
			SharedClass1.SharedClass.disable_Rnderer("pillow_colored");
			SharedClass1.SharedClass.enable_Rnderer("pillow_colored_placed");
			grids[6].SetActive(false);
			grids[7].SetActive(true);
			Invoke("middle_textures",0.5f);
			foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
            {
                Destroy(tDots);
            }
		}
			
	}
	                                       
	/// <summary>
	/// Sets the shared dot counter to zero, the same reset every colored_* method performs.
	/// </summary>
	public void goingOut(){
	GameManager.Instance.dotsCount_1=0;
}
	/// <summary>
	/// Branches on the name of the object this instance sits on. The blocks are separate ifs, but
	/// the names differ, so at most one block runs per click. Part buttons push a strip aside,
	/// slide a choice grid in and disable their own collider. Ok buttons slide their grid and
	/// themselves away, then either raise a step flag or start the next texture coroutine.
	/// </summary>
	void OnMouseDown()
	{
		
		if(transform.name == "base_btn")
		{
			// Stops a second click from replaying the slide. Nothing in this class re-enables a
			// part button after its own click, so each fires once.
			GetComponent<BoxCollider>().enabled = false;
			// A tenth of a second later particlePlay runs the completion particles, its sound and
			// the click sound.
			Invoke("particlePlay",0.1f);
			SharedClass1.SharedClass.play_sound("click");
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",-4f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			// Base_Grid is found by name here, while the later steps use grids entries directly.
			// It slides to x 4.35, while the other part grids stop at x 4.14.
			iTween.MoveTo(GameObject.Find("Base_Grid"),iTween.Hash("x",4.35f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			SharedClass1.SharedClass.disable_animator("base_btn");	
		}
		if(transform.name == "middle_btn")
		{
			GetComponent<BoxCollider>().enabled = false;
			Invoke("particlePlay",0.1f);
			SharedClass1.SharedClass.play_sound ("click");
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",-4f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));	
			// Shows middle_colored as soon as the button is clicked. Its sprite is set later by
			// colored_middle.
			SharedClass1.SharedClass.enable_Rnderer("middle_colored");		
			iTween.MoveTo(grids[1],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
			SharedClass1.SharedClass.disable_animator("middle_btn");	
		}
		if(transform.name == "pillars_btn")
		{
			GetComponent<BoxCollider>().enabled = false;
			Invoke("particlePlay",0.1f);
			SharedClass1.SharedClass.play_sound ("click");
			SharedClass1.SharedClass.enable_Rnderer("pillars_colored");
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",-4f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(grids[2],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
			SharedClass1.SharedClass.disable_animator("pillars_btn");	
		}
		if(transform.name == "bed_back")
		{
			GetComponent<BoxCollider>().enabled = false;
			Invoke("particlePlay",0.1f);
			SharedClass1.SharedClass.play_sound ("click");
			SharedClass1.SharedClass.enable_Rnderer("back_colored");
			iTween.MoveTo(GameObject.Find("grid_buttons"),iTween.Hash("x",-4f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(grids[3],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
			SharedClass1.SharedClass.disable_animator("bed_back");
		}
		if(transform.name == "middle_front_btn")
		{
			GetComponent<BoxCollider>().enabled = false;
			Invoke("particlePlay",0.1f);
			SharedClass1.SharedClass.play_sound ("click");
			SharedClass1.SharedClass.enable_Rnderer("front_midddle_colored");
			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",-4f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(grids[4],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
			SharedClass1.SharedClass.disable_animator("middle_front_btn");
		}
		if(transform.name == "front_btn")
		{
			GetComponent<BoxCollider>().enabled = false;
			Invoke("particlePlay",0.1f);
			SharedClass1.SharedClass.play_sound ("click");
			SharedClass1.SharedClass.enable_Rnderer("front_colored");
			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",-4f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(grids[5],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
			SharedClass1.SharedClass.disable_animator("front_btn");
		}
		if(transform.name == "pillow_btn")
		{
			GetComponent<BoxCollider>().enabled = false;
			Invoke("particlePlay",0.1f);
			SharedClass1.SharedClass.play_sound ("click");
			SharedClass1.SharedClass.enable_Rnderer("pillow_colored");
			iTween.MoveTo(GameObject.Find("grid_buttons2"),iTween.Hash("x",-4f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
			iTween.MoveTo(grids[6],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
			SharedClass1.SharedClass.disable_animator("pillow_btn");
		}
		// Raises ok_btn for step one. Update acts only once cone_out is also true, so whichever of
		// the two flags is raised second triggers the step.
		if(transform.name == "Ok_base")
		{
			Invoke("particlePlay",0.1f);
			GameManager.Instance.ok_btn = true;
			// Base_Grid leaves to world x 6.75 and Ok_base to world x 9.66. colored_base brought
			// Ok_base in using a local x.
			iTween.MoveTo(GameObject.Find("Base_Grid"),iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_base"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
		}
		if(transform.name == "Ok_middle")
		{
			Invoke("particlePlay",0.1f);
			GameManager.Instance.ok_btn2= true;		
			iTween.MoveTo(grids[1],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));	
			iTween.MoveTo(GameObject.Find("Ok_middle"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
		}
		if(transform.name == "Ok_pillars")
		{
			Invoke("particlePlay",0.1f);
			GameManager.Instance.ok_btn3= true;			
			iTween.MoveTo(grids[2],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));	
			iTween.MoveTo(GameObject.Find("Ok_pillars"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
		}
		if(transform.name == "Ok_back")
		{
			Invoke("particlePlay",0.1f);
			GameManager.Instance.ok_btn4= true;			
			iTween.MoveTo(grids[3],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_back"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
		}
		if(transform.name == "Ok_middle_front")
		{
			Invoke("particlePlay",0.1f);
			GameManager.Instance.ok_btn5= true;			
			iTween.MoveTo(grids[4],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_middle_front"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
		}
		if(transform.name == "Ok_front")
		{
			Invoke("particlePlay",0.1f);
			GameManager.Instance.ok_btn6= true;			
			iTween.MoveTo(grids[5],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_front"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
		}
		if(transform.name == "Ok_pillow")
		{
			Invoke("particlePlay",0.1f);
			GameManager.Instance.ok_btn7= true;			
			iTween.MoveTo(grids[6],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_pillow"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
		}
		
		// Texture Ok buttons raise no flag. They slide the current texture grid away and chain to
		// the next grid through a coroutine started by name.
		if(transform.name == "Ok_m_tex")
		{
			Invoke("particlePlay",0.1f);			
			iTween.MoveTo(grids[7],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_m_tex"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));	
			StartCoroutine("m_textures");
			
		}
		if(transform.name == "Ok_mf_tex")
		{
			Invoke("particlePlay",0.1f);			
			iTween.MoveTo(grids[8],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_mf_tex"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			StartCoroutine("mf_textures");
			
		}
		if(transform.name == "Ok_b_tex")
		{
			Invoke("particlePlay",0.1f);			
			iTween.MoveTo(grids[9],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_b_tex"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			StartCoroutine("b_textures");
			
		}
		if(transform.name == "Ok_f_tex")
		{
			Invoke("particlePlay",0.1f);			
			iTween.MoveTo(grids[10],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_f_tex"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			StartCoroutine("f_textures");
			
		}
		// The final Ok starts pillow_textures, which brings in the next object instead of another
		// grid.
		if(transform.name == "Ok_pillow_tex")
		{
			Invoke("particlePlay",0.1f);			
			iTween.MoveTo(grids[11],iTween.Hash("x",6.75f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));		
			iTween.MoveTo(GameObject.Find("Ok_pillow_tex"),iTween.Hash("x",9.66f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));	
			StartCoroutine("pillow_textures");
			
		}
	}
	/// <summary>
	/// Plays the completion particles and sound at once, then a second particle effect and sound
	/// two seconds later. Each object is looked up by name, and Find returns null when no active
	/// object has that name, so the GetComponent call then throws.
	/// </summary>
	IEnumerator particleComplete(){
		
		GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particle").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particle2").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3f);
		

		}
	/// <summary>
	/// Keeps Cake_Delicious alive across the scene change, stores 9 in LoadingScene.SceneNumber and
	/// loads LoadingScene alone, unloading the current scene.
	/// </summary>
	public void next()
	{
		DontDestroyOnLoad(GameObject.Find("Cake_Delicious"));
		LoadingScene.SceneNumber = 9;
		SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);
		// LoadScene switches scenes only after the current frame, so this line still runs.
		GameObject.Find("click4").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Reached only by name through Invoke, always with a 0.1 s delay.
	/// </summary>
	void particlePlay()
	{
		GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particle").GetComponent<AudioSource>().Play();
		SharedClass1.SharedClass.play_sound("click");
	}
	
	
	
	/// <summary>
	/// Applies color n to the base. n indexes base_bed, so it must be 0 to base_bed.Length - 1 or
	/// the call throws. Example: n = 2 puts base_bed[2] on both base_colored and
	/// base_colored_placed, so the later swap in Update keeps that color. Calling again with
	/// another n only replaces the sprites and resets the dots.
	/// </summary>
	public void colored_base(int n)
	{
		
		// With islocal set, 1.31 is relative to Ok_base's parent, unlike the world x 9.66 it moves
		// to when clicked.
		iTween.MoveTo(GameObject.Find("Ok_base"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));		
		iTween.MoveTo(GameObject.Find("cone"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
		GameObject.Find("base_colored").GetComponent<SpriteRenderer>().sprite = base_bed[n];
		GameObject.Find("base_colored_placed").GetComponent<SpriteRenderer>().sprite = base_bed[n];
		// Turns off each dot's sprite mask. The next loop searches the tag again and enables each
		// dot's collider.
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<SpriteMask>().enabled = false;
		}
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<BoxCollider>().enabled = true;
		}
		// Restarts dotsCount_1 from zero on every pick, even a repeated one.
		GameManager.Instance.dotsCount_1 = 0 ;
		// Adds Drag only when the cone lacks one, so repeated color picks never stack a second
		// Drag on the same cone.
		if(!GameObject.Find("cone").GetComponent<Drag>())
		{
			GameObject.Find("cone").AddComponent<Drag>();
		}
	}
	
	/// <summary>
	/// Same sequence as colored_base for the middle layer, using middle_bed, Ok_middle and cone
	/// (1). Each step uses its own numbered cone.
	/// </summary>
	public void colored_middle(int n)
	{
		
		iTween.MoveTo(GameObject.Find("Ok_middle"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));
		iTween.MoveTo(GameObject.Find("cone (1)"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
		GameObject.Find("middle_colored").GetComponent<SpriteRenderer>().sprite = middle_bed[n];
		GameObject.Find("middle_colored_placed").GetComponent<SpriteRenderer>().sprite = middle_bed[n];
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<SpriteMask>().enabled = false;
		}
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<BoxCollider>().enabled = true;
		}
		GameManager.Instance.dotsCount_1 = 0 ;
		if(!GameObject.Find("cone (1)").GetComponent<Drag>())
		{
			GameObject.Find("cone (1)").AddComponent<Drag>();
		}
		
	}
	
	/// <summary>
	/// Pillar version: pillars[n], Ok_pillars and cone (2).
	/// </summary>
	public void colored_pillar(int n)
	{
		
		iTween.MoveTo(GameObject.Find("Ok_pillars"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));		
		iTween.MoveTo(GameObject.Find("cone (2)"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
		GameObject.Find("pillars_colored").GetComponent<SpriteRenderer>().sprite = pillars[n];
		GameObject.Find("pillars_colored_placed").GetComponent<SpriteRenderer>().sprite = pillars[n];
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<SpriteMask>().enabled = false;
		}
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<BoxCollider>().enabled = true;
		}
		GameManager.Instance.dotsCount_1 = 0 ;
		if(!GameObject.Find("cone (2)").GetComponent<Drag>())
		{
			GameObject.Find("cone (2)").AddComponent<Drag>();
		}
	}
	
	/// <summary>
	/// Back version: back_bed[n], Ok_back and cone (3).
	/// </summary>
	public void colored_back(int n)
	{
		
		iTween.MoveTo(GameObject.Find("Ok_back"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));		
		iTween.MoveTo(GameObject.Find("cone (3)"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
		GameObject.Find("back_colored").GetComponent<SpriteRenderer>().sprite = back_bed[n];
		GameObject.Find("back_colored_placed").GetComponent<SpriteRenderer>().sprite = back_bed[n];
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<SpriteMask>().enabled = false;
		}
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<BoxCollider>().enabled = true;
		}
		GameManager.Instance.dotsCount_1 = 0 ;
		if(!GameObject.Find("cone (3)").GetComponent<Drag>())
		{
			GameObject.Find("cone (3)").AddComponent<Drag>();
		}
	}
	
	/// <summary>
	/// Middle front version: middle_front[n], Ok_middle_front and cone (4). The object names are
	/// spelled front_midddle, and Find needs that exact spelling.
	/// </summary>
	public void colored_middle_front(int n)
	{
		
		iTween.MoveTo(GameObject.Find("Ok_middle_front"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));		
		iTween.MoveTo(GameObject.Find("cone (4)"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
		GameObject.Find("front_midddle_colored").GetComponent<SpriteRenderer>().sprite = middle_front[n];
		GameObject.Find("front_midddle_colored_placed").GetComponent<SpriteRenderer>().sprite = middle_front[n];
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<SpriteMask>().enabled = false;
		}
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<BoxCollider>().enabled = true;
		}
		GameManager.Instance.dotsCount_1 = 0 ;
		if(!GameObject.Find("cone (4)").GetComponent<Drag>())
		{
			GameObject.Find("cone (4)").AddComponent<Drag>();
		}
	}
	
	/// <summary>
	/// Front version: front_bed[n], Ok_front and cone (5).
	/// </summary>
	public void colored_front(int n)
	{
		
		iTween.MoveTo(GameObject.Find("Ok_front"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));		
		iTween.MoveTo(GameObject.Find("cone (5)"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
		GameObject.Find("front_colored").GetComponent<SpriteRenderer>().sprite = front_bed[n];
		GameObject.Find("front_colored_placed").GetComponent<SpriteRenderer>().sprite = front_bed[n];
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<SpriteMask>().enabled = false;
		}
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<BoxCollider>().enabled = true;
		}
		GameManager.Instance.dotsCount_1 = 0 ;
		if(!GameObject.Find("cone (5)").GetComponent<Drag>())
		{
			GameObject.Find("cone (5)").AddComponent<Drag>();
		}
	}
	
	/// <summary>
	/// Pillow version: pillows[n], Ok_pillow and cone (6).
	/// </summary>
	public void colored_pillow(int n)
	{
		
		iTween.MoveTo(GameObject.Find("Ok_pillow"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));		
		iTween.MoveTo(GameObject.Find("cone (6)"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
		GameObject.Find("pillow_colored").GetComponent<SpriteRenderer>().sprite = pillows[n];
		GameObject.Find("pillow_colored_placed").GetComponent<SpriteRenderer>().sprite = pillows[n];
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<SpriteMask>().enabled = false;
		}
		foreach(GameObject tDots in GameObject.FindGameObjectsWithTag("dots"))
		{
			tDots.GetComponent<BoxCollider>().enabled = true;
		}
		GameManager.Instance.dotsCount_1 = 0 ;
		if(!GameObject.Find("cone (6)").GetComponent<Drag>())
		{
			GameObject.Find("cone (6)").AddComponent<Drag>();
		}
	}
	/// <summary>
	/// Overwrites only the placed middle sprite with middle_tex[n], replacing the color picked in
	/// colored_middle. middle_colored itself is left alone. Ok_m_tex slides in so the choice can be
	/// confirmed. Picking again just replaces the texture.
	/// </summary>
	public void middle_textures_fun(int n)
	{
		iTween.MoveTo(GameObject.Find("Ok_m_tex"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));	
		GameObject.Find("middle_colored_placed").GetComponent<SpriteRenderer>().sprite = middle_tex[n];
		
	}
	/// <summary>
	/// Same for the middle front with middle_front_tex[n] and Ok_mf_tex.
	/// </summary>
	public void middle_front_textures_fun(int n)
	{
		iTween.MoveTo(GameObject.Find("Ok_mf_tex"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));	
		GameObject.Find("front_midddle_colored_placed").GetComponent<SpriteRenderer>().sprite = middle_front_tex[n];
		
	}
	
	/// <summary>
	/// Same for the back with back_tex[n] and Ok_b_tex.
	/// </summary>
	public void back_textures_fun(int n)
	{
		iTween.MoveTo(GameObject.Find("Ok_b_tex"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));	
		GameObject.Find("back_colored_placed").GetComponent<SpriteRenderer>().sprite = back_tex[n];
		
	}
	/// <summary>
	/// Same for the front with Front_tex[n] and Ok_f_tex.
	/// </summary>
	public void front_textures_fun(int n)
	{
		iTween.MoveTo(GameObject.Find("Ok_f_tex"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));	
		GameObject.Find("front_colored_placed").GetComponent<SpriteRenderer>().sprite = Front_tex[n];
		
	}
	
	/// <summary>
	/// Same for the pillow with pillow_tex[n] and Ok_pillow_tex.
	/// </summary>
	public void pilow_textures_fun(int n)
	{
		iTween.MoveTo(GameObject.Find("Ok_pillow_tex"),iTween.Hash("x",1.31,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f,"islocal",true));	
		GameObject.Find("pillow_colored_placed").GetComponent<SpriteRenderer>().sprite = pillow_tex[n];
		
	}
	
	
	
	/// <summary>
	/// The OnCone methods are reached only by name through Invoke in Update, half a second after a
	/// step completes.
	/// </summary>
	public void OnCone1()
	{
		cones_Numb[1].SetActive(true);
	}
	public void OnCone2()
	{
		cones_Numb[2].SetActive(true);
	}
	/// <summary>
	/// The only OnCone that also plays the particle effect, after a further 0.1 s.
	/// </summary>
	public void OnCone3()
	{
		Invoke("particlePlay",0.1f);
		cones_Numb[3].SetActive(true);
	}
	public void OnCone4()
	{
		cones_Numb[4].SetActive(true);
	}
	public void OnCone5()
	{
		cones_Numb[5].SetActive(true);
	}
	public void OnCone6()
	{
		cones_Numb[6].SetActive(true);
	}
	/// <summary>
	/// Invoked by Update once the pillow step completes. Slides the first texture grid to x 4.14,
	/// the same stop the part grids use.
	/// </summary>
	public void middle_textures()
	{
		iTween.MoveTo(grids[7],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
	}
	/// <summary>
	/// Waits 0.2 s after the Ok click, deactivates grids[7] and activates grids[8], then waits
	/// another 0.2 s before sliding grids[8] in. That gives 0.4 s between the click and the next
	/// grid moving.
	/// </summary>
	IEnumerator m_textures()
	{
		yield return new WaitForSeconds(0.2f);
		grids[7].SetActive(false);	
		grids[8].SetActive(true);	
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(grids[8],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
	}
	/// <summary>
	/// Same hand-over from grids[8] to grids[9] after the middle front texture is confirmed.
	/// </summary>
	IEnumerator mf_textures()
	{
		yield return new WaitForSeconds(0.2f);
		grids[8].SetActive(false);	
		grids[9].SetActive(true);	
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(grids[9],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
	}
	/// <summary>
	/// Same hand-over from grids[9] to grids[10] after the back texture is confirmed.
	/// </summary>
	IEnumerator b_textures()
	{
		yield return new WaitForSeconds(0.2f);
		grids[9].SetActive(false);	
		grids[10].SetActive(true);		
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(grids[10],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
	}
	/// <summary>
	/// Same hand-over from grids[10] to grids[11], the last texture grid.
	/// </summary>
	IEnumerator f_textures()
	{
		yield return new WaitForSeconds(0.2f);
		grids[10].SetActive(false);	
		grids[11].SetActive(true);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(grids[11],iTween.Hash("x",4.14f,"easetype",iTween.EaseType.easeInOutBounce,"speed",20f));
	}	
	/// <summary>
	/// Ends the texture chain. No grid is swapped, and 0.2 s after the last Ok the object named
	/// next slides to x 3.22.
	/// </summary>
	IEnumerator pillow_textures()
	{
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.22f,"easetype",iTween.EaseType.easeInOutBounce,"speed",5f));			
	}
}
