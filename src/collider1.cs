/*
 * Drives a drag-and-drop cooking sequence. The same script sits on several trigger objects, and
 * OnTriggerEnter chooses what to do first from this object's name and then from the entering
 * object's name or tag. Each step is a timed coroutine of iTween moves and scales, particle and
 * sound calls, and it ends by calling enable_boxcollider and enable_animator on another step's
 * button or item, which chains the steps together. Progress shared between the objects lives in
 * GameManager.Instance counters: thingsCount, baking_count, eggs_count, fruit_count, mixing1 and
 * ovenCount. Start turns selected_fruit into count_layers, which the alpha_full2 to alpha_full5
 * fade chain uses before final_layer and mixingComplete, while iTween OnComplete callbacks reach
 * the baking methods by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SharedClass1;

/// <summary>
/// Every branch below is chosen by comparing names or tags as strings, so renaming a trigger object
/// or a dragged item quietly disables its branch and no error is raised.
/// </summary>
public class collider1 : MonoBehaviour
{
    public GameObject tilte_bottle;
    /// <summary>
    /// Activated during the flour step, which reaches it through the collider1 component found on
    /// the object named collider_Add_Ingredients.
    /// </summary>
    public GameObject flour;
    public GameObject sugar_pot;
    public Sprite bottle;
    /// <summary>
    /// Index of the first of three consecutive mixing_layers entries used by the fade chain. Start
    /// sets it to selected_fruit * 3.
    /// </summary>
    private int count_layers;
    public GameObject milk_layer11;
    public GameObject water_layer11;
    /// <summary>
    /// Last object faded in by the chain, in alpha_full5. Its fade triggers mixingComplete, and
    /// nothing here fades it out again.
    /// </summary>
    public GameObject final_layer;
    public GameObject juice_bowl_poring;
    /// <summary>
    /// Needs at least count_layers + 3 entries. For selected_fruit 9, count_layers is 27, so
    /// indices 27, 28 and 29 are read and the array needs 30 elements.
    /// </summary>
    public GameObject[] mixing_layers;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Maps selected_fruit 0 to 9 onto count_layers = selected_fruit * 3; for example, fruit 4
        // gives 12. Any other value leaves the field at its default of 0, so the first three
        // layers are used.
        if (GameManager.Instance.selected_fruit == 0)
        {
            count_layers = 0;
        }
        else if (GameManager.Instance.selected_fruit == 1)
        {
            count_layers = 3;
        }
        else if (GameManager.Instance.selected_fruit == 2)
        {
            count_layers = 6;
        }
        else if (GameManager.Instance.selected_fruit == 3)
        {
            count_layers = 9;
        }
        else if (GameManager.Instance.selected_fruit == 4)
        {
            count_layers = 12;
        }
        else if (GameManager.Instance.selected_fruit == 5)
        {
            count_layers = 15;
        }
        else if (GameManager.Instance.selected_fruit == 6)
        {
            count_layers = 18;
        }
        else if (GameManager.Instance.selected_fruit == 7)
        {
            count_layers = 21;
        }
        else if (GameManager.Instance.selected_fruit == 8)
        {
            count_layers = 24;
        }
        else if (GameManager.Instance.selected_fruit == 9)
        {
            count_layers = 27;
        }
        // count_layers is already assigned before this wait, so the field is set on the first
        // frame Start runs, and only the log is delayed.
        yield return new WaitForSeconds(0.1f);
        Debug.Log("count_layers  "+ count_layers);
    }


    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator. Each contact starts its own
    /// instance, so a long step can still be running when later contacts arrive. Every branch below
    /// begins 0.1 s after the contact.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        yield return new WaitForSeconds(0.1f);
        if (this.gameObject.transform.name == "collider_Ingredients")
        {
            // Counted before any name check, so any object entering collider_Ingredients raises
            // the total toward the 7 that Update waits for, not just items 1 to 7.
            GameManager.Instance.thingsCount++;
            SharedClass.DestroyDrag(col.gameObject);
            StartCoroutine("particleComplete");
            // Items named 1 to 7 swap their own renderer for the matching "N (1)" object; for
            // example, item 3 hides "3" and shows "3 (1)".
            if (col.gameObject.transform.name == "1")
            {
                SharedClass.disable_Rnderer("1");
                SharedClass.enable_Rnderer("1 (1)");
            }
            else if (col.gameObject.transform.name == "2")
            {
                SharedClass.disable_Rnderer("2");
                SharedClass.enable_Rnderer("2 (1)");
            }
            else if (col.gameObject.transform.name == "3")
            {
                SharedClass.disable_Rnderer("3");
                SharedClass.enable_Rnderer("3 (1)");
            }
            else if (col.gameObject.transform.name == "4")
            {
                SharedClass.disable_Rnderer("4");
                SharedClass.enable_Rnderer("4 (1)");
            }
            else if (col.gameObject.transform.name == "5")
            {
                SharedClass.disable_Rnderer("5");
                SharedClass.enable_Rnderer("5 (1)");
            }
            else if (col.gameObject.transform.name == "6")
            {
                SharedClass.disable_Rnderer("6");
                SharedClass.enable_Rnderer("6 (1)");
            }
            else if (col.gameObject.transform.name == "7")
            {
                SharedClass.disable_Rnderer("7");
                SharedClass.enable_Rnderer("7 (1)");
            }
        }
        // Mixing-bowl area. The blocks are separate ifs rather than an else-if chain. Each matches
        // one item name or tag and ends by enabling the next button or item, so the order of steps
        // depends on which colliders are switched on.
        if (this.gameObject.transform.name == "collider_Add_Ingredients")
        {

            //adding milk
            if (col.gameObject.transform.name == "Milk1")
            {
                // Milk: the dropped carton is hidden and milkBottle takes its place for pouring.
                // milk_layer grows to scale (1, 1) at speed 0.5 while the particle runs for about
                // 4.2 s. The bottle is then rotated back to 0 and moved to (6.63, -1.7).
                SharedClass.play_sound("dragging");
                SharedClass.HorizontalItween("cap", 10, 0.5f);
                SharedClass.DestroyDrag(col.gameObject);
                // The item's Animator and BoxCollider are switched off at once, which stops its
                // animation and keeps the disabled collider from producing more trigger contacts
                // during the roughly 8 s sequence (0.1 s initial wait plus 7.9 s of waits here).
                col.gameObject.GetComponent<Animator>().enabled = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("milkBottle").GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(0.1f);
                SharedClass.play_particle("milk_particle");
                yield return new WaitForSeconds(0.5f);
                // The splash sprite appears 0.5 s into the pour and is hidden when the particle
                // stops, so it covers the whole 4.2 s fill.
                GameObject.Find("milk-splash").GetComponent<SpriteRenderer>().enabled = true;
                iTween.ScaleTo(GameObject.Find("milk_layer"), iTween.Hash("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "speed", 0.5));
                yield return new WaitForSeconds(0.2f);
                yield return new WaitForSeconds(4.0f);
                GameObject.Find("milk-splash").GetComponent<SpriteRenderer>().enabled = false;
                SharedClass.stop_particle("milk_particle");
                yield return new WaitForSeconds(1f);
                SharedClass.RotateTo("milkBottle", 0f, 0.1f);
                SharedClass.stop_sound("dragging");
                yield return new WaitForSeconds(1f);
                SharedClass.ItweenXY("milkBottle", 6.63f, -1.7f, 1f);
                yield return new WaitForSeconds(1f);
                // Hand-off to the flour step. The flour block below reacts to flour_bag entering,
                // not to this button.
                SharedClass.enable_boxcollider("flour_button");
                SharedClass.enable_animator("flour_button");
                StartCoroutine("particleComplete");
            }

            //adding flour
            if (col.gameObject.transform.name == "flour_bag")
            {
                // Flour: the bag's collider and sprite are switched off and the flour field object
                // is activated. After the 4 s pour, flour_bag1 is rotated back to 0 and moved to
                // (6.48, -1.79), and butter_button is enabled.
                SharedClass.disable_Rnderer("indicator1");
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                // Reads the field through a lookup by name rather than this instance, so it uses
                // the collider1 on the first object GameObject.Find returns for
                // collider_Add_Ingredients.
                GameObject.Find("collider_Add_Ingredients").GetComponent<collider1>().flour.SetActive(true);
                yield return new WaitForSeconds(0.2f);
                SharedClass.play_sound("dragging");
                SharedClass.play_particle("flour_particle");
                yield return new WaitForSeconds(0.1f);
                // flour_layer scales to (1, 1) at speed 0.7, while the 4 s wait below keeps the
                // particle and the dragging sound running.
                iTween.ScaleTo(GameObject.Find("flour_layer"), iTween.Hash("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "speed", 0.7f));
                yield return new WaitForSeconds(4f);
                SharedClass.stop_particle("flour_particle");
                SharedClass.stop_sound("dragging");
                SharedClass.RotateTo("flour_bag1", 0f, 0.1f);
                yield return new WaitForSeconds(1f);
                SharedClass.ItweenXY("flour_bag1", 6.48f, -1.79f, 1f);
                yield return new WaitForSeconds(2f);
                StartCoroutine("particleComplete");
                SharedClass.disable_Rnderer("indicator2");
                SharedClass.enable_boxcollider("butter_button");
                SharedClass.enable_animator("butter_button");
            }


            //add butter 1
            if (col.gameObject.transform.name == "butter1")
            {
                // Butter: after change_Parent with bowl, both moves use bowl-local coordinates
                // ("islocal" true). The first is a linear move to y 1.64, and 0.1 s later a
                // bouncing move drops the piece to y 0.64.
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<Animator>().enabled = false;
                SharedClass.change_Parent("butter1", "bowl");
                yield return new WaitForSeconds(0.1f);
                iTween.MoveTo(GameObject.Find("butter1"), iTween.Hash("x", -0.64, "y", 1.64, "easetype", iTween.EaseType.linear, "speed", 7, "islocal", true));
                yield return new WaitForSeconds(0.1f);
                iTween.MoveTo(GameObject.Find("butter1"), iTween.Hash("x", -0.64, "y", 0.64, "easetype", iTween.EaseType.easeInOutBounce, "speed", 8, "islocal", true));
                StartCoroutine("particleComplete");
                // butter2 is enabled only after butter1 has been handled, so the two pieces are
                // taken in that order.
                SharedClass.enable_boxcollider("butter2");
                SharedClass.enable_animator("butter2");
            }

            //add butter 2
            if (col.gameObject.transform.name == "butter2")
            {
                // Same as butter1 but stacked higher, at y 1.9 and then 0.94. One second later
                // butter_plate moves to (6.48, -2.29) and sugar_button is enabled.
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<Animator>().enabled = false;
                SharedClass.change_Parent("butter2", "bowl");
                yield return new WaitForSeconds(0.1f);
                iTween.MoveTo(GameObject.Find("butter2"), iTween.Hash("x", -0.64, "y", 1.9, "easetype", iTween.EaseType.linear, "speed", 7, "islocal", true));
                yield return new WaitForSeconds(0.1f);
                iTween.MoveTo(GameObject.Find("butter2"), iTween.Hash("x", -0.64, "y", 0.94, "easetype", iTween.EaseType.easeInOutBounce, "speed", 8, "islocal", true));
                StartCoroutine("particleComplete");
                yield return new WaitForSeconds(1f);
                SharedClass.ItweenXY("butter_plate", 6.48f, -2.29f, 1f);
                SharedClass.enable_boxcollider("sugar_button");
                SharedClass.enable_animator("sugar_button");
            }

            //adding sugar
            if (col.gameObject.transform.name == "sugar_pot")
            {
                // Sugar: the pot is swapped for sugar_pot1, and sugar_layer scales at speed 1
                // during the 2 s pour. The pot then tips back to 0 and moves to (6.48, -1).
                SharedClass.disable_Rnderer("indicator1");
                SharedClass.DestroyDrag(this.gameObject);
                col.gameObject.GetComponent<Animator>().enabled = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("sugar_pot1").GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(0.2f);
                SharedClass.play_sound("dragging");
                SharedClass.play_particle("sugar_particle");
                yield return new WaitForSeconds(0.1f);
                iTween.ScaleTo(GameObject.Find("sugar_layer"), iTween.Hash("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "speed", 1));
                yield return new WaitForSeconds(2f);
                SharedClass.stop_particle("sugar_particle");
                SharedClass.stop_sound("dragging");
                SharedClass.RotateTo("sugar_pot1", 0f, 0.1f);
                yield return new WaitForSeconds(1f);
                SharedClass.ItweenXY("sugar_pot1", 6.48f, -1f, 1f);
                yield return new WaitForSeconds(1f);
                // particlePlay is called through Invoke by its method name, so renaming it breaks
                // this call without a compile error.
                Invoke("particlePlay", 0.1f);
                // grid_buttons slides to x -3.69 at once, and grid_buttons2 follows to x -0.24
                // after the tween's own 1 s delay, before salt_button is enabled.
                iTween.MoveTo(GameObject.Find("grid_buttons"), iTween.Hash("x", -3.69f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5));
                iTween.MoveTo(GameObject.Find("grid_buttons2"), iTween.Hash("x", -0.24f, "easetype", iTween.EaseType.easeInOutBounce, "speed", 5, "delay", 1f));
                SharedClass.enable_boxcollider("salt_button");
                SharedClass.enable_animator("salt_button");
                StartCoroutine("particleComplete");

            }

            //adding salt
            if (col.gameObject.transform.name == "salt_pot")
            {
                // Salt repeats the sugar step with salt_pot1, salt_layer and salt_particle, and
                // hands over to baking_button.
                SharedClass.disable_Rnderer("indicator1");
                SharedClass.DestroyDrag(this.gameObject);
                col.gameObject.GetComponent<Animator>().enabled = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("salt_pot1").GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(0.2f);
                SharedClass.play_sound("dragging");
                SharedClass.play_particle("salt_particle");
                yield return new WaitForSeconds(0.1f);
                iTween.ScaleTo(GameObject.Find("salt_layer"), iTween.Hash("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "speed", 1));
                yield return new WaitForSeconds(2f);
                SharedClass.stop_particle("salt_particle");
                SharedClass.stop_sound("dragging");
                SharedClass.RotateTo("salt_pot1", 0f, 0.1f);
                yield return new WaitForSeconds(1f);
                SharedClass.ItweenXY("salt_pot1", 6.48f, -1f, 1f);
                yield return new WaitForSeconds(1f);
                SharedClass.enable_boxcollider("baking_button");
                SharedClass.enable_animator("baking_button");
                StartCoroutine("particleComplete");
            }

            //adding baking powder
            if (col.gameObject.transform.name == "banking_spoon")
            {
                // Baking powder takes two drops of the same spoon, told apart by
                // GameManager.Instance.baking_count. The first drop fills soda1 and the second
                // fills soda2.
                SharedClass.disable_Rnderer("indicator1");
                SharedClass.DestroyDrag(this.gameObject);
                col.gameObject.GetComponent<Animator>().enabled = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.5f);
                if (GameManager.Instance.baking_count == 1)
                {
                    // Second drop (count 1): the spoon moves to local (-2.43, -0.66), its soda
                    // shrinks while soda2 grows to 0.7, and the spoon returns. Then ginger_button
                    // is enabled and bakingPowder slides to local x 6.
                    iTween.MoveTo(GameObject.Find("banking_spoon"), iTween.Hash("x", -2.43f, "y", -.66f, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 10));
                    yield return new WaitForSeconds(0.1f);
                    iTween.ScaleTo(GameObject.Find("spoon_soda"), iTween.Hash("x", 0f, "y", 0f, "easetype", iTween.EaseType.linear, "speed", 2));
                    iTween.ScaleTo(GameObject.Find("soda2"), iTween.Hash("x", .7f, "y", .7f, "easetype", iTween.EaseType.linear, "speed", 2));
                    yield return new WaitForSeconds(2f);
                    iTween.MoveTo(GameObject.Find("banking_spoon"), iTween.Hash("x", 1.03f, "y", -1.64f, "easetype", iTween.EaseType.easeInOutQuint, "islocal", true, "speed", 5));
                    yield return new WaitForSeconds(1f);
                    SharedClass.enable_boxcollider("ginger_button");
                    SharedClass.enable_animator("ginger_button");
                    iTween.MoveTo(GameObject.Find("bakingPowder"), iTween.Hash("x", 6f, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 6));
                    Invoke("particlePlay", 0.1f);
                }
                else if (GameManager.Instance.baking_count == 0)
                {
                    // First drop (count 0): soda1 grows, the spoon returns to local (1.03, -1.64)
                    // and its own collider and animator are switched back on so it can be dropped
                    // again. Setting baking_count to 1 routes that next drop to the branch above.
                    iTween.MoveTo(GameObject.Find("banking_spoon"), iTween.Hash("x", -2.43f, "y", -.66f, "easetype", iTween.EaseType.linear, "islocal", true, "speed", 10));
                    yield return new WaitForSeconds(0.1f);
                    iTween.ScaleTo(GameObject.Find("spoon_soda"), iTween.Hash("x", 0f, "y", 0f, "easetype", iTween.EaseType.linear, "speed", 2));
                    iTween.ScaleTo(GameObject.Find("soda1"), iTween.Hash("x", .7f, "y", .7f, "easetype", iTween.EaseType.linear, "speed", 2));
                    yield return new WaitForSeconds(1f);
                    iTween.MoveTo(GameObject.Find("banking_spoon"), iTween.Hash("x", 1.03f, "y", -1.64f, "easetype", iTween.EaseType.easeInOutQuint, "islocal", true, "speed", 5));
                    yield return new WaitForSeconds(2f);
                    SharedClass.enable_boxcollider("banking_spoon");
                    SharedClass.enable_animator("banking_spoon");
                    GameManager.Instance.baking_count = 1;
                    Invoke("particlePlay", 0.1f);
                }
                // Runs after either branch, and also when baking_count is neither 0 nor 1. In that
                // case only the spoon's animator and collider are switched off.
                StartCoroutine("particleComplete");
            }

            //adding ginger
            if (col.gameObject.transform.name == "ginger_bag")
            {
                // Ginger follows the flour pattern with ginger_bag1, except the bag is rotated to
                // -105 instead of 0 before moving to (6.48, -1.79). It ends by enabling
                // vanilla_button.
                SharedClass.disable_Rnderer("indicator1");
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("ginger_bag1").GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(0.2f);
                SharedClass.play_sound("dragging");
                SharedClass.play_particle("ginger_particle");
                yield return new WaitForSeconds(0.1f);
                iTween.ScaleTo(GameObject.Find("ginger_layer"), iTween.Hash("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "speed", 1));
                yield return new WaitForSeconds(4f);
                SharedClass.stop_particle("ginger_particle");
                SharedClass.stop_sound("dragging");
                SharedClass.RotateTo("ginger_bag1", -105f, 0.1f);
                yield return new WaitForSeconds(1f);
                SharedClass.ItweenXY("ginger_bag1", 6.48f, -1.79f, 1f);
                yield return new WaitForSeconds(2f);
                StartCoroutine("particleComplete");
                SharedClass.disable_Rnderer("indicator2");
                SharedClass.enable_boxcollider("vanilla_button");
                SharedClass.enable_animator("vanilla_button");
            }

            //add vanila
            if (col.gameObject.transform.name == "vanilla1")
            {
                // Vanilla follows the milk pattern with vanillaBottle and the vanila sprite but
                // has no splash sprite. It ends by enabling eggs_button.
                SharedClass.play_sound("dragging");
                SharedClass.DestroyDrag(col.gameObject);
                col.gameObject.GetComponent<Animator>().enabled = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("vanillaBottle").GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(0.1f);
                SharedClass.play_particle("vanilla_particle");
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(GameObject.Find("vanila"), iTween.Hash("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "speed", 0.5));
                yield return new WaitForSeconds(0.2f);
                yield return new WaitForSeconds(4.0f);
                SharedClass.stop_particle("vanilla_particle");
                yield return new WaitForSeconds(1f);
                SharedClass.RotateTo("vanillaBottle", 0f, 0.1f);
                SharedClass.stop_sound("dragging");
                yield return new WaitForSeconds(1f);
                SharedClass.ItweenXY("vanillaBottle", 6.63f, -1.7f, 1f);
                yield return new WaitForSeconds(1f);
                SharedClass.enable_boxcollider("eggs_button");
                SharedClass.enable_animator("eggs_button");
                StartCoroutine("particleComplete");
            }

            //add eggs
            if (col.gameObject.transform.tag == "eggs")
            {
                // Eggs are matched by tag, so any object tagged eggs counts. Because eggs_count
                // lives on GameManager.Instance, three drops in total fill egg_placed, egg_placed2
                // and egg_placed3 in turn.
                SharedClass.disable_Rnderer("indicator3");
                SharedClass.DestroyDrag(col.gameObject);
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("egg_bowl").GetComponent<SpriteRenderer>().enabled = true;
                // egg_bowl shows the whole egg; after 0.3 s egg_broken replaces it with the
                // cracking sound; after another 0.3 s the placed egg for the new count appears.
                yield return new WaitForSeconds(0.3f);
                GameManager.Instance.eggs_count++;
                SharedClass.play_sound("cracking_sound");
                GameObject.Find("egg_bowl").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("egg_broken").GetComponent<SpriteRenderer>().enabled = true;
                yield return new WaitForSeconds(0.3f);
                GameObject.Find("egg_broken").GetComponent<SpriteRenderer>().enabled = false;
                // This is a separate if rather than part of the chain below, so count 1 is handled
                // here and the chain takes 2 or 3. A count above 3 shows no new egg.
                if (GameManager.Instance.eggs_count == 1)
                {
                    GameObject.Find("egg_placed").GetComponent<SpriteRenderer>().enabled = true;
                }
                if (GameManager.Instance.eggs_count == 2)
                {
                    GameObject.Find("egg_placed2").GetComponent<SpriteRenderer>().enabled = true;
                }
                else if (GameManager.Instance.eggs_count == 3)
                {
                    GameObject.Find("egg_placed3").GetComponent<SpriteRenderer>().enabled = true;
                    yield return new WaitForSeconds(0.2f);
                    // On the third egg the Eggs group slides to local x 10 and next slides to
                    // local x 388 in 0.6 s.
                    iTween.MoveTo(GameObject.Find("Eggs"), iTween.Hash("x", 10f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "speed", 5));
                    iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 388f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.6));

                }

                StartCoroutine("particleComplete");
            }

            //add fruits
            if (col.gameObject.transform.tag == "fruits")
            {
                // Fruits are matched by tag and counted in fruit_count. The first three drops
                // reveal and animate Fruit_1 to Fruit_3 in order, and the third also enables
                // onbutton. A later drop loses its collider and is counted, but it stays visible
                // and nothing new is shown.
                SharedClass.disable_Rnderer("indicator3");
                SharedClass.DestroyDrag(col.gameObject);
                StartCoroutine("particleComplete");
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                GameManager.Instance.fruit_count++;
                if (GameManager.Instance.fruit_count == 1)
                {
                    col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("Fruit_1").GetComponent<SpriteRenderer>().enabled = true;
                    GameObject.Find("Fruit_1").GetComponent<Animator>().enabled = true;
                }
                else if (GameManager.Instance.fruit_count == 2)
                {
                    col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("Fruit_2").GetComponent<SpriteRenderer>().enabled = true;
                    GameObject.Find("Fruit_2").GetComponent<Animator>().enabled = true;
                }
                else if (GameManager.Instance.fruit_count == 3)
                {
                    col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("Fruit_3").GetComponent<SpriteRenderer>().enabled = true;
                    GameObject.Find("Fruit_3").GetComponent<Animator>().enabled = true;
                    SharedClass.enable_boxcollider("onbutton");
                    SharedClass.enable_animator("onbutton");
                    SharedClass.disable_Rnderer("indicator1");
                }
            }
        }

        // Pouring: runs when this object is juice-bowl and bowl enters. The juice colour is read
        // from Scene3_1.instance.colrs_fruits at index selected_fruit, so that array needs an
        // entry for every fruit index in use.
        if (this.gameObject.transform.name == "juice-bowl")
        {
            Debug.Log("in 1");
            if (col.gameObject.transform.name == "bowl")
            {
                Invoke("particlePlay", 0.5f);
                SharedClass.play_particle("mixing_particle");
                SharedClass.DestroyDrag(this.gameObject);
                yield return new WaitForSeconds(0.1f);
                // Switching off this object's own collider means further contacts with it start no
                // new pour.
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.1f);
                // The bowl rotates to z 50 over 0.5 s while being moved to local (0.29, 0.28) in
                // 0.1 s.
                iTween.RotateTo(GameObject.Find("juice-bowl"), iTween.Hash("z", 50, "easetype", iTween.EaseType.linear, "time", 0.5f));
                iTween.MoveTo(GameObject.Find("juice-bowl"), iTween.Hash("x", 0.29f, "y", 0.28f, "easetype", iTween.EaseType.linear, "time", 0.1f, "islocal", true));
                // Set before the particle is played so the emitted particles already carry the
                // fruit colour.
                GameObject.Find("juice_particle").GetComponent<ParticleSystem>().startColor = Scene3_1.instance.colrs_fruits[GameManager.Instance.selected_fruit];
                yield return new WaitForSeconds(0.1f);
                SharedClass.play_particle("juice_particle");
                SharedClass.play_sound("dragging");
                // The two liquids cross over by scale in the same 2 s: bowl_liquid_1 shrinks to 0
                // while bowl_liquid_2 grows to 1. The 2.5 s wait lets both finish before the
                // particle stops.
                iTween.ScaleTo(GameObject.Find("bowl_liquid_1"), iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.linear, "time", 2f));
                iTween.ScaleTo(GameObject.Find("bowl_liquid_2"), iTween.Hash("x", 1, "y", 1, "easetype", iTween.EaseType.linear, "time", 2f));
                yield return new WaitForSeconds(2.5f);
                SharedClass.stop_particle("juice_particle");
                SharedClass.stop_sound("dragging");
                StartCoroutine("particleComplete");
                // Moves the emptied bowl to world x 12 (no islocal) and enables button11.
                iTween.MoveTo(GameObject.Find("juice-bowl"), iTween.Hash("x", 12.0f, "easetype", iTween.EaseType.linear, "time", 2f));
                SharedClass.enable_boxcollider("button11");
                SharedClass.enable_animator("button11");
            }
        }

        //mixing
        if (this.gameObject.transform.name == "mixtureMachine")
        {
            // Mixing: the particles, the right and left animators and the collider shut-off always
            // run here. The layer fade starts only while mixing1 is 0, and the choc1 branch below
            // sets mixing1 to 2.
            if (col.gameObject.transform.name == "bowl")
            {

                StartCoroutine("particleComplete");
                SharedClass.play_particle("mixing_particle");
                SharedClass.DestroyDrag(this.gameObject);
                yield return new WaitForSeconds(0.1f);
                SharedClass.enable_animator("right");
                SharedClass.enable_animator("left");
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                Debug.Log("count_layers  " + count_layers);
                if (GameManager.Instance.mixing1 == 0)
                {
                    iTween.ShakeRotation(GameObject.Find("mixing_items"), iTween.Hash("z", 2, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "speed", 100));
                    // Starts the fade chain at the first of this fruit's three layers. For
                    // example, fruit 1 gives count_layers 3, so layers 3, 4 and 5 fade in and out
                    // in turn before final_layer.
                    StartCoroutine(alpha_full2(mixing_layers[count_layers]));
                }
            }
        }
        if (this.gameObject.transform.name == "choc1")
        {
            if (col.gameObject.transform.name == "bowl")
            {
                // Chocolate: choc1 moves to local (3.31, 0.56) and mixing1 becomes 2. After 0.2 s,
                // mixtureMachine's collider and drag are switched back on along with the mixer
                // animator.
                SharedClass.play_sound("children voice hey (1)");
                StartCoroutine("particleComplete");
                SharedClass.DestroyDrag(this.gameObject);
                iTween.MoveTo(GameObject.Find("choc1"), iTween.Hash("x", 3.31, "y", .56, "easetype", iTween.EaseType.linear, "speed", 1, "islocal", true));
                GameManager.Instance.mixing1 = 2;
                yield return new WaitForSeconds(0.2f);
                GameObject.Find("mixtureMachine").GetComponent<BoxCollider>().enabled = true;
                SharedClass.AddDrag("mixtureMachine");
                SharedClass.enable_animator("mixer");
            }
        }

        //baking
        if (this.gameObject.transform.name == "collider_baking")
        {
            // First tray into collider_baking: baked1 is set, and the local target depends on
            // ovenCount (y -1.58 for 0, -1.17 for 1). Any other count leaves the tray where it is,
            // and baking1 is not called.
            if (col.gameObject.transform.name == "back1")
            {
                SharedClass.play_sound("children voice hey (1)");
                StartCoroutine("particleComplete");
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.2f);
                SharedClass.disable_Rnderer("indicator1");
                SharedClass.play_particle("Hit2");
                GameManager.Instance.baked1 = true;
                if (GameManager.Instance.ovenCount == 0)
                {
                    // iTween calls the OnComplete method on OnCompleteTarget by its name string,
                    // so baking1 must keep this exact name on this object.
                    iTween.MoveTo(GameObject.Find("back1"), iTween.Hash("x", 2.01, "y", -1.58, "easetype", iTween.EaseType.linear, "speed", 4, "islocal", true, "OnComplete", "baking1", "OnCompleteTarget", this.gameObject));
                }
                else if (GameManager.Instance.ovenCount == 1)
                {
                    iTween.MoveTo(GameObject.Find("back1"), iTween.Hash("x", 2.01, "y", -1.17, "easetype", iTween.EaseType.linear, "speed", 4, "islocal", true, "OnComplete", "baking1", "OnCompleteTarget", this.gameObject));
                }

            }

            else if (col.gameObject.transform.name == "back2")
            {
                // Second tray: baked2 is set and indicator1 and indicator5 are hidden. The tray
                // moves at speed 1, slower than back1's speed 4, and also ends in baking1.
                SharedClass.play_sound("children voice hey (1)");
                StartCoroutine("particleComplete");
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.2f);
                GameManager.Instance.baked2 = true;
                SharedClass.disable_Rnderer("indicator1");
                SharedClass.disable_Rnderer("indicator5");
                SharedClass.play_particle("Hit2");
                iTween.MoveTo(GameObject.Find("back2"), iTween.Hash("x", 1.88, "y", -1.68, "easetype", iTween.EaseType.linear, "speed", 1, "islocal", true, "OnComplete", "baking1", "OnCompleteTarget", this.gameObject));
            }
        }
        if (this.gameObject.transform.name == "collider_baking2")
        {
            if (col.gameObject.transform.name == "back1")
            {
                // Taking back1 out switches this collider off and collider_baking back on, so the
                // tray can go between the two areas.
                SharedClass.enable_boxcollider("collider_baking");
                SharedClass.disable_boxcollider("collider_baking2");
                SharedClass.play_sound("children voice hey (1)");
                StartCoroutine("particleComplete");
                // back1's own collider is switched off before it moves back, and nothing in this
                // component turns it on again.
                GameObject.Find("back1").GetComponent<BoxCollider>().enabled = false;
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.2f);
                SharedClass.play_particle("Hit2");
                SharedClass.disable_Rnderer("indicator3");
                // ovenCount picks the follow-up: 0 leads to baking11, which makes back2 available,
                // and 1 leads to GoingNextAterFinalBaked.
                if (GameManager.Instance.ovenCount == 0)
                {
                    iTween.MoveTo(GameObject.Find("back1"), iTween.Hash("x", -3.32, "y", -2.12, "easetype", iTween.EaseType.linear, "speed", 4, "islocal", true, "OnComplete", "baking11", "OnCompleteTarget", this.gameObject));
                }
                else if (GameManager.Instance.ovenCount == 1)
                {
                    iTween.MoveTo(GameObject.Find("back1"), iTween.Hash("x", -3.32, "y", -2.12, "easetype", iTween.EaseType.linear, "speed", 4, "islocal", true, "OnComplete", "GoingNextAterFinalBaked", "OnCompleteTarget", this.gameObject));
                }
            }

            else if (col.gameObject.transform.name == "back2")
            {
                // back2 only switches this collider off, leaves collider_baking as it was, and
                // ends in baking22.
                SharedClass.disable_boxcollider("collider_baking2");
                SharedClass.play_sound("children voice hey (1)");
                StartCoroutine("particleComplete");
                SharedClass.DestroyDrag(col.gameObject);
                yield return new WaitForSeconds(0.2f);
                SharedClass.play_particle("Hit2");
                iTween.MoveTo(GameObject.Find("back2"), iTween.Hash("x", -1.5, "y", -2.11, "easetype", iTween.EaseType.linear, "speed", 4, "islocal", true, "OnComplete", "baking22", "OnCompleteTarget", this.gameObject));
            }
        }
    }
    /// <summary>
    /// Polls the ingredient counter every frame. When exactly 7 items have entered
    /// collider_Ingredients, the counter is set to 50 so the check never matches again and
    /// nextItween(3.78f) runs only once. Every collider1 instance runs this Update, and the first
    /// one to see 7 resets the counter.
    /// </summary>
    void Update()
    {
        if (GameManager.Instance.thingsCount == 7)
        {
            GameManager.Instance.thingsCount = 50;
            SharedClass.nextItween(3.78f);
        }
    }
    /// <summary>
    /// Invoke target: starts the CompleteParticle system and the AudioSource on particle together,
    /// with no follow-up effect.
    /// </summary>
    void particlePlay()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Started by name through StartCoroutine(string). It plays the same effect as particlePlay,
    /// then after 2 s the fairy-dust particle and the particle2 audio. The final 3 s wait ends the
    /// coroutine with nothing further.
    /// </summary>
    IEnumerator particleComplete()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        SharedClass.play_particle("Spiral_02.1.2 Fairydust2");
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3f);
    }


    //baking
    public void baking1()
    {
        // iTween callback once a tray reaches its oven spot: switches on door_open's collider and
        // shows indicator4.
        GameObject.Find("door_open").GetComponent<BoxCollider>().enabled = true;
        SharedClass.enable_Rnderer("indicator4");
    }
    public void baking11()
    {
        // iTween callback after back1 returns while ovenCount is 0: back2's collider is switched
        // on and indicator5 marks it.
        SharedClass.enable_boxcollider("back2");
        SharedClass.enable_Rnderer("indicator5");
    }
    public void baking22()
    {
        // iTween callback after back2 returns: hides indicator5 and plays the completion effects.
        // Next_pots slides to x -3.37 only when ovenCount is 0.
        SharedClass.disable_Rnderer("indicator5");
        StartCoroutine("particleComplete");
        if (GameManager.Instance.ovenCount == 0)
        {
            iTween.MoveTo(GameObject.Find("Next_pots"), iTween.Hash("x", -3.37, "easetype", iTween.EaseType.easeInOutBounce));
        }
    }
    public void GoingNextAterFinalBaked()
    {
        // Reached only when back1 returns with ovenCount 1. It plays the completion effects and
        // brings next in to x 2.51.
        StartCoroutine("particleComplete");
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.51, "easetype", iTween.EaseType.easeInOutBounce));
    }
    /// <summary>
    /// Raises alpha by 0.1 per second by starting a fresh copy of itself after each wait, and
    /// resets RGB to white on every step. When alpha is exactly 1, neither branch runs and the
    /// sequence ends.
    /// </summary>
    IEnumerator alpha_full(GameObject myObejct1)
    {
        if (myObejct1.GetComponent<SpriteRenderer>().color.a > 1)
        {
            StopCoroutine(alpha_full(myObejct1));
        }
        else if (myObejct1.GetComponent<SpriteRenderer>().color.a < 1)
        {

            myObejct1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, myObejct1.GetComponent<SpriteRenderer>().color.a + 0.1f);
            yield return new WaitForSeconds(1f);
            StartCoroutine(alpha_full(myObejct1));
        }
    }
    /// <summary>
    /// Fades out by 0.1 per second and keeps the Animator on while fading. Once alpha is 0 or
    /// below, both the renderer and the Animator are switched off. From alpha 1 this takes about
    /// ten one-second steps.
    /// </summary>
    IEnumerator alpha_zero(GameObject myObejct)
    {
        if (myObejct.GetComponent<SpriteRenderer>().color.a <= 0)
        {
            StopCoroutine(alpha_zero(myObejct));
            myObejct.GetComponent<SpriteRenderer>().enabled = false;
            myObejct.GetComponent<Animator>().enabled = false;

        }
        else if (myObejct.GetComponent<SpriteRenderer>().color.a > 0)
        {
            myObejct.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, myObejct.GetComponent<SpriteRenderer>().color.a - 0.1f);
            yield return new WaitForSeconds(1f);
            myObejct.GetComponent<Animator>().enabled = true;
            StartCoroutine(alpha_zero(myObejct));
        }
    }

    /// <summary>
    /// First link of the fade chain: turns the layer's Animator on and adds 0.1 alpha per second.
    /// Starting from alpha 0, that is roughly ten one-second steps before it moves on.
    /// </summary>
    IEnumerator alpha_full2(GameObject myObejct1)
    {
        if (myObejct1.GetComponent<SpriteRenderer>().color.a >= 1)
        {

            // Once alpha is at least 1, the current layer fades out while the next index fades in.
            // Both are chosen from count_layers rather than from the argument, so the chain
            // expects alpha_full2 to be given mixing_layers[count_layers].
            StartCoroutine(alpha_zero(mixing_layers[count_layers]));
            StartCoroutine(alpha_full3(mixing_layers[count_layers+1]));
            // The mixing_items animator is switched on at the first hand-over, after the
            // ShakeRotation started in the mixing branch.
            SharedClass.enable_animator("mixing_items");
        }
        else if (myObejct1.GetComponent<SpriteRenderer>().color.a < 1)
        {
            myObejct1.GetComponent<Animator>().enabled = true;
            myObejct1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, myObejct1.GetComponent<SpriteRenderer>().color.a + 0.1f);
            yield return new WaitForSeconds(1f);
            StartCoroutine(alpha_full2(myObejct1));
        }
    }

    /// <summary>
    /// Second link: the same climb to alpha 1, then mixing_layers[count_layers + 1] fades out and
    /// mixing_layers[count_layers + 2] goes to alpha_full4.
    /// </summary>
    IEnumerator alpha_full3(GameObject myObejct1)
    {
        if (myObejct1.GetComponent<SpriteRenderer>().color.a >= 1)
        {
            StopCoroutine(alpha_full2(myObejct1));
            StartCoroutine(alpha_zero(mixing_layers[count_layers + 1]));
            StartCoroutine(alpha_full4(mixing_layers[count_layers + 2]));
        }
        else if (myObejct1.GetComponent<SpriteRenderer>().color.a < 1)
        {
            myObejct1.GetComponent<Animator>().enabled = true;
            myObejct1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, myObejct1.GetComponent<SpriteRenderer>().color.a + 0.1f);
            yield return new WaitForSeconds(1f);
            StartCoroutine(alpha_full3(myObejct1));
        }
    }
    /// <summary>
    /// Third link: moves on only when alpha is strictly above 1. It then fades out
    /// mixing_layers[count_layers + 2] and starts alpha_full5 on final_layer.
    /// </summary>
    IEnumerator alpha_full4(GameObject myObejct1)
    {
        if (myObejct1.GetComponent<SpriteRenderer>().color.a > 1)
        {
            StopCoroutine(alpha_full4(myObejct1));
            StartCoroutine(alpha_zero(mixing_layers[count_layers + 2]));
            StartCoroutine(alpha_full5(final_layer));
        }
        else if (myObejct1.GetComponent<SpriteRenderer>().color.a < 1)
        {
            myObejct1.GetComponent<Animator>().enabled = true;
            myObejct1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, myObejct1.GetComponent<SpriteRenderer>().color.a + 0.1f);
            yield return new WaitForSeconds(1f);
            StartCoroutine(alpha_full4(myObejct1));
        }
    }
    /// <summary>
    /// Last link: fades in final_layer. When alpha is above 1, it switches that layer's Animator
    /// off and invokes mixingComplete after 0.1 s.
    /// </summary>
    IEnumerator alpha_full5(GameObject myObejct1)
    {
        if (myObejct1.GetComponent<SpriteRenderer>().color.a > 1)
        {
            StopCoroutine(alpha_full5(myObejct1));
            Invoke("mixingComplete", 0.1f);
            myObejct1.GetComponent<Animator>().enabled = false;
        }
        else if (myObejct1.GetComponent<SpriteRenderer>().color.a < 1)
        {
            myObejct1.GetComponent<Animator>().enabled = true;
            myObejct1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, myObejct1.GetComponent<SpriteRenderer>().color.a + 0.1f);
            yield return new WaitForSeconds(1f);
            StartCoroutine(alpha_full5(myObejct1));
        }
    }
    /// <summary>
    /// Called by name from alpha_full5's Invoke: stops the mixer, right and left animators, the
    /// mixing particle and the machine sound. It lifts mixtureMachine to local y 1, brings next in
    /// to x 2.51, and plays the completion effects.
    /// </summary>
    public void mixingComplete()
    {
        SharedClass.disable_animator("mixer");
        SharedClass.stop_particle("mixing_particle");
        SharedClass.disable_animator("right");
        SharedClass.disable_animator("left");
        SharedClass.stop_sound("Mixture machine_sound");
        iTween.MoveTo(GameObject.Find("mixtureMachine"), iTween.Hash("y", 1f, "easetype", iTween.EaseType.linear, "speed", 10, "islocal", true));
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.51, "easetype", iTween.EaseType.easeInOutBounce));
        StartCoroutine("particleComplete");
    }
}
