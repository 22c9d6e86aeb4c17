/*
 * Fills the rectangle between two marker objects with copies of the "msk" prefab from Resources,
 * placed on a 0.18-unit grid. Any object with the configured tag that enters a trigger is turned
 * into an active sprite mask.
 */
using UnityEngine;

public class Mask_Script : MonoBehaviour {

    public string Tag_String = string.Empty;
    public GameObject start_point, end_point;
    private Vector3 start_axis, end_axis;
    private bool ch;
            private int count;
    // Use this for initialization
    void Start () {
        start_axis = start_point.transform.position;
        end_axis = end_point.transform.position;
        instantiate_fun(); 
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == Tag_String)
        {
            
            // Turning the box collider off stops that object from firing the trigger again after
            // it becomes a mask.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteMask>().enabled = true;
            
        }
    }
    void instantiate_fun()
    {
             
        // Rows run downward from the start y and columns run rightward from the start x. For
        // example, a start x of 0 and an end x of 0.5 give columns at 0, 0.18 and 0.36, so three
        // clones per row.
        for (float j = start_axis.y; j > end_axis.y; j= j - 0.18f)
        {
            for (float i = start_axis.x; i < end_axis.x; i = i + 0.18f)
            {
                GameObject mask_clone = Instantiate(Resources.Load("msk"), new Vector3(i ,j ,0), Quaternion.identity) as GameObject;
                count++;
            }
        }
        Debug.Log(count);
    }
}
