/*
 * Builds a 0.45-spaced grid of "msk" dots between start_point and end_point at start. Each dot
 * that enters with the matching tag adds one to GameManager's shared dotsCount_1. At 100 dots
 * "cone (1)" tweens away, and on arrival goingOut stops the dragging sound and sets cone_out2.
 */
using UnityEngine;
using SharedClass1;

public class m_script2 : MonoBehaviour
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
            // Turning off the dot's collider ensures that each dot is counted once. Its SpriteMask
            // is then enabled.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteMask>().enabled = true;
            GameManager.Instance.dotsCount_1++;

            // At 100 dots "cone (1)" loses Drag and slides out; later dots do not send it out again.
            if (GameManager.Instance.dotsCount_1 == 100)
            {
                Debug.Log("11");

                Destroy(GameObject.Find("cone (1)").GetComponent<Drag>());

                iTween.MoveTo(GameObject.Find("cone (1)"), iTween.Hash
                                                     ("x", 8.9f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5f, "delay", 1f, "OnComplete", "goingOut", "OnCompleteTarget", gameObject));
            }
        }
    }

    public void goingOut()
    {
        SharedClass.stop_sound("dragging");
        GameManager.Instance.cone_out2 = true;
    }


    void instantiate_fun()
    {
        // The loops run while y is above and x is below the end marker, so the end row and end
        // column themselves are never filled.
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
