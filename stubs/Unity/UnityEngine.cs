// Stand-in for the Unity engine's object model (namespace UnityEngine): only the members that
// this project calls. It is not Unity: nothing is rendered and no scene file is read; a host
// program builds the objects in code and runs the frame loop of Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Objects, components, transforms, a camera, text, sprites and audio that a host builds in
    /// code; the GameObject constructor adds the Transform first, and transform reads the first
    /// component. Unlike Unity, Object does not override ==, so a destroyed object still compares
    /// unequal to null.
    /// </summary>
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return this.objectName; }
            set { this.objectName = value; }
        }

        public static Object Instantiate(Object original)
        {
            return Host.Instantiate(original);
        }

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame, Host.Destroy acts at once: a
        /// GameObject is marked, leaves the scene and loses its coroutines.
        /// </summary>
        public static void DestroyObject(Object obj)
        {
            Host.Destroy(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Components.OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Host.Register(this);
            this.AddComponent(typeof(Transform));
            foreach (Type type in components)
            {
                this.AddComponent(type);
            }
        }

        internal bool Destroyed { get; set; }

        public Transform transform
        {
            get { return (Transform)this.components[0]; }
        }

        public AudioSource audio
        {
            get { return this.GetComponent<AudioSource>(); }
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            this.components.Add(component);
            Host.Added(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public override string name
        {
            get { return this.gameObject.name; }
            set { this.gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// Position, rotation and scale relative to the parent; setting the parent keeps the local
    /// values (as Unity's SetParent(parent, false) does).
    /// </summary>
    public sealed class Transform : Component
    {
        public Transform parent;

        public Vector3 localPosition;

        public Quaternion localRotation;

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return this.parent == null ? this.localPosition : this.parent.TransformPoint(this.localPosition); }
            set { this.localPosition = this.parent == null ? value : this.parent.InverseTransformPoint(value); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            this.localRotation = this.localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
        }

        private Vector3 TransformPoint(Vector3 point)
        {
            return this.position + this.Rotation() * Vector3.Scale(this.Scale(), point);
        }

        private Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 scale = this.Scale();
            Vector3 local = Quaternion.Inverse(this.Rotation()) * (point - this.position);
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }

        private Quaternion Rotation()
        {
            return this.parent == null ? this.localRotation : this.parent.Rotation() * this.localRotation;
        }

        private Vector3 Scale()
        {
            return this.parent == null ? this.localScale : Vector3.Scale(this.parent.Scale(), this.localScale);
        }
    }

    /// <summary>
    /// An orthographic camera: orthographicSize is half the view's height in world units, and the
    /// screen is pixelWidth by pixelHeight.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;

        public int pixelWidth = 960;

        public int pixelHeight = 640;

        /// <summary>
        /// Unity returns the first enabled camera tagged MainCamera; this stub returns the first
        /// Camera component in the scene, with no tag or enabled check.
        /// </summary>
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = this.orthographicSize;
            float halfWidth = halfHeight * this.pixelWidth / this.pixelHeight;
            return this.transform.position + new Vector3(
                ((position.x / this.pixelWidth * 2) - 1) * halfWidth,
                ((position.y / this.pixelHeight * 2) - 1) * halfHeight,
                position.z);
        }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// No sound device here: Play only records that the source has been played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Once Play is called this stays true, whereas Unity's turns false when the clip ends or
        /// Stop is called.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            this.isPlaying = true;
        }
    }
}
