/*
 * Covers the area between two marker objects with instances of the "msk" resource, then reveals
 * each tagged object entering this trigger by disabling its BoxCollider and enabling its
 * SpriteMask. Each reveal raises dotsCount_1 on GameManager.Instance; when it equals 44, cone (5)
 * is tweened out and goingOut runs on completion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class m_script6 : MonoBehaviour {
    public GameObject start_point;
    public GameObject end_point;
    Vector3 start_axis;
    Vector3 end_axis;
    public GameObject parent;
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
            
            GameManager.Instance.dotsCount_1++;
            if (GameManager.Instance.dotsCount_1==44)
            {
                Debug.Log("11");
                Destroy(GameObject.Find("cone (5)").GetComponent<Drag>());
                iTween.MoveTo(GameObject.Find("cone (5)"), iTween.Hash("x", 8.9f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5f, "delay", 1f, "OnComplete", "goingOut", "OnCompleteTarget", this.gameObject));
            }

		}

	}
   
    /// <summary>
    /// iTween calls this by name on this object when the move ends.
    /// </summary>
    public void goingOut()
    {

        SharedClass1.SharedClass.stop_sound("dragging");
        GameManager.Instance.cone_out6 = true;
    }

    void instantiate_fun()
    {

        // Rows step down and columns right by 0.45 while strictly inside the markers; x from 0 to
        // 1 gives 0, 0.45, 0.9.
        for (float y = start_axis.y; y > end_axis.y; y -= 0.45f)
        {
            for (float x = start_axis.x; x < end_axis.x; x += 0.45f)
            {
                var obj = Instantiate((GameObject)Resources.Load("msk"), new Vector3(x, y, 0), Quaternion.identity);

                count++;
            }
        }
        Debug.Log(count);
    }
}
