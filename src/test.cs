/*
 * Counts "dots" objects that hit this trigger, destroying each one. When the shared count reaches
 * 85 it stops the "crush" sound, removes dragging from "pipe" and slides the pipe to x 9.55.
 */
using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameManager.Instance.dotsCount = 0;
    }
	
	void OnTriggerEnter(Collider col)
    {
		if(col.gameObject.tag == "dots")
        {
            print("collide" + col);
            Destroy(col.gameObject);
            GameManager.Instance.dotsCount++;
            print("counter is "+ GameManager.Instance.dotsCount);
            // Checks for exactly 85, so the pipe step runs once, when the count first reaches that
            // value.
            if (GameManager.Instance.dotsCount==85)
            {
                GameObject.Find("crush").GetComponent<AudioSource>().Stop();
                Destroy(GameObject.Find("pipe").GetComponent<Drag>());
                iTween.MoveTo(GameObject.Find("pipe") ,iTween.Hash ( "x" , 9.55f , "easetype" , iTween.EaseType.easeOutBounce , "speed" , 3f ));
                }
        }
    }
}
