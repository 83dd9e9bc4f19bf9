// Stand-in for the Unity engine (see README): game objects and the components that the scripts in
// src/ and the start's scenes use. Nothing is drawn and no sound is made.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>The objects of the loaded scene.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        /// <summary>An inactive object is skipped by Find and gets no Start, Update or messages.</summary>
        public bool active = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.Find(o => o.active && o.name == name);

        /// <summary>Calls the method of that name on each behaviour of this object.</summary>
        public void SendMessage(string method, object value = null)
        {
            if (active)
                foreach (var behaviour in components.OfType<MonoBehaviour>()) behaviour.Call(method, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>Position and turn, kept relative to the parent: children follow their parent.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        float localAngle;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        float parentAngle => parentTransform == null ? 0 : parentTransform.rotation.z;

        /// <summary>Setting it keeps the world position and turn.</summary>
        public Transform parent
        {
            get => parentTransform;
            set { var p = position; var r = rotation; parentTransform = value; position = p; rotation = r; }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : new Quaternion { z = -parentAngle } * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => new Quaternion { z = localAngle + parentAngle };
            set => localAngle = value.z - parentAngle;
        }

        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => localAngle += zAngle;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<(IEnumerator routine, float wait)> routines = new List<(IEnumerator, float)>();

        /// <summary>Calls the method of that name, public or not, as the engine finds them by name.</summary>
        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void StartCoroutine(IEnumerator routine) => Resume(routine);

        void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
        }

        /// <summary>Counts the waits down in scaled time and resumes those that are over.</summary>
        internal void StepCoroutines()
        {
            var due = routines.ToList();
            routines.Clear();
            foreach (var (routine, wait) in due)
                if (wait - Time.deltaTime > 1e-5f) routines.Add((routine, wait - Time.deltaTime));
                else Resume(routine);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1f;
        /// <summary>A body that isn't simulated doesn't move by itself.</summary>
        public bool simulated = true;
        internal Vector3 force;
        public void AddForce(Vector2 force) => this.force += force;
    }

    /// <summary>An axis-aligned box of the given size around the object's position.</summary>
    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        internal List<BoxCollider2D> touching = new List<BoxCollider2D>();

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioSource : Component
    {
        public bool mute;
        public bool played;
        public void Play() => played = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.scene.Where(o => o.active).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }
}
