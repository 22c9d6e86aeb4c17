/*
 * Drives the ingredient scripts Scene2, scene3 and collider1 through gathering and mixing. The
 * test builds named objects, drags items onto a bowl collider and steps simulated time. Each step
 * unlocks the next one by turning on a button's BoxCollider. The test checks the shared Game
 * counters, layer scales, parenting and which objects are shown. The last test checks the hint
 * shown while holding an item: the item's tag picks which indicator appears.
 */
using UnityEngine;
using Xunit;

public class IngredientsTests : World
{
    /// <summary>
    /// Places the bowl collider and serves as the drop point for every DragTo, so each drop lands
    /// on it.
    /// </summary>
    static readonly Vector3 Bowl = new Vector3(-20, -20, 0);

    /// <summary>An object the scripts only show, hide, sound or move.</summary>
    GameObject Prop(string name) => Make(name, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(ParticleSystem));

    /// <summary>A draggable item, locked (collider off) until a step unlocks it.</summary>
    GameObject Item(string name, bool locked = false)
    {
        var item = Make(name, typeof(SpriteRenderer), typeof(Animator), typeof(Drag));
        item.GetComponent<BoxCollider>().enabled = !locked;
        return item;
    }

    [Fact]
    public void Gathering_the_seven_items_swaps_each_counts_them_and_slides_next_in_once()
    {
        Common("indicator1", "next");
        var scene = Make("scene").AddComponent<Scene2>();
        Make("collider_Ingredients", Bowl, typeof(BoxCollider), typeof(collider1));
        // Each item i has a hidden partner named "i (1)" that the drop should show in its place.
        for (int i = 1; i <= 7; i++)
        {
            Item(i.ToString());
            Prop(i + " (1)").GetComponent<SpriteRenderer>().enabled = false;
        }
        // thingsCount starts at 4 to show that Scene2 clears it on the first frame.
        Game.thingsCount = 4;
        Host.Frame();
        Assert.Equal(0, Game.thingsCount);
        // Dropping item 1 twice counts it only once: thingsCount is 1 after both drops.
        for (int i = 0; i < 2; i++)
        {
            DragTo(GameObject.Find("1"), Bowl);
            Host.Run(0.1f);
        }
        Assert.Equal(1, Game.thingsCount);

        for (int i = 1; i <= 7; i++)
        {
            DragTo(GameObject.Find(i.ToString()), Bowl);
            Host.Run(0.1f);
            Assert.False(Shown(i.ToString()));
            Assert.True(Shown(i + " (1)"));
        }
        // After all seven drops thingsCount holds 50, and next slides to x 3.78 within a second.
        Assert.Equal(50, Game.thingsCount);
        Host.Run(1f);
        Near(3.78f, At("next").x);
        // Moving next away and waiting shows that the slide does not run a second time.
        GameObject.Find("next").transform.position = Vector3.zero;
        Host.Run(1f);
        Near(0f, At("next").x);

        // next() sends build index 3 to the loading screen, which opens on the next frame.
        scene.next();
        Assert.Equal(3, LoadingScene.SceneNumber);
        Host.Frame();
        Assert.Equal("LoadingScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Adding_each_ingredient_to_the_bowl_unlocks_the_next_until_the_eggs_bring_next()
    {
        Common("indicator1", "indicator2", "indicator3", "grid_buttons", "grid_buttons2", "main 1", "bowl", "next",
            "milkBottle", "milk_particle", "milk-splash", "flour_bag1", "flour_particle", "butter", "butter_plate",
            "sugar_pot1", "sugar_particle", "salt_pot1", "salt_particle", "bakingPowder", "ginger_bag1", "ginger_particle",
            "vanillaBottle", "vanilla_particle", "Eggs", "egg_bowl", "egg_broken", "egg_placed", "egg_placed2", "egg_placed3",
            "Fruit_1", "Fruit_2", "Fruit_3", "Fruit_11", "Fruit_22", "put flour (1)", "add yogurt (1)", "add egg in bowl (1)",
            "cracking_sound");
        // The layers start at scale zero so the test can see each pour grow its layer, as when
        // milk_layer reaches scale 1.
        foreach (var layer in new[] { "milk_layer", "flour_layer", "sugar_layer", "salt_layer", "spoon_soda", "soda1", "soda2", "ginger_layer", "vanila" })
        {
            Prop(layer).transform.localScale = Vector3.zero;
        }
        var fruits = new[] { new Sprite(), new Sprite() };
        var buttons = new[] { "milk_button", "flour_button", "butter_button", "sugar_button", "salt_button", "baking_button",
            "ginger_button", "vanilla_button", "eggs_button", "cap", "cap_vanilla" };
        // Each button gets a scene3 that shares one fruit array; only milk_button and the two caps
        // start tappable.
        foreach (var button in buttons)
        {
            var script = Make(button, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider)).AddComponent<scene3>();
            script.array_fruits = fruits;
            GameObject.Find(button).GetComponent<BoxCollider>().enabled = button == "milk_button" || button.StartsWith("cap");
        }
        var scene = Make("scene").AddComponent<scene3>();
        scene.array_fruits = fruits;
        var bowl = Make("collider_Add_Ingredients", Bowl, typeof(BoxCollider), typeof(collider1)).GetComponent<collider1>();
        bowl.flour = Make("flour");
        bowl.flour.SetActive(false);
        // Milk1, butter2 and vanilla1 start locked; the cap tap, butter1's drop and the
        // cap_vanilla tap unlock them.
        Item("Milk1", locked: true);
        Item("flour_bag");
        Item("butter1");
        Item("butter2", locked: true);
        Item("sugar_pot");
        Item("salt_pot");
        Item("banking_spoon");
        Item("ginger_bag");
        Item("vanilla1", locked: true);
        for (int i = 1; i <= 3; i++) Item("egg" + i).tag = "eggs";
        // selected_fruit 1 picks index 1 of array_fruits, the second sprite, for Fruit_22.
        // eggs_count and baking_count start nonzero to show that they reset.
        Game.selected_fruit = 1;
        Game.eggs_count = 2;
        Game.baking_count = 1;
        Host.Frame();
        Assert.Equal((0, 0), (Game.eggs_count, Game.baking_count));
        Assert.Same(fruits[1], Get<SpriteRenderer>("Fruit_22").sprite);
        Host.Run(1f);
        Near(-0.24f, At("grid_buttons").x);

        Tap(GameObject.Find("milk_button"));
        Assert.False(Get<BoxCollider>("milk_button").enabled);
        Host.Run(1f);
        Near(3.82f, At("Milk1").x);
        // Opening the cap and then waiting 1.6 s unlocks the bottle for dragging.
        Tap(GameObject.Find("cap"));
        Host.Run(1.6f);
        Assert.True(Get<BoxCollider>("Milk1").enabled);
        DragTo(GameObject.Find("Milk1"), Bowl);
        Host.Run(9f);
        Near(1f, GameObject.Find("milk_layer").transform.localScale.x);
        Near(new Vector3(6.63f, -1.7f, 0), GameObject.Find("milkBottle").transform.localPosition);
        Assert.True(Get<BoxCollider>("flour_button").enabled);

        Tap(GameObject.Find("flour_button"));
        DragTo(GameObject.Find("flour_bag"), Bowl);
        Host.Run(8f);
        Assert.True(bowl.flour.activeSelf);
        Assert.True(Get<BoxCollider>("butter_button").enabled);

        // Butter goes in as two pieces: butter1 is moved under bowl and unlocks butter2, and
        // butter2's drop unlocks sugar.
        Tap(GameObject.Find("butter_button"));
        DragTo(GameObject.Find("butter1"), Bowl);
        Host.Run(1f);
        Assert.Same(GameObject.Find("bowl").transform, GameObject.Find("butter1").transform.parent);
        Assert.True(Get<BoxCollider>("butter2").enabled);
        DragTo(GameObject.Find("butter2"), Bowl);
        Host.Run(3f);
        Assert.True(Get<BoxCollider>("sugar_button").enabled);

        Tap(GameObject.Find("sugar_button"));
        DragTo(GameObject.Find("sugar_pot"), Bowl);
        Host.Run(6f);
        Near(-3.69f, At("grid_buttons").x);
        Assert.True(Get<BoxCollider>("salt_button").enabled);

        Tap(GameObject.Find("salt_button"));
        DragTo(GameObject.Find("salt_pot"), Bowl);
        Host.Run(5f);
        Assert.True(Get<BoxCollider>("baking_button").enabled);

        // Baking powder takes two spoonfuls. After the first, baking_count is 1, the spoon is
        // unlocked again and ginger is still locked; the second grows soda2 to 0.7 and unlocks
        // ginger.
        Tap(GameObject.Find("baking_button"));
        DragTo(GameObject.Find("banking_spoon"), Bowl);
        Host.Run(4f);
        Assert.Equal(1, Game.baking_count);
        Assert.True(Get<BoxCollider>("banking_spoon").enabled);
        Assert.False(Get<BoxCollider>("ginger_button").enabled);
        DragTo(GameObject.Find("banking_spoon"), Bowl);
        Host.Run(4f);
        Near(0.7f, GameObject.Find("soda2").transform.localScale.x);
        Assert.True(Get<BoxCollider>("ginger_button").enabled);

        Tap(GameObject.Find("ginger_button"));
        DragTo(GameObject.Find("ginger_bag"), Bowl);
        Host.Run(8f);
        Assert.True(Shown("ginger_bag1"));
        Assert.True(Get<BoxCollider>("vanilla_button").enabled);

        // Unlike the milk bottle, vanilla1 unlocks right at the cap_vanilla tap, before any wait.
        Tap(GameObject.Find("vanilla_button"));
        Tap(GameObject.Find("cap_vanilla"));
        Assert.True(Get<BoxCollider>("vanilla1").enabled);
        Host.Run(1.6f);
        DragTo(GameObject.Find("vanilla1"), Bowl);
        Host.Run(9f);
        Assert.True(Get<BoxCollider>("eggs_button").enabled);

        Tap(GameObject.Find("eggs_button"));
        // Each egg raises eggs_count by one; the placed objects are named egg_placed, egg_placed2
        // and egg_placed3.
        for (int i = 1; i <= 3; i++)
        {
            DragTo(GameObject.Find("egg" + i), Bowl);
            Host.Run(1f);
            Assert.Equal(i, Game.eggs_count);
            Assert.True(Shown(i == 1 ? "egg_placed" : "egg_placed" + i));
        }
        Host.Run(1f);
        Near(388f, GameObject.Find("next").transform.localPosition.x);
        Near(10f, GameObject.Find("Eggs").transform.localPosition.x);

        // scene3.next is expected to set both SceneCount and SceneNumber to 3.
        scene.next();
        Assert.Equal((3, 3), (Game.SceneCount, LoadingScene.SceneNumber));
    }

    [Fact]
    public void A_held_item_shows_the_hint_of_its_tag_and_release_hides_it()
    {
        Common("indicator1", "indicator2", "indicator3");
        // The hints start hidden, so the test can tell that a press showed them.
        foreach (var hint in new[] { "indicator1", "indicator2", "indicator3" }) Get<SpriteRenderer>(hint).enabled = false;
        // Tag things maps to indicator1 and things2 to indicator2; only the second press is
        // checked for the click5 sound.
        var first = Item("sugar");
        first.tag = "things";
        var second = Item("salt");
        second.tag = "things2";

        Host.Press(first);
        Host.Frame();
        Assert.True(Shown("indicator1"));
        Host.Release();
        Host.Frame();
        Assert.False(Shown("indicator1"));

        Host.Press(second);
        Host.Frame();
        Assert.True(Shown("indicator2"));
        Assert.True(Playing("click5"));
        Host.Release();
        Host.Frame();
        Assert.False(Shown("indicator2"));
    }
}
