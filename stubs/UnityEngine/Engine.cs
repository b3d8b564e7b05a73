// The stand-in engine's frame loop (no Unity class of this name): it keeps the live objects, calls the
// scripts' messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy),
// runs coroutines and Invoke calls, destroys objects at the end of the frame and loads scenes.
// The host calls RunFrame / RunFrames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
        static long wakes;

        internal class Routine
        {
            public MonoBehaviour Owner;
            public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
            public object Wait;
            public float ResumeTime;
            public int YieldFrame;
            public string MethodName;
            public Coroutine Handle;
            public bool Done;
        }

        class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Rate;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static List<GameObject> AllObjects()
        {
            return objects.Where(o => !o.destroyed).ToList();
        }

        /// <summary>Runs one frame: Start where due (in the order the scripts woke), FixedUpdate, Update,
        /// coroutines and Invoke calls, LateUpdate, end-of-frame coroutines, then destruction and a pending
        /// scene load.</summary>
        public static void RunFrame()
        {
            Time.Advance();
            foreach (Behaviour b in Live().Where(b => !b.started).OrderBy(b => b.wakeOrder))
            {
                if (!b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine && b is MonoBehaviour mb)
                    {
                        StartCoroutine(mb, routine);
                    }
                }
            }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
            // times a frame to keep pace with the fixed timestep.
            Message("FixedUpdate");
            Message("Update");
            foreach (Invocation inv in invocations.ToList())
            {
                if (inv.Time <= Time.time && invocations.Contains(inv))
                {
                    if (inv.Rate > 0f)
                    {
                        inv.Time += inv.Rate;
                    }
                    else
                    {
                        invocations.Remove(inv);
                    }
                    if (inv.Owner)
                    {
                        CallMessage(inv.Owner, inv.Method, null);
                    }
                }
            }
            foreach (Routine r in routines.ToList())
            {
                if (!r.Done && !(r.Wait is WaitForEndOfFrame) && Ready(r))
                {
                    Step(r);
                }
            }
            Message("LateUpdate");
            UpdateVisibility();
            foreach (Routine r in routines.ToList())
            {
                if (!r.Done && r.Wait is WaitForEndOfFrame)
                {
                    Step(r);
                }
            }
            routines.RemoveAll(r => r.Done);
            foreach (KeyValuePair<Object, float> entry in destroyQueue.ToList())
            {
                if (entry.Value <= Time.time)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
            objects.RemoveAll(o => o.destroyed);
            SceneManager.LoadPending();
        }

        /// <summary>Sets each active renderer's isVisible from whether an enabled camera sees its position
        /// (nothing is drawn), and sends OnBecameVisible / OnBecameInvisible to its object on a change.</summary>
        static void UpdateVisibility()
        {
            Camera[] cameras = Live().OfType<Camera>().Where(c => c.isActiveAndEnabled).ToArray();
            foreach (Renderer r in AllObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Renderer>()).ToList())
            {
                bool seen = r.enabled && cameras.Any(c =>
                {
                    Vector3 p = c.WorldToScreenPoint(r.transform.position);
                    // Only the renderer's position point is tested, in front of the camera and
                    // within the screen, whereas Unity tests the renderer's bounds, so an object
                    // partly on screen can count as visible there and not here.
                    return p.z > 0f && p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height;
                });
                if (seen != r.isVisible && !r.destroyed)
                {
                    r.isVisible = seen;
                    r.gameObject.SendMessage(seen ? "OnBecameVisible" : "OnBecameInvisible", null, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame();
            }
        }

        static List<Behaviour> Live()
        {
            return AllObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
        }

        static void Message(string name)
        {
            foreach (Behaviour b in Live())
            {
                if (b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    Call(b, name);
                }
            }
        }

        static bool Ready(Routine r)
        {
            switch (r.Wait)
            {
                case WaitForSeconds _:
                    return Time.time >= r.ResumeTime;
                case Coroutine c:
                    return c.routine == null || c.routine.Done;
                // Any other yielded value, null included, resumes on the next frame, whereas Unity
                // resumes a WaitForFixedUpdate after the next fixed step.
                default:
                    return Time.frameCount > r.YieldFrame;
            }
        }

        static void Step(Routine r)
        {
            while (true)
            {
                if (!r.Owner || r.Stack.Count == 0)
                {
                    r.Done = true;
                    return;
                }
                IEnumerator top = r.Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    r.Done = true;
                    return;
                }
                if (r.Done)
                {
                    return;
                }
                if (!moved)
                {
                    r.Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    r.Stack.Push(nested);
                    continue;
                }
                r.Wait = current;
                r.YieldFrame = Time.frameCount;
                if (current is WaitForSeconds wait)
                {
                    r.ResumeTime = Time.time + wait.seconds;
                }
                return;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { Owner = owner, MethodName = methodName };
            r.Handle = new Coroutine { routine = r };
            r.Stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.Handle;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object key)
        {
            foreach (Routine r in routines.Where(r => r.Owner == owner))
            {
                if (key is Coroutine c && r.Handle == c || key is IEnumerator e && r.Stack.Contains(e) || key is string s && r.MethodName == s)
                {
                    r.Done = true;
                }
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines.Where(r => r.Owner == owner))
            {
                r.Done = true;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invocations.Add(new Invocation { Owner = owner, Method = method, Time = Time.time + time, Rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToList())
                {
                    DestroyComponent(c);
                }
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                // Destroying a Transform destroys its whole object here, whereas Unity refuses to
                // destroy a Transform and logs an error asking for the GameObject to be destroyed
                // instead.
                if (c is Transform)
                {
                    DestroyNow(c.gameObject);
                    return;
                }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.enableNotified)
            {
                b.enableNotified = false;
                Call(b, "OnDisable");
            }
            if (c.awoken)
            {
                Call(c, "OnDestroy");
            }
            if (c is MonoBehaviour mb)
            {
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
            }
            c.destroyed = true;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.activeInHierarchy)
            {
                Wake(c);
            }
        }

        static void Wake(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            if (!c.awoken)
            {
                c.wakeOrder = ++wakes;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !b.enableNotified && b.gameObject.activeInHierarchy)
            {
                b.enableNotified = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is Behaviour b && b.enableNotified)
                {
                    b.enableNotified = false;
                    Call(b, "OnDisable");
                }
                if (c is MonoBehaviour mb)
                {
                    StopAllCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Deactivate(child.gameObject);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.gameObject == null || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (b.enabled)
            {
                Wake(b);
            }
            else if (b.enableNotified)
            {
                b.enableNotified = false;
                Call(b, "OnDisable");
            }
        }

        static object Call(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            return m == null ? null : Invoke(c, m, new object[0]);
        }

        /// <summary>Calls a method by name as SendMessage does: one without parameters, or one whose
        /// parameter takes the value.</summary>
        internal static object CallMessage(Component c, string name, object value)
        {
            MethodInfo plain = Find(c.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (value == null && plain != null)
            {
                return Invoke(c, plain, new object[0]);
            }
            foreach (MethodInfo m in Find(c.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                {
                    return Invoke(c, m, new[] { value });
                }
            }
            return plain == null ? null : Invoke(c, plain, new object[0]);
        }

        /// <summary>Calls a script's method as the engine does: an exception is logged, not thrown.</summary>
        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static MethodInfo[] Find(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (!methodCache.TryGetValue(key, out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                {
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && !m.IsAbstract && !m.ContainsGenericParameters && list.All(x => x.GetBaseDefinition() != m.GetBaseDefinition())));
                }
                methodCache[key] = found = list.ToArray();
            }
            return found;
        }
    }

    public sealed class Coroutine
    {
        internal Engine.Routine routine;
    }
}
