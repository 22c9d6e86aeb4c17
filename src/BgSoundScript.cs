using UnityEngine;

public class BgSoundScript : MonoBehaviour
{
	static BgSoundScript instance;

	void Start()
    {
		// A copy from a later load of this scene goes, so only the first sound plays.
		if (instance) { Destroy (gameObject); return; }
		instance = this;
		// Keeps this object, and the sound on it, alive through scene loads.
		DontDestroyOnLoad (gameObject);
    }


	void Update () {
		
	}
}
