using UnityEngine;

public class BgSoundScript : MonoBehaviour
{
	void Start()
    {
		// Keeps this object, and the sound on it, alive through scene loads.
		DontDestroyOnLoad (gameObject);
    }


	void Update () {
		
	}
}
