// A stand-in for the Unity engine's player loop (not the engine): the scene, its frames, and the host's side of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each Step advances exactly this much game time, whereas Unity's frame time varies with
        /// the frame rate.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        // The host registers a builder for each scene index.
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static int Frame { get; private set; }
        public static double Time => Frame / 60.0;

        internal static int activeScene, pendingScene = -1;
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(double due, MonoBehaviour owner, Action run)> timers = new List<(double, MonoBehaviour, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Clears the scene and builds the scene of that index.
        public static void Load(int index)
        {
            foreach (GameObject gameObject in Objects)
            {
                gameObject.inScene = false;
            }
            Objects.Clear();
            doomed.Clear();
            timers.Clear();
            pendingScene = -1;
            activeScene = index;
            Scenes[index]();
        }

        // One frame of 1/60 s; the host passes on its taps and contacts in events, after Start and before Update.
        public static void Step(Action events = null)
        {
            Frame++;
            List<GameObject> live = Objects.Where(g => g.activeInHierarchy).ToList();
            foreach (MonoBehaviour behaviour in Behaviours(live).Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            events?.Invoke();
            foreach (MonoBehaviour behaviour in Behaviours(live).Where(b => b.started && b.gameObject.inScene))
            {
                Call(behaviour, "Update");
            }
            foreach (var timer in timers.Where(t => t.due <= Time + 0.000001).ToList())
            {
                timers.Remove(timer);
                if (timer.owner.gameObject.inScene)
                {
                    timer.run();
                }
            }
            // Bodies move here after Update and after the timers, whereas Unity steps its physics
            // before Update.
            foreach (Rigidbody2D body in Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.transform.position += (Vector3)(body.velocity * FrameTime);
                body.transform.rotation.eulerAngles.z += body.angularVelocity * FrameTime;
            }
            foreach (GameObject gameObject in doomed.ToList())
            {
                gameObject.transform.parent = null;
                Remove(gameObject);
            }
            doomed.Clear();
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
        }

        static List<MonoBehaviour> Behaviours(List<GameObject> live) =>
            live.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        internal static void Add(GameObject gameObject)
        {
            gameObject.inScene = true;
            Objects.Add(gameObject);
        }

        // Takes an object and its children out of the scene: the host keeps its prefabs so.
        public static void Remove(GameObject gameObject)
        {
            gameObject.inScene = false;
            Objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        internal static void Call(MonoBehaviour behaviour, string name, object value = null)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            object[] arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void After(MonoBehaviour owner, float seconds, Action run) => timers.Add((Time + seconds, owner, run));

        // Runs a coroutine to its next yield; WaitForSeconds counts game time, anything else waits a frame.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                After(owner, routine.Current is WaitForSeconds wait ? wait.seconds : 0f, () => Resume(owner, routine));
            }
        }

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (type != typeof(MonoBehaviour))
                        {
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
                        }
                    }
                }
            }
            // Awake runs on every copied script even when the copy is inactive, whereas Unity
            // waits to call Awake until the object is active.
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
            {
                Call(behaviour, "Awake");
            }
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                var made = (Component)Activator.CreateInstance(component.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                copies[component] = made;
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), copies), i);
                }
                return copy;
            }
            return value is Object obj && copies.TryGetValue(obj, out Object copied) ? copied : value;
        }
    }
}
