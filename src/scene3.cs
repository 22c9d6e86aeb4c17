/*
 * Drives one ingredient-adding scene, and the same script sits on many objects, each acting on its
 * own GameObject name in OnMouseDown. Start resets the egg and baking counters in the shared
 * GameManager and gives the five fruit objects the sprite picked earlier through selected_fruit.
 * Each ingredient button works once: it slides its ingredient in through SharedClass, shows
 * indicator1 and plays particles a second later. Each cap is reparented under "main 1", tweened
 * aside, and on completion calls MilkBottle or water_bottle to make a bottle clickable. next
 * stores the scene numbers that LoadingScene reads, then loads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SharedClass1;

public class scene3 : MonoBehaviour
{
    /// <summary>
    /// Indexed by GameManager.Instance.selected_fruit, so it needs at least selected_fruit + 1
    /// entries, or Start throws IndexOutOfRangeException.
    /// </summary>
    public Sprite[] array_fruits;
    void Start()
    {
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
        // Forces a 3:2 view whatever the screen's shape, so the fixed coordinates used by the
        // tweens below land in the same places on every device.
        Camera.main.aspect = 1.5f;
        // Both counters are cleared on every entry to this scene, so counts from an earlier visit
        // do not carry over.
        GameManager.Instance.eggs_count = 0;
        GameManager.Instance.baking_count = 0;
        // Invoke looks the method up by name, so renaming particlePlay stops it firing without a
        // compile error.
        Invoke("particlePlay", 0.1f);

        // Only x is given, so grid_buttons keeps its y and z; with "speed" instead of "time" the
        // duration depends on the distance travelled, and without "islocal" the x is in world
        // space.
        iTween.MoveTo(GameObject.Find("grid_buttons"), iTween.Hash("x", -0.24f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5f));
        // j runs 1 to 3, covering Fruit_1, Fruit_2 and Fruit_3; Fruit_11 and Fruit_22 are set
        // separately below. GameObject.Find returns null for a missing or inactive object, which
        // would throw here.
        for (int j = 1; j <= 3; j++)
        {
            GameObject.Find("Fruit_" + j).GetComponent<SpriteRenderer>().sprite = array_fruits[GameManager.Instance.selected_fruit];
        }
        GameObject.Find("Fruit_11").GetComponent<SpriteRenderer>().sprite = array_fruits[GameManager.Instance.selected_fruit];
        GameObject.Find("Fruit_22").GetComponent<SpriteRenderer>().sprite = array_fruits[GameManager.Instance.selected_fruit];
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Fires only on objects with a collider; the name checks let one handler serve every button
    /// and cap this script is attached to.
    /// </summary>
    void OnMouseDown()
    {
        if (transform.name == "milk_button")
        {
            SharedClass.play_sound("click");
            // Turning the collider off stops further OnMouseDown calls, so each ingredient is
            // added once; stopping the Animator ends the button's own animation.
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            // Each button passes its own number with its ingredient's object name; butter passes
            // 0.
            SharedClass.HorizontalItween_bounce("Milk1", 3.82f);
            SharedClass.enable_Rnderer("indicator1");
            // The particle burst waits 1 s, while the ingredient slides in.
            Invoke("particlePlay", 1f);
        }

        if (transform.name == "flour_button")
        {
            // The pouring sound and the click start in the same frame.
            SharedClass.play_sound("put flour (1)");
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("flour_bag", 3.85f);
            SharedClass.enable_Rnderer("indicator1");
            Invoke("particlePlay", 1f);
        }

        if (transform.name == "butter_button")
        {
            SharedClass.play_sound("add yogurt (1)");
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("butter", 0);
            SharedClass.enable_Rnderer("indicator1");
            Invoke("particlePlay", 1f);
        }

        if (transform.name == "sugar_button")
        {
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("sugar_pot", 3.73f);
            SharedClass.enable_Rnderer("indicator1");
            Invoke("particlePlay", 1f);
        }

        if (transform.name == "salt_button")
        {
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("salt_pot", 3.87f);
            SharedClass.enable_Rnderer("indicator1");
            Invoke("particlePlay", 1f);
        }

        if (transform.name == "baking_button")
        {
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("bakingPowder", 2.86f);
            SharedClass.enable_Rnderer("indicator1");
            Invoke("particlePlay", 1f);
        }

        if (transform.name == "ginger_button")
        {
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("ginger_bag", 4f);
            SharedClass.enable_Rnderer("indicator1");
            Invoke("particlePlay", 1f);
        }

        if (transform.name == "vanilla_button")
        {
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("vanilla1", 4.03f);
            SharedClass.enable_Rnderer("indicator1");
            Invoke("particlePlay", 1f);
        }

        // Unlike the other ingredient buttons, the eggs button does not show indicator1.
        if (transform.name == "eggs_button")
        {
            SharedClass.play_sound("add egg in bowl (1)");
            SharedClass.play_sound("click");
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<Animator>().enabled = false;
            SharedClass.HorizontalItween_bounce("Eggs", 5.09f);
            Invoke("particlePlay", 1f);
        }


        ////////////////////// Caps //////////////////////   

        if (transform.name == "cap")
        {
            // change_Parent must run before the MoveTo below, because that tween uses "islocal",
            // so its x and y are taken relative to the new parent "main 1".
            SharedClass.play_sound("click");
            SharedClass.change_Parent("cap", "main 1");
            GetComponent<BoxCollider>().enabled = false;
            SharedClass.disable_Rnderer("indicator1");
            // Removing the drag behaviour keeps the cap from being dragged during or after its
            // tween.
            SharedClass.DestroyDrag(gameObject);
            // The tween waits 1 s, moves for 0.5 s, then iTween calls MilkBottle by name on this
            // object, making Milk1 clickable about 1.5 s after the click.
            iTween.MoveTo(GameObject.Find("cap"), iTween.Hash("x", 6.07, "y", -3.52, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.5f, "delay", 1f, "OnComplete", "MilkBottle", "OnCompleteTarget", gameObject));
        }

        if (transform.name == "cap_vanilla")
        {
            SharedClass.play_sound("click");
            SharedClass.change_Parent("cap_vanilla", "main 1");
            GetComponent<BoxCollider>().enabled = false;
            SharedClass.disable_Rnderer("indicator1");
            // The vanilla bottle is enabled at once; the completion callback below also calls
            // MilkBottle, so Milk1 becomes clickable too.
            SharedClass.enable_boxcollider("vanilla1");
            SharedClass.enable_animator("vanilla1");
            SharedClass.DestroyDrag(gameObject);
            iTween.MoveTo(GameObject.Find("cap_vanilla"), iTween.Hash("x", 6.07, "y", -3.52, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.5f, "delay", 1f, "OnComplete", "MilkBottle", "OnCompleteTarget", gameObject));
        }

        if (transform.name == "cap_water_bottle")
        {
            SharedClass.play_sound("click");
            SharedClass.change_Parent("cap_water_bottle", "main 1");
            GetComponent<BoxCollider>().enabled = false;
            SharedClass.enable_boxcollider("bottle_w");
            SharedClass.disable_Rnderer("indicator1");
            SharedClass.DestroyDrag(gameObject);
            // Same timing as the other caps, but the completion callback is water_bottle, and the
            // cap goes to a different local position.
            iTween.MoveTo(GameObject.Find("cap_water_bottle"), iTween.Hash("x", 2.07, "y", -2.65, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.5f, "delay", 1f, "OnComplete", "water_bottle", "OnCompleteTarget", gameObject));
        }
    }

    /// <summary>
    /// Tween callback reached by name through "OnComplete", so its name must match the strings
    /// passed in OnMouseDown.
    /// </summary>
    public void MilkBottle()
    {
        GameObject.Find("Milk1").GetComponent<Animator>().enabled = true;
        GameObject.Find("Milk1").GetComponent<BoxCollider>().enabled = true;
    }
    public void water_bottle()
    {
        GameObject.Find("bottle_w").GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// One pass plays the first effect and sound, waits 2 s, plays the second effect and sound,
    /// waits 3 s, then starts a new copy of itself, so the cycle repeats every 5 s until the object
    /// is destroyed or its coroutines are stopped.
    /// </summary>
    IEnumerator particleComplete()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);
        StartCoroutine(particleComplete());
    }
    /// <summary>
    /// Target of the delayed Invoke calls; plays GudTemp1 through SharedClass along with the
    /// completion effect and its sound.
    /// </summary>
    void particlePlay()
    {
        SharedClass.play_particle("GudTemp1");
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// SceneCount and SceneNumber are set before LoadScene so LoadingScene can read them. LoadScene
    /// finishes on the next frame, so click4 is still found in the current scene on the line after
    /// it.
    /// </summary>
    public void next()
    {
        GameManager.Instance.SceneCount = 3;
        LoadingScene.SceneNumber = 3;
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find("click4").GetComponent<AudioSource>().Play();
    }
}
