/*
 * Lets the player drag an object with the mouse and always snaps it back to where the drag began.
 * On mouse down it records the cursor offset and the start position in
 * GameManager.is_old_position, raises ActionDownEvent, then plays a click and shows tag- or
 * name-specific indicators, sounds or tweens through SharedClass. During the drag the object
 * follows the cursor and raises ActionMoveEvent. On mouse up it restores the start position before
 * raising ActionUpEvent, so any move a listener makes there persists.
 */
using System;
using UnityEngine;
using SharedClass1;

 [RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Never assigned here, so the depth passed to ScreenToWorldPoint is 0.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 offset;
     public event Action ActionDownEvent;
     public event Action ActionMoveEvent;
     public event Action ActionUpEvent;

    private void OnMouseDown()
    {
        
        // Example: the object is at (2,1,0), and the cursor maps to (1.5,1,-10) on a camera at z
        // -10. The offset is then (0.5,0,10), which cancels the camera depth so the object keeps
        // its z while dragged.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        // Stored in the shared GameManager rather than on this object, so only one drag can be
        // tracked at a time.
        GameManager.Instance.is_old_position = gameObject.transform.position;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        // An object named "click" with an AudioSource must exist in every scene that uses Drag, or
        // this throws before the tag and name checks below.
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        if (gameObject.transform.tag == "cones11")
        {
            SharedClass.play_sound("dragging");
        }
        if (gameObject.transform.tag == "things")
        {
            SharedClass.enable_Rnderer("indicator1");
        }
        if (gameObject.transform.tag == "things2")
        {
            SharedClass.play_sound("click5");
            SharedClass.enable_Rnderer("indicator2");
            SharedClass.disable_Rnderer("indicator1");
            SharedClass.disable_Rnderer("indicator3");
           
        }
        if (gameObject.transform.name == "banking_spoon")
        {
            iTween.ScaleTo(GameObject.Find("spoon_soda"), iTween.Hash("x", 1f , "y", 1f , "easetype" , iTween.EaseType.linear,"speed",5f));

        }

        if (gameObject.transform.name == "mixtureMachine")
        {
            SharedClass.disable_animator("mixer");
            SharedClass.play_sound("Mixture machine_sound");
            // Resume comes first so the tweens below can run on machine_front even if earlier ones
            // were paused.
            iTween.Resume(GameObject.Find("machine_front"));
            iTween.ScaleTo(GameObject.Find("machine_front"), iTween.Hash("y", 1, "easetype", iTween.EaseType.linear, "speed", 0.9f));
            iTween.ShakeRotation(GameObject.Find("machine_front"), iTween.Hash("y", -181f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "speed", 100f));
        }

        if(gameObject.transform.name == "choc1")
        {
            SharedClass.disable_Rnderer("indicator3");
        }
        // Until baked1 is set this points to indicator1, and afterwards to indicator3. back2 below
        // does the same with baked2 and indicator5.
        if (gameObject.transform.name == "back1" && GameManager.Instance.baked1 == false)
        {
            SharedClass.enable_Rnderer("indicator1");
            SharedClass.disable_Rnderer("indicator3");
        }
        else if(gameObject.transform.name == "back1" && GameManager.Instance.baked1 == true)
        {
            SharedClass.disable_Rnderer("indicator1");
            SharedClass.enable_Rnderer("indicator3");
        }

        if (gameObject.transform.name == "back2" && GameManager.Instance.baked2 == false)
        {
            SharedClass.enable_Rnderer("indicator1");
            SharedClass.disable_Rnderer("indicator5");
        }
        else if (gameObject.transform.name == "back2" && GameManager.Instance.baked2 == true)
        {
            SharedClass.disable_Rnderer("indicator1");
            SharedClass.enable_Rnderer("indicator5");
        }
        if (gameObject.transform.name == "cone")
        {
            SharedClass.play_sound("click5");
            SharedClass.play_sound("dragging");
        }
        if (gameObject.transform.name == "bowl")
        {
            SharedClass.play_sound("click5");
            SharedClass.play_sound("dragging");

        }
        if (gameObject.transform.tag == "fruits")
        {
           
            SharedClass.play_sound("click5");
           
            
        }
    }

    private void OnMouseDrag()
    {
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // Adds the mouse-down offset back, so the point grabbed stays under the cursor instead of
        // the object's centre jumping to it.
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

        transform.position = cursorPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        // Runs before ActionUpEvent, so listeners see the object back at its start.
        gameObject.transform.position = GameManager.Instance.is_old_position;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }


        if (gameObject.transform.tag == "cones11")
        {
            SharedClass.stop_sound("dragging");
        }
        if (gameObject.transform.tag == "things")
        {
            SharedClass.disable_Rnderer("indicator1");
        }
        if (gameObject.transform.tag == "things2")
        {
            SharedClass.play_sound("click5");
            SharedClass.disable_Rnderer("indicator2");
            SharedClass.disable_Rnderer("indicator1");
            SharedClass.disable_Rnderer("indicator3");
        }
        if (gameObject.transform.name == "mixtureMachine")
        {
            SharedClass.stop_sound("Mixture machine_sound");
            // Speed 100 shrinks machine_front almost at once, compared with 0.9 when it grows on
            // mouse down.
            iTween.ScaleTo(GameObject.Find("machine_front"), iTween.Hash("y", 0, "easetype", iTween.EaseType.linear, "speed", 100f));
        }
        if (gameObject.transform.name == "cone")
        {
            SharedClass.stop_sound("dragging");
        }
    }
}
