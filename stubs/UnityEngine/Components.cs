// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the game's scripts
// use, with the members they call. Nothing is drawn or heard; state is kept for the host to read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public int sortingOrder { get; set; }
        public SpriteMaskInteraction maskInteraction { get; set; }
    }

    public sealed class SpriteMask : Renderer { }

    public sealed class Animator : Behaviour { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Its box is position +- size x lossyScale / 2.</summary>
    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public sealed class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Collider2D : Behaviour { }

    public sealed class PolygonCollider2D : Collider2D { }

    public sealed class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
    }

    public sealed class AudioSource : Behaviour
    {
        internal List<AudioClip> oneShots = new List<AudioClip>();

        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play sets isPlaying even with no clip, and it stays true until Stop; Unity plays nothing
        /// without a clip and clears isPlaying when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public Color startColor { get; set; } = Color.white;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Orthographic, 5 units half-height, on a 1500 x 1000 screen.</summary>
    public sealed class Camera : Behaviour
    {
        const float HalfHeight = 5f, ScreenWidth = 1500f, ScreenHeight = 1000f;

        public float aspect { get; set; } = 1.5f;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>The camera rendering now (see Host.Render), else null.</summary>
        public static Camera current { get; internal set; }

        /// <summary>
        /// Only the camera's position is used and its rotation is ignored, unlike Unity, which maps
        /// the point through the full camera transform.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var at = transform.position;
            return new Vector3(at.x + (position.x / ScreenWidth - 0.5f) * 2f * HalfHeight * aspect,
                at.y + (position.y / ScreenHeight - 0.5f) * 2f * HalfHeight, at.z + position.z);
        }

        internal Vector3 WorldToScreenPoint(Vector3 position)
        {
            var at = transform.position;
            return new Vector3(((position.x - at.x) / (2f * HalfHeight * aspect) + 0.5f) * ScreenWidth,
                ((position.y - at.y) / (2f * HalfHeight) + 0.5f) * ScreenHeight, position.z - at.z);
        }
    }

    public sealed class Mesh : Object
    {
        Vector3[] meshNormals = new Vector3[0];
        List<int[]> subMeshes = new List<int[]> { new int[0] };

        /// <summary>Reads and writes copies.</summary>
        public Vector3[] normals { get => (Vector3[])meshNormals.Clone(); set => meshNormals = (Vector3[])value.Clone(); }

        public int subMeshCount
        {
            get => subMeshes.Count;
            set
            {
                while (subMeshes.Count < value) subMeshes.Add(new int[0]);
                subMeshes.RemoveRange(value, subMeshes.Count - value);
            }
        }

        public int[] GetTriangles(int submesh) => (int[])subMeshes[submesh].Clone();
        public void SetTriangles(int[] triangles, int submesh) => subMeshes[submesh] = (int[])triangles.Clone();

        internal Mesh Copy()
        {
            var copy = (Mesh)CopyFields();
            copy.subMeshes = subMeshes.Select(t => (int[])t.Clone()).ToList();
            return copy;
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh shared;
        bool ownCopy;

        public Mesh sharedMesh { get => shared; set { shared = value; ownCopy = false; } }

        /// <summary>The first read swaps the shared mesh for this object's own copy.</summary>
        public Mesh mesh
        {
            get
            {
                // With no shared mesh this returns null; Unity creates a new mesh and assigns it.
                if (!ownCopy && shared != null) { shared = shared.Copy(); ownCopy = true; }
                return shared;
            }
        }
    }

    public sealed class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : default;
    }

    public static class Shader
    {
        internal static readonly HashSet<string> keywords = new HashSet<string>();

        public static void EnableKeyword(string keyword) => keywords.Add(keyword);
        public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }
}
