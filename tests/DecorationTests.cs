/*
 * Drives the decorating scenes (scene6, scene7, scene8, scene10) and the cone, pipe and dot
 * scripts through the simulated host. Each test builds the scene's objects with the World helpers,
 * fills the scene component's fields, and advances time with Host.Frame or Host.Run. It then taps
 * buttons or drags objects and asserts positions, Game counters, enabled colliders and which grid
 * is active. A position checked with Near after a run is where a tween has left the object. A
 * scene change is checked by calling next, reading LoadingScene.SceneNumber, and then running one
 * more frame so the host applies the pending load.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Game counters and flags are static and shared by all tests, so a test that checks a reset first
/// sets the value to something else (creamCount 9, dotsCount 40, cone_out true).
/// </summary>
public class DecorationTests : World
{
    /// <summary>The "msk" prefab: a dot tagged "dots" whose mask is off until a cone reveals it.</summary>
    void DotPrefab(string path = "msk", string tag = "dots")
    {
        var dot = Make(path, typeof(SpriteMask), typeof(SpriteRenderer), typeof(BoxCollider));
        dot.tag = tag;
        dot.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 1f);
        dot.GetComponent<SpriteMask>().enabled = false;
        Host.AddPrefab(path, dot);
    }

    /// <summary>
    /// Every object tagged dots at the moment of the call, including the crumbs made in the last
    /// test.
    /// </summary>
    static GameObject[] Dots => GameObject.FindGameObjectsWithTag("dots");

    /// <summary>
    /// armed sets whether the BoxCollider starts enabled; the tests read an enabled collider as a
    /// button made available by the step before.
    /// </summary>
    GameObject Button(string name, bool armed = true)
    {
        var go = Make(name, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider));
        go.GetComponent<BoxCollider>().enabled = armed;
        return go;
    }

    [Fact]
    public void Colouring_runs_a_stage_per_cone_and_the_texture_oks_chain_to_next()
    {
        // Every name given to Common can be found afterwards. Cake_Delicious is then moved to x 5
        // so the 0.6 s run below can show it brought to x 0.
        Common("Cake_Delicious", "grid_buttons", "middle", "pillars", "base_colored", "base_colored_placed",
            "middle_colored", "middle_colored_placed", "next");
        GameObject.Find("Cake_Delicious").transform.position = new Vector3(5, 0, 0);
        DotPrefab();
        var corner = Make("corner", new Vector3(10, 5, 0));
        var far = Make("far", new Vector3(14.9f, 0, 0));
        // Twelve grids, Base_Grid then grid1 to grid11. All but the first start hidden, so each Ok
        // tap can be checked by which grid becomes active.
        var grids = Enumerable.Range(0, 12).Select(i => Make(i == 0 ? "Base_Grid" : "grid" + i)).ToArray();
        foreach (var grid in grids.Skip(1)) grid.SetActive(false);
        var cone = Make("cone", new Vector3(0, -15, 0), typeof(BoxCollider), typeof(m_script1));
        var cone1 = Make("cone (1)", new Vector3(0, -15, 0), typeof(BoxCollider), typeof(m_script2));
        // Enumerable.Range(2, 5) yields 2 to 6, so the cones are cone, cone (1) and cone (2) to
        // cone (6). All but the first start inactive.
        var cones = new[] { cone, cone1 }.Concat(Enumerable.Range(2, 5).Select(i => Make("cone (" + i + ")"))).ToArray();
        foreach (var c in cones.Skip(1)) c.SetActive(false);
        // Both cone scripts share corner (10, 5) and far (14.9, 0); the drag targets (11, 4) and
        // (12, 2) used below lie between them.
        var first = cone.GetComponent<m_script1>();
        (first.start_point, first.end_point, first.Tag_String) = (corner, far, "dots");
        var second = cone1.GetComponent<m_script2>();
        (second.start_point, second.end_point, second.Tag_String) = (corner, far, "dots");
        var beds = new[] { new Sprite(), new Sprite() };
        scene6 scene = null;
        // Each name gets its own scene6. Only base_btn and the names not ending in _btn start with
        // an enabled collider, so middle_btn and pillars_btn start locked. The variable scene ends
        // as the component on the object named scene.
        foreach (var name in new[] { "base_btn", "middle_btn", "Ok_base", "Ok_middle", "Ok_m_tex", "Ok_mf_tex", "Ok_b_tex", "Ok_f_tex", "Ok_pillow_tex", "pillars_btn", "scene" })
        {
            scene = Button(name, !name.EndsWith("_btn") || name == "base_btn").AddComponent<scene6>();
            (scene.grids, scene.cones_Numb, scene.base_bed, scene.middle_bed) = (grids, cones, beds, beds);
        }
        (Game.cone_out, Game.ok_btn2) = (true, true);
        // cone_out and ok_btn2 were just set to true, so the check that follows shows the first
        // frame resets both.
        Host.Frame();
        Assert.False(Game.cone_out || Game.ok_btn2);
        int laid = Dots.Length;
        // At least 122 dots are laid in one frame. laid is kept to check that all of them can be
        // counted and that the middle stage adds none.
        Assert.True(laid >= 122);
        Host.Run(0.6f);
        Near(0f, At("Cake_Delicious").x);

        Tap(GameObject.Find("base_btn"));
        Host.Run(0.5f);
        // Tapping base_btn slides Base_Grid to x 4.35 within 0.5 s.
        Near(4.35f, At("Base_Grid").x);
        // Picking colour 1 twice must still leave exactly one Drag on the cone, and puts beds[1]
        // on base_colored_placed.
        scene.colored_base(1);
        scene.colored_base(1);
        Host.Frame();
        Assert.Single(cone.components.OfType<Drag>());
        Assert.Same(beds[1], Get<SpriteRenderer>("base_colored_placed").sprite);
        Assert.Equal(0, Game.dotsCount_1);
        Host.Run(0.3f);
        Near(1.31f, GameObject.Find("Ok_base").transform.localPosition.x);

        // A 2x2 collider dragged to (11, 4) covers a patch of dots: 9 to 25 are revealed, and the
        // counter equals the enabled masks.
        cone.GetComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        DragTo(cone, new Vector3(11, 4, 0));
        int revealed = Dots.Count(d => d.GetComponent<SpriteMask>().enabled);
        Assert.InRange(revealed, 9, 25);
        Assert.Equal(revealed, Game.dotsCount_1);
        // A second drag to the same place reveals nothing new, so each dot is counted once.
        DragTo(cone, new Vector3(11, 4, 0));
        Assert.Equal(revealed, Game.dotsCount_1);
        // A 20x20 collider at (12, 2) covers every remaining dot. Once all laid dots are counted
        // the cone loses its Drag, and 3 s later it rests at x 8.9 with cone_out set.
        cone.GetComponent<BoxCollider>().size = new Vector3(20, 20, 1);
        DragTo(cone, new Vector3(12, 2, 0));
        Assert.Equal(laid, Game.dotsCount_1);
        Assert.Null(cone.GetComponent<Drag>());
        Host.Run(3f);
        Near(8.9f, At("cone").x);
        Assert.True(Game.cone_out);

        // Ok_base clears the flags, shows the placed sprite instead of the plain one, hides
        // Base_Grid, and makes grid1 and middle_btn available.
        Tap(GameObject.Find("Ok_base"));
        Assert.False(Game.cone_out || Game.ok_btn);
        Assert.True(Shown("base_colored_placed") && !Shown("base_colored"));
        Assert.False(grids[0].activeSelf);
        Assert.True(grids[1].activeSelf && Get<BoxCollider>("middle_btn").enabled);
        // cone (1) is still inactive right after the tap but active 0.6 s later. Base_Grid is
        // re-shown by hand first, and the run leaves it shown.
        Assert.False(cone1.activeSelf);
        grids[0].SetActive(true);
        Host.Run(0.6f);
        Assert.True(grids[0].activeSelf);
        Assert.True(cone1.activeSelf);
        // The middle stage reuses the laid dots; no new ones appear.
        Assert.Equal(laid, Dots.Length);

        // The middle stage repeats with cone (1). It ends with cone_out2 set,
        // middle_colored_placed shown, pillars_btn enabled, and grid2 replacing grid1.
        Tap(GameObject.Find("middle_btn"));
        scene.colored_middle(0);
        Host.Frame();
        cone1.GetComponent<BoxCollider>().size = new Vector3(20, 20, 1);
        DragTo(cone1, new Vector3(12, 2, 0));
        Host.Run(3f);
        Assert.True(Game.cone_out2);
        Tap(GameObject.Find("Ok_middle"));
        Assert.True(Shown("middle_colored_placed") && Get<BoxCollider>("pillars_btn").enabled);
        Assert.True(grids[2].activeSelf && !grids[1].activeSelf);

        // grid7 is shown by hand so the first texture Ok has a grid to hide. Each Ok then shows
        // grid n and hides grid n-1 within 0.5 s, and a further 0.5 s brings grid n to x 4.14.
        grids[7].SetActive(true);
        foreach (var (ok, shown) in new[] { ("Ok_m_tex", 8), ("Ok_mf_tex", 9), ("Ok_b_tex", 10), ("Ok_f_tex", 11) })
        {
            Tap(GameObject.Find(ok));
            Host.Run(0.5f);
            Assert.True(grids[shown].activeSelf && !grids[shown - 1].activeSelf);
            Host.Run(0.5f);
            Near(4.14f, grids[shown].transform.position.x);
        }
        Tap(GameObject.Find("Ok_pillow_tex"));
        Host.Run(1.5f);
        // Ok_pillow_tex brings next to x 3.22 within 1.5 s.
        Near(3.22f, At("next").x);

        // next sets scene 9 at once, and the load is applied during the following frame.
        // Afterwards Cake_Delicious is found but Base_Grid is gone.
        scene.next();
        Assert.Equal(9, LoadingScene.SceneNumber);
        Host.Frame();
        Assert.NotNull(GameObject.Find("Cake_Delicious"));
        Assert.Null(GameObject.Find("Base_Grid"));
    }

    [Fact]
    public void Decorating_chains_pillars_back_front_base_and_tree_onto_the_cake()
    {
        Common("Cake_Delicious", "decor_Objects", "grid_buttons", "grid_buttons2", "next", "pillars_placed", "back_placed",
            "front_placed", "base_placed", "tree_placed");
        // All five grids start hidden; each stage's button shows its own grid.
        var grids = Enumerable.Range(0, 5).Select(i => Make("grid" + i)).ToArray();
        foreach (var grid in grids) grid.SetActive(false);
        var pieces = new[] { new Sprite(), new Sprite() };
        scene7 scene = null;
        foreach (var name in new[] { "pillar_btn", "back_btn", "front_btn", "base_btn", "tree_btn", "Ok_pillars", "Ok_back", "Ok_front", "Ok_base", "Ok_tree", "scene" })
        {
            // Only pillar_btn, tree_btn and the Ok buttons start enabled. The back, front and base
            // buttons are enabled in turn by the previous Ok, as the loop checks.
            scene = Button(name, name == "pillar_btn" || name == "tree_btn" || name.StartsWith("Ok")).AddComponent<scene7>();
            (scene.grids, scene.pillar_s, scene.back_s, scene.front_s, scene.base_s) = (grids, pieces, pieces, pieces, pieces);
        }
        // creamCount is set to 9 so the assertion shows the first frame resets it to 0.
        Game.creamCount = 9;
        Host.Frame();
        Assert.Equal(0, Game.creamCount);

        // Each row is one stage: the button opening it, the method picking piece 1, its Ok button,
        // the object that should then show pieces[1], and the button its Ok must enable. A null
        // means that check is skipped.
        var steps = new (string button, Action<int> pick, string ok, string placed, string next)[]
        {
            ("pillar_btn", scene.pillars_Func, "Ok_pillars", "pillars_placed", "back_btn"),
            ("back_btn", scene.back_Func, "Ok_back", "back_placed", "front_btn"),
            ("front_btn", scene.front_Func, "Ok_front", "front_placed", "base_btn"),
            ("base_btn", scene.base_Func, "Ok_base", "base_placed", null),
            ("tree_btn", scene.tree1, "Ok_tree", null, null)
        };
        // For stage i, the tap shows grids[i] and hides the previous one. After 1 s the grid is at
        // x 4.2, the pick brings the Ok to local x 2.2, and 1.2 s after the Ok tap the grid is at
        // x 8.2.
        for (int i = 0; i < steps.Length; i++)
        {
            var step = steps[i];
            Tap(GameObject.Find(step.button));
            Assert.True(grids[i].activeSelf);
            Assert.True(i == 0 || !grids[i - 1].activeSelf);
            Host.Run(1f);
            Near(4.2f, grids[i].transform.position.x);
            step.pick(1);
            Host.Run(1f);
            Near(2.2f, GameObject.Find(step.ok).transform.localPosition.x);
            if (step.placed != null) Assert.Same(pieces[1], Get<SpriteRenderer>(step.placed).sprite);
            Tap(GameObject.Find(step.ok));
            if (step.next != null) Assert.True(Get<BoxCollider>(step.next).enabled);
            Host.Run(1.2f);
            Near(8.2f, grids[i].transform.position.x);
        }
        // After the tree stage the button column is at x -7, decor_Objects is a child of the cake,
        // and next is at x 3.22.
        Near(-7f, At("grid_buttons").x);
        Assert.Same(GameObject.Find("Cake_Delicious").transform, GameObject.Find("decor_Objects").transform.parent);
        Near(3.22f, At("next").x);

        scene.next();
        Assert.Equal(10, LoadingScene.SceneNumber);
    }

    [Fact]
    public void Toppings_spawn_on_the_cake_and_ok_creams_retags_them_for_eating()
    {
        Common("Cake_Delicious", "grid_buttons", "next", "basket");
        // Three prefabs tagged fruits_11. The clone names asserted below match the number passed
        // to fruit_func(2), bunties_func(1) and cream_func(3).
        foreach (var path in new[] { "f1 (2)", "b1 (1)", "j1 (3)" }) DotPrefab(path, "fruits_11");
        var grids = Enumerable.Range(0, 3).Select(i => Make("grid" + i)).ToArray();
        foreach (var grid in grids) grid.SetActive(false);
        scene8 scene = null;
        foreach (var name in new[] { "fruit_btn", "bunties_btn", "cream_btn", "Ok_fruits", "Ok_bunties", "Ok_creams", "scene" })
        {
            scene = Button(name, name == "fruit_btn" || name.StartsWith("Ok")).AddComponent<scene8>();
            scene.grids = grids;
        }
        // A collider2 at (-20, -20); moving a piece onto it later removes that piece.
        Make("collider_cake_setting", new Vector3(-20, -20, 0), typeof(BoxCollider), typeof(collider2));
        Host.Frame();

        Tap(GameObject.Find("fruit_btn"));
        Assert.True(grids[0].activeSelf);
        scene.fruit_func(2);
        scene.bunties_func(1);
        scene.cream_func(3);
        var pieces = GameObject.FindGameObjectsWithTag("fruits_11");
        Assert.Equal(new[] { "f1 (2)(Clone)", "b1 (1)(Clone)", "j1 (3)(Clone)" }, pieces.Select(p => p.name));
        // Every spawned piece is a child of the cake and lies within x -1.44 to 1.24 and y -2.94
        // to 1.25.
        foreach (var piece in pieces)
        {
            Assert.Same(GameObject.Find("Cake_Delicious").transform, piece.transform.parent);
            Assert.InRange(piece.transform.position.x, -1.44f, 1.24f);
            Assert.InRange(piece.transform.position.y, -2.94f, 1.25f);
        }
        Tap(GameObject.Find("Ok_fruits"));
        Assert.True(Get<BoxCollider>("bunties_btn").enabled);
        Tap(GameObject.Find("Ok_bunties"));
        Assert.True(Get<BoxCollider>("cream_btn").enabled);

        // The first piece is moved onto collider_cake_setting and is destroyed within one frame,
        // leaving two pieces.
        pieces[0].transform.position = new Vector3(-20, -20, 0);
        Host.Frame();
        Assert.False(pieces[0]);
        // Ok_creams leaves no fruits_11 object and two eat objects, one for each remaining piece.
        Tap(GameObject.Find("Ok_creams"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("fruits_11"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("eat").Length);
        Host.Run(1.5f);
        // next is at x 3.6 to 3.92 after 1.5 s, then selects scene 11.
        Assert.InRange(At("next").x, 3.6f, 3.92f);

        scene.next();
        Assert.Equal(11, LoadingScene.SceneNumber);
    }

    [Fact]
    public void The_cream_cone_counts_sixty_cream_pieces_then_leaves()
    {
        Common("biscuit_button");
        var cone = Make("cone", new Vector3(0, -15, 0), typeof(Animator), typeof(Drag), typeof(collider2));
        cone.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        for (int i = 0; i < 60; i++)
        {
            // Creams 0 to 58 form a column at x -30 from y -30 up to y -12.6, 0.3 apart. Cream 59
            // sits at (-20, -30), since i % 59 is 0 for it.
            var cream = Make("cream" + i, new Vector3(-30 + (i < 59 ? 0 : 10), -30 + 0.3f * (i % 59), 0), typeof(SpriteRenderer), typeof(BoxCollider));
            cream.tag = "cream";
            cream.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 1);
            // Each cream's renderer starts off; a counted cream is shown, as Shown("cream58")
            // checks.
            cream.GetComponent<SpriteRenderer>().enabled = false;
        }
        Host.Frame();

        // A 1x40 collider at (-30, -30) spans x -30.5 to -29.5 and y -50 to -10. It reaches all 59
        // column creams but not the one at x -20.
        cone.GetComponent<BoxCollider>().size = new Vector3(1, 40, 1);
        DragTo(cone, new Vector3(-30, -30, 0));
        Host.Run(0.5f);
        Assert.Equal(59, Game.creamCount);
        Assert.True(Shown("cream58") && Get<Animator>("cone").enabled);
        Assert.NotNull(cone.GetComponent<Drag>());
        // Dragging to x -20 collects the sixtieth cream. At 60 the cone leaves to x 15, and
        // biscuit_button slides to local x 3.65 within 1.5 s.
        DragTo(cone, new Vector3(-20, -30, 0));
        Host.Run(1.5f);
        Assert.Equal(60, Game.creamCount);
        Near(15f, At("cone").x);
        Near(3.65f, GameObject.Find("biscuit_button").transform.localPosition.x);
    }

    [Fact]
    public void Eating_takes_eight_taps_on_one_piece()
    {
        Common("close-eyes", "close_eyess", "cake-stand", "Tap-to-eat", "b.g31 (1)");
        var cake = Make("Cake_Delicious");
        var pieces = Enumerable.Range(0, 2).Select(i => Make("piece" + i, typeof(SpriteRenderer))).ToArray();
        foreach (var piece in pieces) { piece.tag = "eat"; piece.transform.parent = cake.transform; }
        var scene = Make("scene").AddComponent<scene10>();
        // After 1.1 s every piece tagged eat has a PolygonCollider2D and its own scene10.
        Host.Run(1.1f);
        Assert.All(pieces, piece => Assert.NotNull(piece.GetComponent<PolygonCollider2D>()));
        Assert.All(pieces, piece => Assert.NotNull(piece.GetComponent<scene10>()));

        // Taps are counted per piece: seven on piece 0 and one on piece 1 leave the cake, and the
        // eighth on piece 0 removes it.
        for (int i = 0; i < 7; i++) Tap(pieces[0]);
        Tap(pieces[1]);
        Assert.True(cake);
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, pieces[0].GetComponent<SpriteRenderer>().maskInteraction);
        Tap(pieces[0]);
        Assert.False(cake);
        Assert.False(Shown("Tap-to-eat"));
        // Tap-to-eat is hidden at once; cake-stand is hidden within 2 s.
        Host.Run(2f);
        Assert.False(Shown("cake-stand"));

        // b.g31 (1) is marked to survive loads, yet it is gone after next selects scene 0 and a
        // frame runs.
        UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("b.g31 (1)"));
        scene.next();
        Assert.Equal(0, LoadingScene.SceneNumber);
        Host.Frame();
        Assert.Null(GameObject.Find("b.g31 (1)"));
    }

    [Fact]
    public void Each_cake_filled_with_chocolate_sends_the_cone_back_and_the_fourth_brings_steps()
    {
        Common("steps_button");
        var cone = Make("cone_choclate", new Vector3(3.51f, 0.37f, 0), typeof(Drag), typeof(collider2));
        for (int i = 1; i <= 4; i++)
        {
            // cake_1 to cake_4 sit at x -4, -6, -8 and -10 (y -3), each with an empty fill.
            Make("cake_" + i, new Vector3(-2 - 2 * i, -3, 0), typeof(Image), typeof(BoxCollider)).GetComponent<Image>().fillAmount = 0f;
        }
        Host.Frame();
        // Dropping on cake_3 before cake_1 fills nothing and leaves the cone draggable.
        DragTo(cone, "cake_3");
        Host.Run(1f);
        Assert.Equal(0f, Get<Image>("cake_3").fillAmount);
        Assert.NotNull(cone.GetComponent<Drag>());

        for (int i = 1; i <= 4; i++)
        {
            // A filled cake is refused: dropping on cake_1 again keeps the count at 1 and the
            // Drag.
            if (i == 2)
            {
                DragTo(cone, "cake_1");
                Host.Run(1f);
                Assert.Equal(1, Game.Choclate_count);
                Assert.NotNull(cone.GetComponent<Drag>());
            }
            // An accepted drop removes the Drag, disables the collider and plays dragging. 2 s
            // fill the image, and 3 s more restore control with the count at i and the cone back
            // at x 3.51. After the fourth cake it rests at x 9 instead.
            DragTo(cone, "cake_" + i);
            Assert.Null(cone.GetComponent<Drag>());
            Assert.False(cone.GetComponent<BoxCollider>().enabled);
            Assert.True(Playing("dragging"));
            Host.Run(2f);
            Assert.Equal(1f, Get<Image>("cake_" + i).fillAmount);
            Assert.False(Playing("dragging"));
            Host.Run(3f);
            Assert.Equal(i, Game.Choclate_count);
            Assert.NotNull(cone.GetComponent<Drag>());
            Assert.True(cone.GetComponent<BoxCollider>().enabled);
            Near(i < 4 ? 3.51f : 9f, cone.transform.position.x);
            // steps_button stays left of x 1 until the fourth cake, then reaches x 3.82 after 0.5
            // s more.
            Assert.Equal(i < 4, At("steps_button").x < 1f);
        }
        Host.Run(0.5f);
        Near(3.82f, At("steps_button").x);
    }

    [Fact]
    public void Dot_scripts_lay_tiles_and_reveal_each_once_and_the_pipe_stops_at_85()
    {
        Common("crush");
        DotPrefab();
        var scripts = new[] { typeof(Mask_Script), typeof(mask_script2), typeof(mask_script3), typeof(mask_script4) };
        for (int i = 0; i < scripts.Length; i++)
        {
            // Each script gets its own area 20 apart on x at y -40: start 0.5 above the origin,
            // end 0.5 to its right, and the brush 5 above.
            var origin = new Vector3(20 * i, -40, 0);
            var brush = Make("brush" + i, origin + new Vector3(0, 5, 0), typeof(BoxCollider));
            var script = brush.AddComponent(scripts[i]);
            scripts[i].GetField("start_point").SetValue(script, Make("start" + i, origin + new Vector3(0, 0.5f, 0)));
            scripts[i].GetField("end_point").SetValue(script, Make("end" + i, origin + new Vector3(0.5f, 0, 0)));
            scripts[i].GetField("Tag_String").SetValue(script, "dots");
        }
        Host.Frame();
        // One frame lays 36 dots, nine per script.
        Assert.Equal(36, Dots.Length);
        for (int i = 0; i < scripts.Length; i++)
        {
            // Moving brush i to (20i + 0.18, -39.7) reveals the nine dots in its area, and each
            // revealed dot also loses its collider.
            GameObject.Find("brush" + i).transform.position = new Vector3(20 * i + 0.18f, -39.7f, 0);
            Host.Frame();
            // Dots within 0.5 on x of 20i + 0.2 belong to brush i's area.
            var mine = Dots.Where(d => Math.Abs(d.transform.position.x - 20 * i - 0.2f) < 0.5f).ToArray();
            Assert.Equal(9, mine.Length);
            Assert.All(mine, d => Assert.True(d.GetComponent<SpriteMask>().enabled && !d.GetComponent<BoxCollider>().enabled));
        }
        Assert.Equal(36, Dots.Count(d => d.GetComponent<SpriteMask>().enabled));

        Get<AudioSource>("crush").Play();
        var pipe = Make("pipe", new Vector3(100, -60, 0), typeof(Drag), typeof(test));
        // 85 crumbs tagged dots: 84 in a column at x -30 from y -30 up by 0.3, and the last at
        // (-20, -4.8). The 36 revealed dots far to the right are not reached.
        for (int i = 0; i < 85; i++) Make("crumb" + i, new Vector3(-30 + (i < 84 ? 0 : 10), -30 + 0.3f * i, 0), typeof(BoxCollider)).tag = "dots";
        // dotsCount is set to 40 so the assertion shows the first frame resets it.
        Game.dotsCount = 40;
        Host.Frame();
        Assert.Equal(0, Game.dotsCount);
        // A 1x60 collider at (-30, -30) spans y -60 to 0 and catches the 84 column crumbs. Moving
        // it to x -20 catches crumb84, which reaches 85, stops crush, removes the Drag and
        // destroys that crumb.
        pipe.GetComponent<BoxCollider>().size = new Vector3(1, 60, 1);
        DragTo(pipe, new Vector3(-30, -30, 0));
        Assert.Equal(84, Game.dotsCount);
        Assert.True(Playing("crush") && pipe.GetComponent<Drag>());
        DragTo(pipe, new Vector3(-20, -30, 0));
        Assert.Equal(85, Game.dotsCount);
        Assert.False(Playing("crush"));
        Assert.Null(pipe.GetComponent<Drag>());
        Assert.Null(GameObject.Find("crumb84"));
        Host.Run(12f);
        // Twelve seconds after the count is reached, the pipe has moved to x 9.55.
        Near(9.55f, At("pipe").x);
    }
}
