/*
 * Spawns "msk" instances on a 0.18 grid spanning the two marker objects during Start, then reveals
 * matching-tagged objects entering this trigger by disabling their BoxCollider and enabling their
 * SpriteMask.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mask_script4 : MonoBehaviour {
    public GameObject start_point;
    public GameObject end_point;
    Vector3 start_axis;
    Vector3 end_axis;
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

        }

    }

    void instantiate_fun()
    {

        // Rows descend from the start marker's y and stop before reaching the end marker's y.
        for (float y = start_axis.y; y > end_axis.y; y -= 0.18f)
        {
            for (float x = start_axis.x; x < end_axis.x; x += 0.18f)
            {
                var obj = Instantiate((GameObject)Resources.Load("msk"), new Vector3(x, y, 0), Quaternion.identity);

                count++;
            }
        }
        // Logs the total number of instances created.
        Debug.Log(count);
    }
}
