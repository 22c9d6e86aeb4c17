/*
 * Drives two stage scripts, Scene3_1 and scene4, through a whole round each. Each test builds only
 * the named objects those scripts look up, runs frames, and asserts on what changed. Both tests
 * share the two-entry sprite and colour arrays below and set Game.selected_fruit to 1, and every
 * check expects the element at index 1, so the scripts pick from these arrays by the selected
 * fruit. The first test places three fruits, grinds them and fills the bowl. The second pours the
 * juice, runs the mixing fade chain and takes the chocolate. Each ends by checking the scene
 * number that next hands to LoadingScene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JuiceTests : World
{
    /// <summary>
    /// Drop point for every drag in this class. Its negative coordinates keep it clear of the
    /// objects Make stacks upward from y 10 in steps of 3.
    /// </summary>
    static readonly Vector3 Bowl = new Vector3(-20, -20, 0);
    /// <summary>
    /// With two entries per array, a result equal to index 1 cannot come from reading the default
    /// first element.
    /// </summary>
    readonly Sprite[] fruits = { new Sprite(), new Sprite() }, fillings = { new Sprite(), new Sprite() }, layers = { new Sprite(), new Sprite() };
    readonly Color[] colours = { new Color(1, 0, 0), new Color(0, 1, 0) };

    /// <summary>
    /// Adds a Scene3_1 to the given object and fills its four public arrays in one tuple
    /// assignment. The first test calls it twice: once on the power button and once on a separate
    /// machine object, whose next it calls at the end.
    /// </summary>
    Scene3_1 Machine(GameObject on)
    {
        var machine = on.AddComponent<Scene3_1>();
        (machine.array_fruits, machine.layer_filling, machine.bowl_layers, machine.colrs_fruits) = (fruits, fillings, layers, colours);
        return machine;
    }

    [Fact]
    public void The_juice_machine_takes_three_fruits_grinds_them_and_fills_the_bowl()
    {
        // Common gives each of these names a renderer, audio source, particle system, animator and
        // collider, so any of them can be checked with Shown, Playing or Get.
        Common("indicator1", "indicator3", "Griding", "Mixture machine_sound", "juice_particle", "juice_particle (1)",
            "machine_juice", "next", "Fruit_11", "Fruit_22", "Fruit_33");
        for (int i = 1; i <= 3; i++)
        {
            // Each drop animation starts hidden and carries AnimationCompleted. The loop below
            // sends Fruits_completed to it directly rather than waiting for the animation to
            // finish.
            Make("Fruit_" + i, typeof(SpriteRenderer), typeof(Animator), typeof(AnimationCompleted)).GetComponent<SpriteRenderer>().enabled = false;
            Make("Fruit_placed" + i, typeof(SpriteRenderer), typeof(Animator)).GetComponent<SpriteRenderer>().enabled = false;
            Make("fruit" + i, typeof(SpriteRenderer), typeof(Drag)).tag = "fruits";
        }
        Make("bowl_liquid", typeof(Image)).GetComponent<Image>().fillAmount = 0f;
        // The power button's collider starts off, and the loop checks it stays off until all three
        // fruits have landed.
        var onbutton = Make("onbutton", typeof(Animator), typeof(BoxCollider));
        onbutton.GetComponent<BoxCollider>().enabled = false;
        Machine(onbutton);
        var machine = Machine(Make("machine"));
        Make("collider_Add_Ingredients", Bowl, typeof(BoxCollider), typeof(collider1));
        // SceneCount and selected_fruit are set before the first frame, because the assertions
        // right after that frame already expect the index-1 sprites, layers and particle colours.
        Game.SceneCount = 3;
        Game.selected_fruit = 1;
        Host.Frame();

        Assert.Same(fruits[1], Get<SpriteRenderer>("Fruit_placed3").sprite);
        Assert.Same(fruits[1], Get<SpriteRenderer>("Fruit_33").sprite);
        Assert.Same(fillings[1], Get<SpriteRenderer>("machine_juice").sprite);
        Assert.Same(layers[1], Get<Image>("bowl_liquid").sprite);
        Assert.Equal(colours[1], Get<ParticleSystem>("juice_particle").startColor);
        Assert.Equal(colours[1], Get<ParticleSystem>("juice_particle (1)").startColor);

        // For each fruit: while the button is still disarmed, drop the fruit on the bowl. Its drop
        // animation is shown 0.2 s later, and finishing it by message hides it and shows the
        // matching placed sprite.
        for (int i = 1; i <= 3; i++)
        {
            Assert.False(Get<BoxCollider>("onbutton").enabled);
            DragTo(GameObject.Find("fruit" + i), Bowl);
            Host.Run(0.2f);
            Assert.True(Shown("Fruit_" + i));
            GameObject.Find("Fruit_" + i).SendMessage("Fruits_completed");
            Assert.False(Shown("Fruit_" + i));
            Assert.True(Shown("Fruit_placed" + i));
        }
        Assert.True(Get<BoxCollider>("onbutton").enabled);

        // Tapping starts the grinder animator. The bowl fill stays at exactly 0 through the first
        // 5 s, is part full at 5.5 s, and is full by 17.5 s. By then sound, both particle systems
        // and the grinder have stopped and the next button sits near x 388.
        Tap(onbutton);
        Assert.True(Get<Animator>("Griding").enabled);
        Host.Run(5f);
        Assert.Equal(0f, Get<Image>("bowl_liquid").fillAmount);
        Host.Run(0.5f);
        Assert.InRange(Get<Image>("bowl_liquid").fillAmount, 0.01f, 0.99f);
        Assert.True(Playing("juice_particle (1)"));
        Host.Run(12f);
        Assert.Equal(1f, Get<Image>("bowl_liquid").fillAmount);
        Assert.False(Playing("Mixture machine_sound") || Playing("juice_particle") || Playing("juice_particle (1)"));
        Assert.False(Get<Animator>("Griding").enabled);
        Near(388f, GameObject.Find("next").transform.localPosition.x);

        // next advances both the game's scene count and the loader's scene number from 3 to 4.
        machine.next();
        Assert.Equal((4, 4), (Game.SceneCount, LoadingScene.SceneNumber));
    }

    [Fact]
    public void The_mixer_pours_the_juice_runs_the_fade_chain_and_takes_the_chocolate()
    {
        Common("indicator3", "mixer", "right", "left", "mixing_items", "mixing_particle", "juice_particle", "Mixture machine_sound",
            "children voice hey (1)", "machine_front", "bowl_liquid_1", "bowl_liquid_2", "next");
        Make("bowl", Bowl, typeof(BoxCollider));
        // Starts at SceneCount 4 with mixing1 at 5. The first frame resets mixing1 to 0 and puts
        // the index-1 layer sprite on bowl_liquid_2, and 2 s later the juice bowl has slid to
        // about x 2.74.
        Game.SceneCount = 4;
        Game.selected_fruit = 1;
        Machine(Make("machine"));
        var button = Make("button11", typeof(Animator), typeof(BoxCollider));
        button.GetComponent<BoxCollider>().enabled = false;
        button.AddComponent<scene4>();
        // Both button11 and this separate object carry a scene4. Only this second copy's next is
        // called at the end.
        var scene = Make("scene").AddComponent<scene4>();
        var layers = new GameObject[6];
        for (int i = 0; i < 6; i++) layers[i] = Make("layer" + i, typeof(SpriteRenderer), typeof(Animator));
        var final = Make("final_layer", typeof(SpriteRenderer), typeof(Animator));
        // Layers 3 to 5 and the final layer start fully transparent. Within a second of the mixer
        // drop, layer 3 is part faded in. By 28.5 s layer 3's renderer is off and layer 5 is above
        // 0.85 alpha while the final layer is still at 0. Thirteen seconds later the final layer's
        // alpha is above 1.
        foreach (var layer in new[] { layers[3], layers[4], layers[5], final }) layer.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Make("juice-bowl", typeof(Drag), typeof(collider1));
        // Only the mixer is given the layer array and the final layer. It starts at y 1.41, and
        // the tap on button11 lowers it to about 0.41 before it is dragged onto the bowl.
        var mixer = Make("mixtureMachine", new Vector3(6, 1.41f, 0), typeof(Drag), typeof(collider1)).GetComponent<collider1>();
        (mixer.mixing_layers, mixer.final_layer) = (layers, final);
        Make("choc1", typeof(Drag), typeof(collider1));
        Game.mixing1 = 5;
        Host.Frame();
        Assert.Equal(0, Game.mixing1);
        Assert.Same(this.layers[1], Get<SpriteRenderer>("bowl_liquid_2").sprite);
        Host.Run(2f);
        Near(2.74f, GameObject.Find("juice-bowl").transform.localPosition.x);

        // Pouring tints juice_particle with colour 1, swaps the liquid scales (bowl_liquid_1 to 0,
        // bowl_liquid_2 to 1) and arms button11.
        DragTo(GameObject.Find("juice-bowl"), Bowl);
        Host.Run(3f);
        Assert.Equal(colours[1], Get<ParticleSystem>("juice_particle").startColor);
        Near(0f, GameObject.Find("bowl_liquid_1").transform.localScale.x);
        Near(1f, GameObject.Find("bowl_liquid_2").transform.localScale.x);
        Assert.True(Get<BoxCollider>("button11").enabled);

        Tap(button);
        Host.Run(1f);
        Near(0.41f, At("mixtureMachine").y);
        DragTo(GameObject.Find("mixtureMachine"), Bowl);
        Host.Run(1f);
        Assert.True(Get<Animator>("left").enabled);
        Assert.InRange(layers[3].GetComponent<SpriteRenderer>().color.a, 0.05f, 0.5f);
        Host.Run(27.5f);
        Assert.False(layers[3].GetComponent<SpriteRenderer>().enabled);
        Assert.True(layers[5].GetComponent<SpriteRenderer>().color.a > 0.85f);
        Assert.Equal(0f, final.GetComponent<SpriteRenderer>().color.a);
        Host.Run(13f);
        Assert.True(final.GetComponent<SpriteRenderer>().color.a > 1f);
        Assert.False(Get<Animator>("mixer").enabled || Get<Animator>("left").enabled || Get<Animator>("right").enabled);
        Assert.False(Playing("mixing_particle") || Playing("Mixture machine_sound"));
        Host.Run(1f);
        Near(2.51f, At("next").x);

        // Dropping the chocolate sets mixing1 to 2 and leaves the mixer draggable with its
        // collider on.
        DragTo(GameObject.Find("choc1"), Bowl);
        Host.Run(0.5f);
        Assert.Equal(2, Game.mixing1);
        Assert.True(Get<BoxCollider>("mixtureMachine").enabled);
        Assert.NotNull(Get<Drag>("mixtureMachine"));

        // next on the plain scene4 copy sets the loader's scene number to 5.
        scene.next();
        Assert.Equal(5, LoadingScene.SceneNumber);
    }
}
