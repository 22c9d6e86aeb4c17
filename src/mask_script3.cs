/*
 * At startup, fills the rectangle from the start marker down and right to the end marker with
 * "msk" instances every 0.18 units. A tagged collider entering the trigger is disabled and its
 * SpriteMask enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mask_script3 : MonoBehaviour {
    public GameObject start_point;
    public GameObject end_point;
    Vector3 start_axis;
    Vector3 end_axis;
    bool ch;
    int count = 0;
    public string Tag_String = string.Empty;
   
    void Start () {
        start_axis = start_point.transform.position;
        end_axis = end_point.transform.position;
        instantiate_fun();
    }
    
	void OnTriggerEnter(Collider col){

		if(col.gameObject.tag == Tag_String){

			col.gameObject.GetComponent<BoxCollider>().enabled=false;
            col.gameObject.GetComponent<SpriteMask>().enabled=true;
           
		}

	}
   
    void instantiate_fun()
    {

        // Both bounds are strict, so points equal to the end marker are skipped; x from 0 to 0.5
        // gives 0, 0.18, 0.36.
        for (float y = start_axis.y; y > end_axis.y; y -= 0.18f)
        {
            for (float x = start_axis.x; x < end_axis.x; x += 0.18f)
            {
                var obj = Instantiate((GameObject)Resources.Load("msk"), new Vector3(x, y, 0), Quaternion.identity);

                count++;
            }
        }
        Debug.Log(count);
    }
}
