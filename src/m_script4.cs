/*
 * Spawns a grid of "msk" dots between two marker objects when it starts. Every entering object
 * whose tag matches Tag_String is counted once in the shared dotsCount_1. At the threshold "cone
 * (3)" loses Drag and moves out, and its tween's completion runs goingOut, which stops the drag
 * sound and sets cone_out4.
 */
using UnityEngine;
using SharedClass1;
public class m_script4 : MonoBehaviour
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
            // The dot's collider is turned off before counting, so repeat contacts from the same
            // dot are ignored.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteMask>().enabled = true;
            GameManager.Instance.dotsCount_1++;

            // 37 dots end this step; further dots do not send the cone out again.
            if (GameManager.Instance.dotsCount_1 == 37)
            {
                Debug.Log("11");

                Destroy(GameObject.Find("cone (3)").GetComponent<Drag>());

                iTween.MoveTo(GameObject.Find("cone (3)"), iTween.Hash
                                                     ("x", 8.9f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5f, "delay", 1f, "OnComplete", "goingOut", "OnCompleteTarget", gameObject));
            }
        }
    }

    public void goingOut()
    {
        SharedClass.stop_sound("dragging");
        GameManager.Instance.cone_out4 = true;
    }


    void instantiate_fun()
    {
        // Rows start at start_point's y and decrease, and columns start at its x and increase,
        // 0.45 apart. The grid stops before reaching end_point on either axis.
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
