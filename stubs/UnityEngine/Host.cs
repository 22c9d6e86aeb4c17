// Stand-in for the Unity engine (UnityEngine): the host's part. Tests and the example use it to
// clear the world, run frames, press, move and release the pointer, hold keys, register prefabs
// and give the build's scene names; they build each scene on SceneManager.sceneLoaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

[assembly: InternalsVisibleTo("CakeGame.Tests")]
[assembly: InternalsVisibleTo("CakeGame.Example")]

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal string name;
            internal int resumeFrame;
            internal double wakeAt;
            internal bool done;
        }

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly double due;

            internal Invocation(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Queue<GameObject> pointerQueue = new Queue<GameObject>();
        static readonly HashSet<(int, int)> touching = new HashSet<(int, int)>();
        internal static Scene? pendingScene;
        internal static double now;
        static int frame;
        static GameObject pressed;

        /// <summary>The scene names of the build, by build index.</summary>
        public static string[] BuildScenes = new string[0];

        /// <summary>Game time of one frame, in seconds.</summary>
        public static float FrameTime = 0.02f;

        /// <summary>Empties the world (its objects count as destroyed) and everything the stand-ins recorded.</summary>
        public static void Reset()
        {
            foreach (var c in objects.SelectMany(o => o.components.Append<Object>(o))) c.destroyed = true;
            objects.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear();
            pointerQueue.Clear(); touching.Clear(); pressed = null; pendingScene = null;
            now = 0; frame = 0;
            iTween.Clear();
            SceneManager.ClearHandlers();
            SceneManager.active = new Scene("", -1);
            Resources.prefabs.Clear(); Input.held.Clear(); Input.mousePosition = Vector3.zero;
            Shader.keywords.Clear(); Application.openedUrls.Clear(); Application.quitRequested = false;
            Camera.current = null; Cursor.visible = true; Random.generator = new System.Random(1);
            DorbeVan.banner = null; TeldetixAli.banner = null;
        }

        /// <summary>Start, pointer, triggers, Update, coroutines and Invokes, tweens, then
        /// destroys and the scene load.</summary>
        public static void Frame()
        {
            frame++;
            now += FrameTime;
            Time.deltaTime = FrameTime;
            foreach (var script in Scripts().Where(s => s.awake && s.enabled && !s.started).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            PointerPhase();
            TriggerPhase();
            foreach (var script in Scripts().Where(s => s.enabled && s.started).ToList())
            {
                if (script && script.go.activeInHierarchy) Call(script, "Update");
            }
            foreach (var routine in routines.ToList())
            {
                if (!routine.done && frame >= routine.resumeFrame && now + 1e-6 >= routine.wakeAt) Step(routine);
            }
            routines.RemoveAll(r => r.done);
            foreach (var call in invokes.Where(i => now + 1e-6 >= i.due).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Call(call.owner, call.method);
            }
            iTween.Advance(FrameTime);
            DestroyPhase();
            LoadPhase();
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / FrameTime - 1e-4); i > 0; i--) Frame();
        }

        /// <summary>The pointer goes down on the object's screen point; the next frame sends
        /// OnMouseDown if it is active and has an enabled collider.</summary>
        public static void Press(GameObject target)
        {
            // The pointer moves to the target's screen point, but OnMouseDown goes to the queued
            // object itself, with no raycast; Unity sends it to the collider under the pointer.
            Input.mousePosition = ToScreen(target.transform.position);
            pointerQueue.Enqueue(target);
        }

        /// <summary>Moves the pointer over a world point; a held object gets OnMouseDrag each frame.</summary>
        public static void MoveTo(Vector3 worldPoint) => Input.mousePosition = ToScreen(worldPoint);

        /// <summary>The next frame sends OnMouseUp to the pressed object.</summary>
        public static void Release() => pointerQueue.Enqueue(null);

        public static void Key(KeyCode key, bool held)
        {
            if (held) Input.held.Add(key); else Input.held.Remove(key);
        }

        /// <summary>Takes the object out of the world and serves it to Resources.Load(path).</summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            foreach (var t in Tree(prefab.transform)) objects.Remove(t.gameObject);
            Resources.prefabs[path] = prefab;
        }

        /// <summary>The renderer's part: sends OnWillRenderObject to active objects, with
        /// Camera.current set to that camera.</summary>
        public static void Render(Camera camera)
        {
            Camera.current = camera;
            // Every active object is sent the message here; Unity sends OnWillRenderObject only to
            // objects with a visible renderer.
            foreach (var o in objects.Where(o => o.activeInHierarchy).ToList()) Send(o, "OnWillRenderObject");
            Camera.current = null;
        }

        static Vector3 ToScreen(Vector3 world)
        {
            var camera = Camera.main;
            return camera == null ? world : camera.WorldToScreenPoint(world);
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.ToList().SelectMany(Tree));

        static void PointerPhase()
        {
            while (pointerQueue.Count > 0)
            {
                var target = pointerQueue.Dequeue();
                if (target == null)
                {
                    var released = pressed;
                    pressed = null;
                    if (released) Send(released, "OnMouseUp");
                }
                else if (target && target.activeInHierarchy && (target.components.OfType<Collider>().Any(c => c.enabled)
                    || target.components.OfType<Collider2D>().Any(c => c.enabled)))
                {
                    pressed = target;
                    Send(target, "OnMouseDown");
                }
            }
            if (pressed && pressed.activeInHierarchy) Send(pressed, "OnMouseDrag");
        }

        static void TriggerPhase()
        {
            // Any two overlapping enabled BoxColliders on different objects fire OnTriggerEnter,
            // once each time they start to overlap, with no Rigidbody or isTrigger needed and no
            // OnTriggerStay or OnTriggerExit; Unity needs a trigger collider and a Rigidbody on
            // one side, and other collider shapes take part too.
            var boxes = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.go == b.go || !Overlap(a, b)) continue;
                    var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    now.Add(key);
                    if (touching.Contains(key)) continue;
                    Send(a.go, "OnTriggerEnter", b);
                    Send(b.go, "OnTriggerEnter", a);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            // Boxes are compared along the world axes with rotation ignored; Unity's overlap test
            // follows each box's rotation.
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 ha = Vector3.Scale(a.size, a.transform.lossyScale) / 2f, hb = Vector3.Scale(b.size, b.transform.lossyScale) / 2f;
            return Math.Abs(d.x) < Math.Abs(ha.x) + Math.Abs(hb.x) && Math.Abs(d.y) < Math.Abs(ha.y) + Math.Abs(hb.y)
                && Math.Abs(d.z) < Math.Abs(ha.z) + Math.Abs(hb.z);
        }

        static void DestroyPhase()
        {
            while (destroyQueue.Count > 0)
            {
                var target = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (target is GameObject go) DestroyNow(go);
                else if (target is Component c && c) RemoveComponent(c);
            }
        }

        static void LoadPhase()
        {
            if (pendingScene == null) return;
            var scene = pendingScene.Value;
            pendingScene = null;
            foreach (var root in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) DestroyNow(root);
            Debug.Log("[scene] " + scene.name);
            SceneManager.Loaded(scene);
        }

        static void DestroyNow(GameObject go)
        {
            if (!go) return;
            foreach (var t in Tree(go.transform).Reverse())
            {
                foreach (var c in t.gameObject.components.ToList()) RemoveComponent(c);
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            go.transform.parent?.children.Remove(go.transform);
        }

        static void RemoveComponent(Component c)
        {
            // OnDisable is the only message a destroyed script gets here; Unity also calls
            // OnDestroy.
            if (c is Behaviour b && b.awake && b.enabled && c.go.activeInHierarchy && !c.go.destroyed) Call(b, "OnDisable");
            c.go.components.Remove(c);
            c.destroyed = true;
            StopRoutines(r => r.owner == c);
            invokes.RemoveAll(i => i.owner == c);
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag, active = source.active };
            copy.transform.localPos = source.transform.localPos;
            copy.transform.localRot = source.transform.localRot;
            copy.transform.localScl = source.transform.localScl;
            if (parent != null) copy.transform.SetParentRaw(parent);
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies field references as they are, so a copied script still
                // points at objects of the original tree; Unity's Instantiate redirects such
                // references to the matching clones.
                var field = (Component)c.CopyFields();
                field.go = copy;
                if (field is Behaviour b) b.awake = false;
                if (field is MonoBehaviour m) m.started = false;
                if (field is AudioSource audio) audio.oneShots = new List<AudioClip>();
                copy.components.Add(field);
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        internal static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Wake(c);
            foreach (var child in go.transform.children.ToList()) WakeTree(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awake) return;
            b.awake = true;
            Call(b, "Awake");
            if (b.enabled && b) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var c in go.components.ToList())
            {
                if (!(c is Behaviour b)) continue;
                if (nowActive && !b.awake) Wake(b);
                else if (nowActive && b.enabled) Call(b, "OnEnable");
                else if (!nowActive && b.awake)
                {
                    if (b.enabled) Call(b, "OnDisable");
                    StopRoutines(r => r.owner == b);
                    invokes.RemoveAll(i => i.owner == b);
                }
            }
            foreach (var child in go.transform.children.ToList())
            {
                if (child.gameObject.active) ActiveChanged(child.gameObject, nowActive);
            }
        }

        /// <summary>Calls the method on every script of the object, with the argument if it takes one.</summary>
        internal static void Send(GameObject go, string method, object arg = null)
        {
            foreach (var script in go.components.OfType<MonoBehaviour>().ToList()) Call(script, method, arg);
        }

        /// <summary>Finds the method by name, public or private; one returning IEnumerator runs as a
        /// coroutine unless run is false, when it is only returned.</summary>
        internal static object Call(Behaviour target, string method, object arg = null, bool run = true)
        {
            if (!(target is MonoBehaviour script)) return null;
            var info = Find(script.GetType(), method);
            if (info == null || (!run && info.ReturnType != typeof(IEnumerator))) return null;
            object result;
            try
            {
                result = info.Invoke(script, info.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // The script's exception leaves Frame at once and skips the rest of that frame;
                // Unity logs an exception thrown by an event function and carries on.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (run && result is IEnumerator routine) StartRoutine(script, routine, method);
            return result;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            return methods[(type, name)] = found;
        }

        /// <summary>Runs the routine to its first yield at once; a script on an inactive object
        /// starts none.</summary>
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            // A script on an inactive object just gets null here; Unity also logs an error.
            if (body == null || !owner.go.activeInHierarchy) return null;
            var routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        internal static void StopRoutines(Predicate<Routine> match)
        {
            foreach (var r in routines.Where(r => match(r))) r.done = true;
        }

        static void Step(Routine routine)
        {
            if (!routine.owner || !routine.owner.go.activeInHierarchy || !routine.body.MoveNext())
            {
                routine.done = true;
                return;
            }
            routine.resumeFrame = frame + 1;
            routine.wakeAt = routine.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
        }
    }
}
