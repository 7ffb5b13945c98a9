// A plain stand-in for the Unity engine, not the engine: objects, components and the 2D transform
// that the game's scripts use, with the deep copy of Instantiate and the delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// This stub accepts only a GameObject; Unity also accepts a component, copies its object
        /// and returns the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject;
            var copies = new Dictionary<Object, Object>();
            var copy = source.CopyTree(null, copies);
            // A reference inside the copy to the original's own parts points to the copy's part.
            foreach (var part in copies.Values.OfType<MonoBehaviour>())
                for (var type = part.GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(part) is Object value && copies.TryGetValue(value, out var mapped))
                            field.SetValue(part, mapped);
            copy.name = source.name + "(Clone)";
            // Here the copy is always active, while Unity's copy keeps the original's active
            // state. So copies of the inactive prefabs the scenes build come out active.
            copy.active = true;
            copy.transform.localPosition = source.transform.position;
            copy.transform.localAngle = source.transform.angle;
            return copy as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original) as GameObject;
            copy.transform.position = position;
            // The rotation argument is ignored and the copy gets angle 0; Unity applies the given
            // rotation.
            copy.transform.localAngle = 0;
            return copy as T;
        }

        /// <summary>
        /// The cast means only GameObjects can be destroyed here; Unity's Destroy can also remove a
        /// single component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // An object destroyed twice goes at the earlier time.
            if (obj != null)
                Engine.doomed[(GameObject)obj] = Math.Min(Time.time + t, Engine.doomed.GetValueOrDefault((GameObject)obj, double.MaxValue));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This sends no OnEnable or OnDisable, which Unity sends when the active state changes.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Here the new script's Awake waits for the next Step; Unity calls it at once on an active
        /// object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>Calls the method of that name, private ones included, on every script of the object.</summary>
        public void SendMessage(string methodName, params object[] args)
        {
            // A method that no script has is skipped silently here; by default, Unity's
            // SendMessage logs an error when nothing receives it.
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, args);
        }

        Component Attach(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = (GameObject)MemberwiseClone();
            copies[this] = copy;
            copy.components = components.Select(part => part.Copy()).ToList();
            foreach (var (part, partCopy) in components.Zip(copy.components))
            {
                partCopy.gameObject = copy;
                copies[part] = partCopy;
            }
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            Engine.objects.Add(copy);
            foreach (var child in transform.children)
                child.gameObject.CopyTree(copy.transform, copies);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, routine = routine });
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.routine == routine);
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.calls.Add(new Engine.Routine { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    /// <summary>2D: a position, one angle about z in degrees, and a scale that moves no child.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public float localAngle;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public float angle => (parentTransform == null ? 0 : parentTransform.angle) + localAngle;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + Turn(localPosition, parentTransform.angle);
            set => localPosition = parentTransform == null ? value : Turn(value - parentTransform.position, -parentTransform.angle);
        }

        public Vector3 up
        {
            get => Turn(new Vector3(0, 1), angle);
            set => SetAngle(MathF.Atan2(-value.x, value.y) * 180 / MathF.PI);
        }

        public Vector3 right
        {
            get => Turn(new Vector3(1, 0), angle);
            set => SetAngle(MathF.Atan2(value.y, value.x) * 180 / MathF.PI);
        }

        /// <summary>Setting it keeps the world position and angle.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (oldPosition, oldAngle) = (position, angle);
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = oldPosition;
                SetAngle(oldAngle);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Rotate(float xAngle, float yAngle, float zAngle) => localAngle += zAngle;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Turn(position - point, angle * axis.z);
            localAngle += angle * axis.z;
        }

        void SetAngle(float worldAngle) => localAngle = worldAngle - (parentTransform == null ? 0 : parentTransform.angle);

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float cos = MathF.Cos(degrees * MathF.PI / 180), sin = MathF.Sin(degrees * MathF.PI / 180);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }

        internal override Component Copy()
        {
            var copy = (Transform)base.Copy();
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>A circle of the given radius about the object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class Renderer : Component
    {
        internal bool visible = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    /// <summary>A named blank placeholder.</summary>
    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        public string state;
        Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => flags[name] = value;
        public bool GetBool(string name) => flags.GetValueOrDefault(name);
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public override string ToString() => string.Join(" ", flags.Where(f => f.Value).Select(f => f.Key).Prepend(state ?? "-"));

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.flags = new Dictionary<string, bool>(flags);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying;
        /// <summary>
        /// This only sets the flag and plays no sound; in Unity isPlaying is read-only and follows
        /// real playback.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
