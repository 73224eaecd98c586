// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components, script messages,
// coroutines, invokes and the frame loop, with only the members the game's scripts use. Engine is the
// host's handle: it resets the state and steps frames by a simulated time step, so nothing sleeps.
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
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invocations = new List<Invocation>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static double now, physicsNow;
        internal static int frame;
        const float fixedStep = 0.02f;

        /// <summary>Starts from a clean engine whose build holds these scenes; the first is active.</summary>
        public static void Reset(params string[] sceneNames)
        {
            foreach (var go in objects.ToList()) go.Kill();
            routines.Clear();
            invocations.Clear();
            doomed.Clear();
            now = physicsNow = 0;
            frame = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            Input.acceleration = Vector3.zero;
            Input.mousePosition = Vector3.zero;
            Input.mouseButtonDown = false;
            Application.hasQuit = false;
            Application.openedURL = null;
            PlayerPrefs.values.Clear();
            SceneManager.Reset(sceneNames);
            Advertisements.Advertisement.Reset();
            SpeechRecognizer.Destroy();
        }

        /// <summary>Runs one frame of the given length in seconds; as in Unity, FixedUpdate runs once per
        /// 0.02 s of simulated time, so a frame may hold several physics steps or none.</summary>
        public static void Frame(float step = 0.02f)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            now += Time.deltaTime;
            foreach (var b in Live())
                if (!b.started) { b.started = true; b.Call("Start"); }
            // No frame is capped here, unlike Unity, which limits a frame's delta time with
            // Time.maximumDeltaTime: Frame(1f) raises now by a full second and runs 50 FixedUpdate
            // steps in that one frame, and Time.deltaTime reads 1.
            for (; physicsNow + fixedStep <= now + 1e-6; physicsNow += fixedStep)
                foreach (var b in Live())
                    if (b.started) b.Call("FixedUpdate");
            foreach (var b in Live())
                if (b.started) b.Call("Update");
            foreach (var r in routines.ToList())
                if (!r.endOfFrame && r.Due) r.Advance();
            foreach (var i in invocations.ToList())
                if (i.Due) i.Fire();
            foreach (var b in Live())
                if (b.started) b.Call("LateUpdate");
            foreach (var r in routines.Where(r => r.endOfFrame).ToList())
                r.Advance();
            foreach (var o in doomed.ToList()) o.Kill();
            doomed.Clear();
            SceneManager.Change();
            Input.mouseButtonDown = false;
        }

        /// <summary>Runs frames of the given step until that many simulated seconds have passed.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame(step);
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
                .Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);

        internal static void Activate(GameObject go, bool on)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (on && !b.awake) { b.awake = true; b.Call("Awake"); }
                if (b.enabled) b.Call(on ? "OnEnable" : "OnDisable");
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }
    }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Alive(Object o) => (object)o != null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) ? (object)a == b : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys the object at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object o)
        {
            if (Alive(o)) Engine.doomed.Add(o);
        }

        public static void DontDestroyOnLoad(Object o) =>
            ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            var clone = original.Clone(null, copies);
            foreach (var c in copies.Values.OfType<Component>()) c.Remap(copies);
            clone.name = original.name + "(Clone)";
            if (clone.activeInHierarchy) Engine.Activate(clone, true);
            return clone;
        }

        internal virtual void Kill() => destroyed = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool selfActive = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => selfActive;
        internal bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Awake on first activation, OnEnable / OnDisable on each change, down the hierarchy.</summary>
        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            selfActive = value;
            if (before != activeInHierarchy) Engine.Activate(this, value);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>On an active object Awake and OnEnable run at once; on an inactive one, when it is first activated.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            if (c is MonoBehaviour b && activeInHierarchy)
            {
                b.awake = true;
                b.Call("Awake");
                if (b.enabled) b.Call("OnEnable");
            }
            return c;
        }

        /// <summary>A UI component gives its object a RectTransform.</summary>
        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            if (c is EventSystems.UIBehaviour && !(transform is RectTransform))
                transform = transform.MoveTo(Attach(new RectTransform()));
            return c;
        }

        /// <summary>Calls the named method, private ones too, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no script here has is passed over in silence, while Unity's
            // SendMessage by default logs an error that the message had no receiver.
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                if (value == null) b.Call(methodName); else b.Call(methodName, value);
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Copies this hierarchy and records each object and component's copy.</summary>
        internal GameObject Clone(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, selfActive = selfActive };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(parent, false);
            foreach (var c in components.Where(c => !(c is Transform))) copies[c] = copy.Attach(c.Copy());
            (copies[this], copies[transform]) = (copy, copy.transform);
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform, copies);
            return copy;
        }

        /// <summary>As in Unity, an active object's scripts get OnDisable when it is destroyed or its
        /// scene unloads.</summary>
        internal override void Kill()
        {
            if (destroyed) return;
            if (activeInHierarchy) Engine.Activate(this, false);
            Remove();
        }

        void Remove()
        {
            base.Kill();
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
            foreach (var c in components) c.destroyed = true;
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>This object first, then its children depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            // Children are searched whether they are active or not, while Unity's
            // GetComponentInChildren by default passes over inactive objects, the object itself
            // included.
            foreach (var child in transform.children)
                if (found == null) found = child.GetComponentInChildren<T>();
            return found;
        }

        internal virtual Component Copy()
        {
            var c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b) b.awake = b.started = false;
            return c;
        }

        /// <summary>Points this copy's references (fields and arrays of them) into the copied hierarchy at their
        /// copies, as Unity's Instantiate does; references to anything outside stay.</summary>
        internal void Remap(Dictionary<Object, Object> copies)
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(own))
                    if (f.GetValue(this) is Object o && copies.TryGetValue(o, out var copy)) f.SetValue(this, copy);
                    else if (f.GetValue(this) is Object[] array)
                    {
                        array = (Object[])array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if ((object)array[i] != null && copies.TryGetValue(array[i], out var item)) array[i] = item;
                        f.SetValue(this, array);
                    }
        }

        /// <summary>A destroyed script that is on gets OnDisable, as in Unity.</summary>
        internal override void Kill()
        {
            if (!destroyed && this is MonoBehaviour b && b.enabled && gameObject.activeInHierarchy) b.Call("OnDisable");
            base.Kill();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine to its first yield now, and on from there as its waits end.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Nothing is returned, while Unity's StartCoroutine returns a Coroutine handle that
            // can be passed to StopCoroutine or yielded on.
            var r = new Routine(this, routine);
            Engine.routines.Add(r);
            r.Advance();
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invocations.Add(new Invocation(this, methodName, Engine.now + time, repeatRate));

        public void CancelInvoke() => Engine.invocations.RemoveAll(i => i.owner == (object)this);

        public void CancelInvoke(string methodName) =>
            Engine.invocations.RemoveAll(i => i.owner == (object)this && i.method == methodName);

        /// <summary>Calls the named method with these arguments, if this script has one; as in Unity, an
        /// exception it throws is logged and the caller goes on.</summary>
        internal void Call(string methodName, params object[] args)
        {
            var key = (GetType(), methodName, args.Length);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            try
            {
                m?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        internal void Log(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + GetType().Name + ")");
    }

    sealed class Routine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator body;
        double resumeAt;
        int yieldFrame;
        internal bool endOfFrame;

        internal Routine(MonoBehaviour owner, IEnumerator body)
        {
            this.owner = owner;
            this.body = body;
        }

        internal bool Due => yieldFrame < Engine.frame && Engine.now + 1e-6 >= resumeAt;

        /// <summary>A step that throws is logged and ends the routine, as in Unity.</summary>
        internal void Advance()
        {
            bool more = false;
            try
            {
                // A routine runs on here as long as its owner is not destroyed, while Unity stops
                // an object's coroutines when that object is deactivated.
                more = !owner.destroyed && body.MoveNext();
            }
            catch (Exception e)
            {
                owner.Log(e);
            }
            if (!more)
            {
                Engine.routines.Remove(this);
                return;
            }
            yieldFrame = Engine.frame;
            endOfFrame = body.Current is WaitForEndOfFrame;
            // Only WaitForSeconds and WaitForEndOfFrame are told apart here: any other yielded
            // value, a nested IEnumerator or a Coroutine included, waits just one frame, while
            // Unity waits for a nested routine to finish.
            resumeAt = body.Current is WaitForSeconds w ? Engine.now + w.seconds : 0;
        }
    }

    sealed class Invocation
    {
        internal readonly MonoBehaviour owner;
        internal readonly string method;
        readonly float rate;
        double at;

        internal Invocation(MonoBehaviour owner, string method, double at, float rate)
        {
            this.owner = owner;
            this.method = method;
            this.at = at;
            this.rate = rate;
        }

        internal bool Due => Engine.now + 1e-6 >= at;

        internal void Fire()
        {
            if (owner.destroyed) { Engine.invocations.Remove(this); return; }
            at += rate;
            owner.Call(method);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public static class Time
    {
        public static float time => (float)Engine.now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal Vector3 localScale = Vector3.one;

        public Transform parent => parentTransform;

        /// <summary>Keeps the world position and rotation unless told otherwise.</summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            var pos = position;
            var rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
        }

        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
        }

        /// <summary>Moves along this transform's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>A direct child of that name, active or not.</summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal Transform MoveTo(Transform t)
        {
            t.localPosition = localPosition;
            t.localRotation = localRotation;
            t.localScale = localScale;
            t.parentTransform = parentTransform;
            parentTransform?.children.Insert(parentTransform.children.IndexOf(this), t);
            parentTransform?.children.Remove(this);
            foreach (var c in children) c.parentTransform = t;
            t.children.AddRange(children);
            gameObject.components.Remove(this);
            return t;
        }
    }

    /// <summary>The transform of a UI object.</summary>
    public class RectTransform : Transform { }
}
