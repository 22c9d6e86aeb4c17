using UnityEngine;

public class stopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Resets the world rotation every frame so the object stays upright.
		gameObject.transform.rotation = Quaternion.Euler(0,0,0) ; 
	}
}
