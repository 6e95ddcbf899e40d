// The host's part of the Unity stand-in: what the Unity player does around a project's scripts,
// not Unity's API. A host program (example/, tests/) builds the scene's objects in code inside
// Load, then runs frames and acts as the player: clicks buttons, moves the mouse, presses keys,
// types text. Per frame, as in Unity: Start before a behaviour's first Update, then Update, then
// the coroutines that wait for the next frame, for seconds of the simulated clock or until a
// condition holds, then those that wait for the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Simulated seconds that one frame lasts.</summary>
        public const float FrameTime = 0.05f;

        private static readonly List<GameObject> Scene = new List<GameObject>();
        private static readonly List<MonoBehaviour> NotStarted = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, MethodInfo> Messages = new Dictionary<string, MethodInfo>();
        private static List<Component> loading;
        private static long stamp;

        /// <summary>The live objects of the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return Scene.ToArray(); }
        }

        internal static IEnumerable<Component> Components
        {
            get { return Scene.SelectMany(o => o.components).ToArray(); }
        }

        /// <summary>
        /// Builds a scene: the components made inside get their Awake once all of them exist and
        /// their fields are set, as when Unity loads a scene.
        /// </summary>
        public static void Load(Action build)
        {
            loading = new List<Component>();
            build();
            List<Component> added = loading;
            loading = null;
            foreach (Component component in added)
            {
                if (!component.gameObject.Destroyed)
                {
                    Send(component, "Awake");
                }
            }
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            long frameStart = stamp;
            foreach (MonoBehaviour behaviour in NotStarted.ToArray())
            {
                NotStarted.Remove(behaviour);
                var routine = Send(behaviour, "Start") as IEnumerator;
                if (routine != null && !behaviour.gameObject.Destroyed)
                {
                    StartCoroutine(behaviour, routine);
                }
            }

            foreach (MonoBehaviour behaviour in Components.OfType<MonoBehaviour>())
            {
                if (behaviour.enabled && !behaviour.gameObject.Destroyed)
                {
                    Send(behaviour, "Update");
                }
            }

            if (Coroutines.Any(c => c.Wait is WaitUntil))
            {
                System.Threading.Thread.Sleep(1);
            }

            Resume(frameStart, c => c.Wait == null || (c.Wait is WaitForSeconds && Time.time >= c.Until) || (c.Wait is WaitUntil && ((WaitUntil)c.Wait).Predicate()));
            Resume(stamp, c => c.Wait is WaitForEndOfFrame);
            Input.MouseUp = false;
            Input.KeyDown = KeyCode.None;
            Input.inputString = string.Empty;
        }

        /// <summary>
        /// Runs frames until no coroutine is left (every move, fade and pause has ended), or until
        /// the simulated seconds given have passed; true when the scene is idle.
        /// </summary>
        public static bool RunUntilIdle(float seconds)
        {
            float end = Time.time + seconds;
            do
            {
                Frame();
            }
            while ((Coroutines.Count > 0 || NotStarted.Count > 0) && Time.time < end);
            return Coroutines.Count == 0;
        }

        /// <summary>A click: press and release over an enabled button.</summary>
        public static void Click(tk2dSimpleButton button)
        {
            if (button.Enabled)
            {
                Guard(button.Down);
                Guard(button.ClickEnable);
            }

            Input.MouseUp = true;
        }

        /// <summary>Presses the mouse over an enabled button and holds it.</summary>
        public static void Press(tk2dSimpleButton button)
        {
            if (button.Enabled)
            {
                Guard(button.Down);
            }
        }

        /// <summary>Moves the mouse to a point of the screen, in pixels.</summary>
        public static void MoveMouse(Vector3 position)
        {
            Input.mousePosition = position;
        }

        /// <summary>Releases the mouse: GetMouseButtonUp(0) holds in the next frame.</summary>
        public static void Release()
        {
            Input.MouseUp = true;
        }

        public static void PressKey(KeyCode key)
        {
            Input.KeyDown = key;
        }

        /// <summary>Text typed on the keyboard, seen in Input.inputString in the next frame.</summary>
        public static void Type(string text)
        {
            Input.inputString = text ?? string.Empty;
        }

        /// <summary>Calls OnBecameVisible or OnBecameInvisible, as when a camera starts or stops seeing the object.</summary>
        public static void SetVisible(GameObject gameObject, bool visible)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                Send(component, visible ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }

        /// <summary>Quits the player: PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
        }

        /// <summary>Empties the scene, restarts the clock and forgets unsaved PlayerPrefs.</summary>
        public static void Reset()
        {
            Scene.Clear();
            NotStarted.Clear();
            Coroutines.Clear();
            Time.time = 0;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.MouseUp = false;
            Input.KeyDown = KeyCode.None;
            Input.inputString = string.Empty;
            PlayerPrefs.Reload();
        }

        internal static void Register(GameObject gameObject)
        {
            Scene.Add(gameObject);
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour)
            {
                NotStarted.Add((MonoBehaviour)component);
            }

            if (loading != null)
            {
                loading.Add(component);
            }
            else
            {
                Send(component, "Awake");
            }
        }

        internal static void Destroy(Object obj)
        {
            var gameObject = obj as GameObject;
            if (gameObject == null)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }

            gameObject.Destroyed = true;
            Scene.Remove(gameObject);
            NotStarted.RemoveAll(b => b.gameObject == gameObject);
            Coroutines.RemoveAll(c => c.Owner.gameObject == gameObject);
        }

        /// <summary>
        /// Clones the object's GameObject with its components: public fields are copied (but for
        /// delegates), and those that point into the original point into the clone. The clone
        /// has no parent and stands where the original stands; its components get their Awake.
        /// </summary>
        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var clone = new GameObject(source.name + "(Clone)");
            clone.transform.localPosition = source.transform.position;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            List<Component> pending = loading;
            loading = new List<Component>();
            foreach (Component component in source.components.Skip(1))
            {
                clone.AddComponent(component.GetType());
            }

            for (int i = 1; i < source.components.Count; i++)
            {
                foreach (FieldInfo field in source.components[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(source.components[i]);
                    if (value is GameObject && value == source)
                    {
                        value = clone;
                    }
                    else if (value is Component && ((Component)value).gameObject == source)
                    {
                        value = clone.components[source.components.IndexOf((Component)value)];
                    }

                    if (!(value is Delegate))
                    {
                        field.SetValue(clone.components[i], value);
                    }
                }
            }

            List<Component> added = loading;
            loading = pending;
            foreach (Component component in added)
            {
                Added(component);
            }

            return original is GameObject ? (Object)clone : clone.components[source.components.IndexOf((Component)original)];
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        /// <summary>Steps the coroutines that were waiting before the stamp given and are ready.</summary>
        private static void Resume(long before, Func<Coroutine, bool> ready)
        {
            foreach (Coroutine coroutine in Coroutines.ToArray())
            {
                if (coroutine.Stamp <= before && Coroutines.Contains(coroutine) && ready(coroutine))
                {
                    Step(coroutine);
                }
            }
        }

        private static void Step(Coroutine coroutine)
        {
            bool next = false;
            Guard(() => next = !coroutine.Owner.gameObject.Destroyed && coroutine.Routine.MoveNext());
            if (!next)
            {
                Coroutines.Remove(coroutine);
                return;
            }

            coroutine.Wait = coroutine.Routine.Current;
            coroutine.Stamp = ++stamp;
            var seconds = coroutine.Wait as WaitForSeconds;
            coroutine.Until = seconds == null ? 0 : Time.time + seconds.Seconds;
        }

        /// <summary>Calls a message method (Awake, Start, Update...) the component or its bases declare.</summary>
        private static object Send(Component component, string message)
        {
            string key = component.GetType().FullName + "." + message;
            MethodInfo method;
            if (!Messages.TryGetValue(key, out method))
            {
                for (System.Type type = component.GetType(); method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                }

                Messages[key] = method;
            }

            object result = null;
            Guard(() => result = method == null ? null : method.Invoke(component, null));
            return result;
        }

        /// <summary>
        /// As in the Unity player, an exception in a script is logged and the game goes on.
        /// </summary>
        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
            }
        }
    }
}
