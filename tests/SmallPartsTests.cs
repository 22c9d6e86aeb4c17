/*
 * Covers standalone components. BgSoundScript keeps a single music object across a scene load, and
 * stopRotate returns a turned object upright. ReverseNormals flips a copy of a mesh and gives it
 * to the collider. Displace and GerstnerDisplace switch shader keywords, SpecularLighting writes
 * the light direction into a material, and WaterTile links tiles to their reflection and water
 * base. Each test builds its objects directly and runs only the frames or renders needed before
 * asserting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Water;
using Xunit;

public class SmallPartsTests : World
{
    [Fact]
    public void Background_sound_survives_a_scene_load_the_rest_and_a_reloaded_copy_do_not()
    {
        GameObject copy = null;
        // Every load creates a second "music" object. Two frames later that copy is expected
        // destroyed, while the original is still the one found and still playing, and "other" is
        // gone.
        SceneManager.sceneLoaded += (scene, mode) => copy = Make("music", typeof(AudioSource), typeof(BgSoundScript));
        var music = Make("music", typeof(AudioSource), typeof(BgSoundScript));
        music.GetComponent<AudioSource>().Play();
        Make("other");
        Host.Frame();
        SceneManager.LoadScene("Menu");
        Host.Frame();
        Host.Frame();
        Assert.False(copy);
        Assert.Same(music, GameObject.Find("music"));
        Assert.True(Playing("music"));
        Assert.Null(GameObject.Find("other"));
    }

    [Fact]
    public void An_object_turned_by_a_tween_or_by_hand_is_upright_after_the_next_frame()
    {
        var sign = Make("sign", typeof(stopRotate));
        // Partway through a 0.1 s tween the angle lies between 1 and 89. By 0.24 s it is back to
        // zero, and a rotation set by hand is undone after one frame.
        iTween.RotateTo(sign, iTween.Hash("z", 90f, "time", 0.1f));
        Host.Run(0.04f);
        Assert.InRange(sign.transform.eulerAngles.z, 1f, 89f);
        Host.Run(0.2f);
        Near(Vector3.zero, sign.transform.eulerAngles);
        sign.transform.rotation = Quaternion.Euler(0, 0, 45);
        Host.Frame();
        Near(Vector3.zero, sign.transform.eulerAngles);
    }

    [Fact]
    public void Reverse_normals_flips_the_objects_own_mesh_and_hands_it_to_the_collider()
    {
        // Three normals and two submeshes, so both the flipping and the per-submesh triangle
        // handling can be checked.
        var shared = new Mesh { normals = new[] { new Vector3(0, 0, 1), new Vector3(0, 1, 0), new Vector3(1, 0, 0) }, subMeshCount = 2 };
        shared.SetTriangles(new[] { 0, 1, 2, 2, 1, 0 }, 0);
        shared.SetTriangles(new[] { 0, 2, 1 }, 1);
        var go = Make("dome", typeof(MeshCollider), typeof(ReverseNormals));
        go.GetComponent<MeshFilter>().sharedMesh = shared;
        Host.Frame();

        // The filter's own mesh is a new copy handed to the collider. Normals are negated, and
        // each triangle swaps its first two indices, so (0,1,2) becomes (1,0,2) and (0,2,1)
        // becomes (2,0,1). The shared mesh keeps its original data.
        var own = go.GetComponent<MeshFilter>().mesh;
        Assert.NotSame(shared, own);
        Assert.Same(own, go.GetComponent<MeshCollider>().sharedMesh);
        Assert.Equal(new[] { new Vector3(0, 0, -1), new Vector3(0, -1, 0), new Vector3(-1, 0, 0) }, own.normals);
        Assert.Equal(new[] { 1, 0, 2, 1, 2, 0 }, own.GetTriangles(0));
        Assert.Equal(new[] { 2, 0, 1 }, own.GetTriangles(1));
        Assert.Equal(new Vector3(0, 0, 1), shared.normals[0]);
        Assert.Equal(new[] { 0, 1, 2, 2, 1, 0 }, shared.GetTriangles(0));
    }

    [Fact]
    public void Displace_switches_the_vertex_displacement_keywords()
    {
        // Adding Displace brings a WaterBase with it and turns the ON keyword on and OFF off.
        // Disabling Displace reverses both.
        var displace = Make("sea").AddComponent<Displace>();
        Assert.NotNull(displace.GetComponent<WaterBase>());
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));

        // GerstnerDisplace is added to an inactive object and disabled before that object is
        // activated. After Displace was re-enabled, the keywords still end in the OFF state.
        var lake = Make("lake");
        lake.SetActive(false);
        var gerstner = lake.AddComponent<GerstnerDisplace>();
        displace.enabled = true;
        gerstner.enabled = false;
        lake.SetActive(true);
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
    }

    [Fact]
    public void Specular_lighting_writes_the_light_direction_into_the_shared_material()
    {
        var light = Make("sun");
        // Rotated 90 degrees about x, the light's forward axis (0, 0, 1) turns to (0, -1, 0),
        // which is the vector the material receives.
        light.transform.rotation = Quaternion.Euler(90, 0, 0);
        var specular = Make("sea").AddComponent<SpecularLighting>();
        specular.specularLight = light.transform;
        var first = specular.GetComponent<WaterBase>().sharedMaterial = new Material();
        Host.Frame();
        var direction = first.GetVector("_WorldLightDir");
        Near(new Vector3(0, -1, 0), new Vector3(direction.x, direction.y, direction.z));

        // Destroying the WaterBase takes effect after a frame. The direction then lands in the
        // replacement WaterBase's new material, reading z 1 for an unrotated light.
        UnityEngine.Object.Destroy(specular.GetComponent<WaterBase>());
        Host.Frame();
        var second = specular.gameObject.AddComponent<WaterBase>().sharedMaterial = new Material();
        light.transform.rotation = Quaternion.identity;
        Host.Frame();
        Assert.Equal(1f, second.GetVector("_WorldLightDir").z, 3);
    }

    [Fact]
    public void Water_tiles_hand_themselves_and_the_rendering_camera_to_reflection_and_water()
    {
        // Sets up four cases. "tile" sits under an object with reflection and water. "lone" holds
        // all three components itself. "preset" is pre-assigned to a different object's
        // components, and "own" supplies those components.
        var water = Make("water", typeof(PlanarReflection), typeof(WaterBase));
        var tile = Make("tile", typeof(WaterTile));
        tile.transform.parent = water.transform;
        var lone = Make("lone", typeof(PlanarReflection), typeof(WaterBase), typeof(WaterTile));
        var preset = Make("preset", typeof(PlanarReflection), typeof(WaterBase));
        preset.transform.parent = water.transform;
        var kept = preset.AddComponent<WaterTile>();
        var own = Make("own", typeof(PlanarReflection), typeof(WaterBase));
        (kept.reflection, kept.waterBase) = (own.GetComponent<PlanarReflection>(), own.GetComponent<WaterBase>());
        var camera = Make("Camera", typeof(Camera)).GetComponent<Camera>();
        // A frame fills in the missing links, and rendering the camera records it as lastCamera on
        // each water base and each tile's transform as lastTile on its reflection. The preset tile
        // keeps the references it was given.
        Host.Frame();
        Host.Render(camera);

        Assert.Same(water.GetComponent<PlanarReflection>(), tile.GetComponent<WaterTile>().reflection);
        Assert.Same(lone.GetComponent<WaterBase>(), lone.GetComponent<WaterTile>().waterBase);
        Assert.Same(own.GetComponent<WaterBase>(), kept.waterBase);
        Assert.Same(lone.transform, lone.GetComponent<PlanarReflection>().lastTile);
        Assert.Same(camera, lone.GetComponent<WaterBase>().lastCamera);
        Assert.Same(preset.transform, own.GetComponent<PlanarReflection>().lastTile);
        Assert.Same(camera, water.GetComponent<WaterBase>().lastCamera);
    }
}
