/*
 * Lays out "msk" dots on a 0.45 grid from the start marker to the end marker. Each dot with the
 * matching tag that enters bumps the shared dotsCount_1. The fiftieth one removes Drag from "cone
 * (2)" and sends it right, and goingOut then stops the drag sound and raises cone_out3.
 */
using UnityEngine;
using SharedClass1;
public class m_script3 : MonoBehaviour
{
    public GameObject start_point;
    public GameObject end_point;
    private Vector3 start_axis;
    private Vector3 end_axis;
    public GameObject parent;
    bool ch;



    int count;
    // Start is called before the first frame update
    void Start()
    {
        start_axis = start_point.transform.position;
        end_axis = end_point.transform.position;
        instantiate_fun();
    }

    public string Tag_String = string.Empty;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == Tag_String)
        {
            // Turning off the dot's collider at once means the dot can add to the count only once.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteMask>().enabled = true;
            GameManager.Instance.dotsCount_1++;

            // Because the test is ==, only the step from 49 to 50 starts the cone's exit. This
            // class only ever raises the counter.
            if (GameManager.Instance.dotsCount_1 == 50)
            {
                Debug.Log("11");

                Destroy(GameObject.Find("cone (2)").GetComponent<Drag>());

                iTween.MoveTo(GameObject.Find("cone (2)"), iTween.Hash
                                                     ("x", 8.9f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5f, "delay", 1f, "OnComplete", "goingOut", "OnCompleteTarget", gameObject));
            }
        }
    }

    public void goingOut()
    {
        SharedClass.stop_sound("dragging");
        GameManager.Instance.cone_out3 = true;
    }


    void instantiate_fun()
    {
        // Rows go downward and columns go rightward in 0.45 steps. Each ends before passing the
        // end marker's coordinate.
        for (float a = start_axis.y; a > end_axis.y; a -= 0.45f)
        {
            for (float b = start_axis.x; b < end_axis.x; b += 0.45f)
            {
                GameObject msk = Instantiate(Resources.Load("msk"), new Vector3(b, a, 0f), Quaternion.identity) as GameObject;
                count++;
            }
        }
        Debug.Log(count);
    }
}
