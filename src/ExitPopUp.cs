/*
 * Shows an exit confirmation panel when the Escape key is held, which Unity also reports for the
 * Android back button. Opening the panel gives it a random tint and hides the three main-page
 * buttons. NoButton hides the panel and brings the buttons back, and YesButton quits the
 * application. The rate and more-fun handlers open the Android link fields in the browser or
 * store.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class ExitPopUp : MonoBehaviour {


	public GameObject ExitPopBg;
	public GameObject playOfMainPage;
	public GameObject rateOfMainPage;
	public GameObject moreFunOfMainPage;
	public AudioSource buttonAudioSource;
	public AudioClip buttonClickSound;


	public Color[] arrayOfColors = new Color[7];


	void Start () {

		ExitPopBg.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		
		// GetKey stays true on every frame the key is held, so the activeSelf test limits the tint
		// and hiding to the frame on which the panel opens.
		if (Input.GetKey (KeyCode.Escape) && !ExitPopBg.activeSelf) {
			// The int overload of Random.Range excludes its upper bound, so with the default seven
			// colours the index is 0 to 6.
			ExitPopBg.GetComponent<Image> ().color = arrayOfColors [Random.Range (0, arrayOfColors.Length)];
			Debug.Log ("Exit Button Pressed");
			ExitPopBg.SetActive (true);
			// Each main-page reference may be left unassigned; the null checks let scenes that
			// lack some of these buttons use the component.
			if (playOfMainPage != null) {
				playOfMainPage.SetActive (false);
			}
			if (rateOfMainPage != null) {
				rateOfMainPage.SetActive (false);
			}
			if (moreFunOfMainPage != null) {
				moreFunOfMainPage.SetActive (false);
			}
		}
	}

	public void YesButton()
	{

		buttonAudioSource.PlayOneShot(buttonClickSound);
		Application.Quit ();

	}

	public void NoButton()
	{

		buttonAudioSource.PlayOneShot(buttonClickSound);
		// Resets the tint to white before hiding, and the next Escape press picks a new colour.
		ExitPopBg.GetComponent<Image> ().color = Color.white;
		ExitPopBg.SetActive(false);
		if(playOfMainPage != null){
			playOfMainPage.SetActive (true);
		}
		if(rateOfMainPage != null){
			rateOfMainPage.SetActive (true);
		}
		if(moreFunOfMainPage != null){
			moreFunOfMainPage.SetActive (true);
		}

	}
			
	public string RateUs_Android;
	public string MoreFun_Android;

	public string RateUs_iOS;
	public string MoreFun_iOS;

	public void rateButton(){
		
		buttonAudioSource.PlayOneShot(buttonClickSound);
		{
			// Reads only RateUs_Android; the iOS string fields are not used by either link
			// handler.
			Application.OpenURL (RateUs_Android);
		}
	}
	public void moreFunButton(){
		
		buttonAudioSource.PlayOneShot(buttonClickSound);
		{
			Application.OpenURL (MoreFun_Android);
		}
	}

}
