/*
 * At start, builds a grid of "msk" prefab copies between two marker objects. Each object with the
 * matching tag that enters this trigger is counted once in the shared dotsCount_1. When the count
 * reaches its threshold, "cone" loses Drag and slides out, and goingOut then stops the drag sound
 * and sets cone_out.
 */
using UnityEngine;
using SharedClass1;

public class m_script1 : MonoBehaviour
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
        // The dot's collider is turned off first, so that dot cannot enter again and add to the
        // count a second time.
        if (col.gameObject.tag == Tag_String)
        {
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteMask>().enabled = true;
            GameManager.Instance.dotsCount_1++;

            // Only the 122nd dot sends the cone out, so later dots do not restart its move.
            if (GameManager.Instance.dotsCount_1 == 122)
            {
                Debug.Log("11");

                Destroy(GameObject.Find("cone").GetComponent<Drag>());

                iTween.MoveTo(GameObject.Find("cone"), iTween.Hash
                                                     ("x", 8.9f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5f, "delay", 1f, "OnComplete", "goingOut", "OnCompleteTarget", gameObject));
            }
        }
    }

    public void goingOut()
    {
        SharedClass.stop_sound("dragging");
        GameManager.Instance.cone_out = true;
    }


    void instantiate_fun()
    {
        // Rows step down from the start marker's y and columns step right from its x, 0.45 apart,
        // stopping short of the end marker. A span of 0.9 gives columns at offsets 0 and 0.45.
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
