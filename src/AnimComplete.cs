/*
 * Handles the end of a pen animation: it raises the shared shape count, stops the dragging sound,
 * then slides a pen and the machine button into place.
 */
using SharedClass1;
using UnityEngine;

public class AnimComplete : MonoBehaviour
{

	void Start()
	{

	}

	void Update()
	{

	}

	public void AnimCompleteFunc()
	{
        GameManager.Instance.shapeCount++;
        SharedClass.stop_sound("dragging");

        // The count is raised first, so with shapeCount at 2 beforehand this looks up "pen3".
        GameObject.Find("pen" + GameManager.Instance.shapeCount).GetComponent<Animator>().enabled = false;
        iTween.MoveTo(GameObject.Find("pen" + GameManager.Instance.shapeCount), iTween.Hash
                                                     ("x", 7.84f,  "easetype", iTween.EaseType.easeInOutBounce, "islocal", true,"time",0.8f,"delay",0.5f));

        iTween.MoveTo(GameObject.Find("machine_btn"), iTween.Hash
                                                     ("x", 3.93f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.8f, "delay", 1f));

       

    }
}
