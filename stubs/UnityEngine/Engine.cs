// Stand-in for the Unity engine: the scene registry and the frame loop, which the host
// (examples/Play) drives. A frame is 1/60 s of game time: physics ticks every 0.02 s (FixedUpdate,
// then bodies move, then trigger enter and exit), Start, the mouse's enter and exit, Update,
// coroutines, deferred Destroys, then a requested scene load. A script's exception is printed and
// the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float FixedDeltaTime = 0.02f;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
            public bool done;
            public string name;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static Collider hovered;
        static string pendingScene;
        static int frame, ticks;

        public static string Scene { get; private set; }
        public static bool HasQuit { get; internal set; }

        /// <summary>The running scene's objects, active or not.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        static double Now => frame / 60.0;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Clears the input and loads the scene at once.</summary>
        public static void Start(string sceneName)
        {
            Input.Clear();
            HasQuit = false;
            pendingScene = null;
            Load(sceneName);
        }

        /// <summary>Runs the frames of that many seconds, or until the game quits.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !HasQuit; i--)
            {
                Frame();
            }
        }

        /// <summary>Takes a built object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                Prefab(child.gameObject);
            }
            return prefab;
        }

        public static void Frame()
        {
            frame++;
            Time.time = (float)Now;
            Time.deltaTime = FixedDeltaTime;
            bool ticked = false;
            while ((ticks + 1) * 0.02 <= Now + 1e-9)
            {
                ticks++;
                ticked = true;
                PhysicsTick();
            }
            Time.deltaTime = 1f / 60f;

            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Begin(behaviour);
            }
            MouseEvents();
            foreach (MonoBehaviour behaviour in Behaviours().Where(Running))
            {
                Call(behaviour, "Update");
            }
            ResumeCoroutines();
            DestroyDoomed();
            Input.EndFrame(ticked);

            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                Load(sceneName);
            }
        }

        static void Load(string sceneName)
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            overlaps.Clear();
            hovered = null;
            Scene = sceneName;
            Console.WriteLine("scene " + sceneName);
            scenes[sceneName]();
        }

        internal static void RequestLoad(string sceneName)
        {
            if (scenes.ContainsKey(sceneName))
            {
                pendingScene = sceneName;
            }
            else
            {
                Console.WriteLine($"error Scene '{sceneName}' couldn't be loaded: it is not a scene of this game");
            }
        }

        internal static void Add(GameObject go) => objects.Add(go);

        internal static IEnumerable<GameObject> Active() => objects.Where(go => go.activeInHierarchy);

        static IEnumerable<T> ActiveComponents<T>() => Active().SelectMany(go => go.components).OfType<T>();

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();

        static bool Running(MonoBehaviour behaviour) =>
            behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        /// <summary>Start, once, for a script that is enabled and active.</summary>
        static void Begin(MonoBehaviour behaviour)
        {
            if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        /// <summary>
        /// Calls a method found by name, private or public, on each enabled script of the object; a
        /// script that has not had its Start gets it first.
        /// </summary>
        internal static void Send(GameObject go, string methodName, params object[] args)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                Begin(behaviour);
                Call(behaviour, methodName, args);
            }
        }

        static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, methodName)] = method;
            }
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, type.Name + "." + methodName);
            }
        }

        static void Report(Exception e, string where) => Console.WriteLine($"error {e.GetType().Name} in {where}: {e.Message}");

        static void PhysicsTick()
        {
            // Only started scripts get FixedUpdate, and Begin runs after the ticks in Frame, so a
            // script first enabled in a frame misses that frame's ticks. Unity calls Start before
            // a script's first FixedUpdate.
            foreach (MonoBehaviour behaviour in Behaviours().Where(Running))
            {
                Call(behaviour, "FixedUpdate");
            }
            foreach (Rigidbody body in ActiveComponents<Rigidbody>().ToList())
            {
                body.position += body.velocity * FixedDeltaTime;
                body.velocity *= Math.Max(0f, 1f - body.drag * FixedDeltaTime);
            }

            List<Collider> colliders = ActiveComponents<Collider>().ToList();
            var current = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool moving = a.GetComponent<Rigidbody>() is not null || b.GetComponent<Rigidbody>() is not null;
                    if (moving && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        current.Add((a, b));
                        if (!overlaps.Contains((a, b)))
                        {
                            entered.Add((a, b));
                        }
                    }
                }
            }
            var exited = overlaps.Where(pair => !current.Contains(pair)
                && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2)).ToList();
            overlaps = current;
            foreach ((Collider a, Collider b) in entered)
            {
                // Every new overlap involving a body sends OnTriggerEnter, since this Collider has
                // no trigger setting. Unity sends OnCollisionEnter and OnCollisionExit instead
                // when neither collider is a trigger.
                Send(a.gameObject, "OnTriggerEnter", b);
                Send(b.gameObject, "OnTriggerEnter", a);
            }
            foreach ((Collider a, Collider b) in exited)
            {
                Send(a.gameObject, "OnTriggerExit", b);
                Send(b.gameObject, "OnTriggerExit", a);
            }
        }

        /// <summary>The nearest collider under the cursor's ray, which does not start inside it, gets OnMouseEnter,
        /// and OnMouseExit when it no longer is.</summary>
        static void MouseEvents()
        {
            Camera camera = Camera.main;
            Collider hit = null;
            if (camera != null)
            {
                Ray ray = camera.ScreenPointToRay(Input.mousePosition);
                float nearest = float.MaxValue;
                foreach (Collider collider in ActiveComponents<Collider>())
                {
                    Vector3 toCentre = collider.transform.position - ray.origin;
                    float along = Vector3.Dot(toCentre, ray.direction);
                    float squared = Vector3.Dot(toCentre, toCentre), radiusSquared = collider.radius * collider.radius;
                    bool outside = squared >= radiusSquared;
                    if (outside && along >= 0 && squared - along * along < radiusSquared && along < nearest)
                    {
                        nearest = along;
                        hit = collider;
                    }
                }
            }
            if (hit == hovered)
            {
                return;
            }
            if (hovered != null)
            {
                Send(hovered.gameObject, "OnMouseExit");
            }
            hovered = hit;
            if (hit != null)
            {
                Send(hit.gameObject, "OnMouseEnter");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name = null)
        {
            var routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopCoroutine(IEnumerator body)
        {
            foreach (Routine routine in routines.Where(r => ReferenceEquals(r.body, body)))
            {
                routine.done = true;
            }
        }

        /// <summary>Stops the owner's coroutines that were started by that method name.</summary>
        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (Routine routine in routines.Where(r => ReferenceEquals(r.owner, owner) && r.name == name))
            {
                routine.done = true;
            }
        }

        /// <summary>Runs a coroutine to its next yield: WaitForSeconds waits that long, anything else a frame.</summary>
        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(e, routine.owner.GetType().Name + " coroutine");
                more = false;
            }
            routine.done = !more;
            routine.frame = frame;
            // Any yielded value other than WaitForSeconds, including a nested coroutine, waits
            // only one frame here. Unity waits for a yielded Coroutine to finish.
            routine.until = more && routine.body.Current is WaitForSeconds wait ? Now + wait.seconds : 0;
        }

        /// <summary>A coroutine ends with its object, destroyed or deactivated.</summary>
        static void ResumeCoroutines()
        {
            for (int i = 0; i < routines.Count; i++)
            {
                Routine routine = routines[i];
                if (!routine.done && !routine.owner.gameObject.activeInHierarchy)
                {
                    routine.done = true;
                }
                if (!routine.done && routine.frame < frame && Now + 1e-6 >= routine.until)
                {
                    Step(routine);
                }
            }
            routines.RemoveAll(r => r.done);
        }

        /// <summary>A later Destroy never puts off an earlier one.</summary>
        internal static void Destroy(GameObject go, float delay)
        {
            double at = Now + delay;
            if (!doomed.TryGetValue(go, out double due) || at < due)
            {
                doomed[go] = at;
            }
        }

        static void DestroyDoomed()
        {
            foreach (GameObject go in doomed.Where(pair => pair.Value <= Now + 1e-6).Select(pair => pair.Key).ToList())
            {
                doomed.Remove(go);
                Kill(go);
            }
        }

        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                Kill(child.gameObject);
            }
            go.destroyed = true;
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.CopyPose(source.transform, parent);
            foreach (Component component in source.components.Skip(1))
            {
                var clone = (Component)component.Copy();
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                if (clone is Renderer renderer)
                {
                    renderer.material = new Material { color = renderer.material.color };
                }
                copy.Attach(clone);
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }
    }
}
