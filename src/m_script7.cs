/*
 * Builds a 0.45-spaced grid of "msk" instances between a start and an end marker at startup, and
 * reveals tagged objects that enter this trigger by swapping their BoxCollider off and SpriteMask
 * on. Reveals add to the same GameManager dotsCount_1 field that m_script6 uses; at exactly 13 the
 * Drag component on cone (6) is removed and the object bounces to x 8.9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class m_script7 : MonoBehaviour {
    public GameObject start_point;
    public GameObject end_point;
    Vector3 start_axis;
    Vector3 end_axis;
    public GameObject parent;
    bool ch;
    int count = 0;
    public string Tag_String = string.Empty;

    void Start()
    {
        start_axis = start_point.transform.position;
        end_axis = end_point.transform.position;
        instantiate_fun();
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == Tag_String)
        {

            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteMask>().enabled = true;

            GameManager.Instance.dotsCount_1++;
            if (GameManager.Instance.dotsCount_1 == 13)
            {
                Debug.Log("11");
                Destroy(GameObject.Find("cone (6)").GetComponent<Drag>());
                // After a one-second delay the tween finishes by invoking goingOut here, which
                // stops the dragging sound and sets cone_out7.
                iTween.MoveTo(GameObject.Find("cone (6)"), iTween.Hash("x", 8.9f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5f, "delay", 1f, "OnComplete", "goingOut", "OnCompleteTarget", this.gameObject));
            }

        }

    }

    public void goingOut()
    {

        SharedClass1.SharedClass.stop_sound("dragging");
        GameManager.Instance.cone_out7 = true;
    }

    void instantiate_fun()
    {

        // With start y 2 and end y 1, rows land at 2, 1.55 and 1.1.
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
