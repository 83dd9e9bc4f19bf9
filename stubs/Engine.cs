// Stand-in for the Unity engine (see README): time, input, randomness, quitting, and the frame loop
// with a plain physics step that the host program runs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>A fixed frame of 1/60 s, scaled, so that runs repeat exactly.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>The host holds these keys in the next frame; with press, they all go down anew.</summary>
        public static void Hold(ICollection<KeyCode> keys, bool press)
        {
            up = held.Except(keys).ToHashSet();
            down = keys.Where(k => press || !held.Contains(k)).ToHashSet();
            held = keys.ToHashSet();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host ends on it.</summary>
        public static bool quit;
        public static void Quit() => quit = true;
    }

    /// <summary>The frame loop as the engine runs it; the host calls Frame once a frame.</summary>
    public static class Engine
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static void Frame()
        {
            SceneManager.LoadPending();
            Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
            Physics(Time.deltaTime);
            Each(b => b.Call("Update"));
            Each(b => b.StepCoroutines());
            Each(b => b.Call("LateUpdate"));
        }

        static void Each(System.Action<MonoBehaviour> act)
        {
            foreach (var b in Live<MonoBehaviour>())
                if (b.gameObject.active) act(b);
        }

        static List<T> Live<T>() => GameObject.scene.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToList();

        /// <summary>
        /// Moves each simulated body by gravity and its forces; a touching body is put back where it
        /// was before the step, with velocity zero, and then gets the contacts of its box: Enter on
        /// the first frame of an overlap, Stay on later ones.
        /// </summary>
        static void Physics(float dt)
        {
            var boxes = Live<BoxCollider2D>();
            foreach (var body in Live<Rigidbody2D>().Where(b => b.simulated))
            {
                var t = body.transform;
                var before = t.position;
                body.velocity = (Vector3)body.velocity + (gravity + body.force * (1 / body.mass)) * dt;
                body.force = default;
                t.position = before + (Vector3)body.velocity * dt;
                t.rotation = new Quaternion { z = t.rotation.z + body.angularVelocity * dt };
                var box = body.GetComponent<BoxCollider2D>();
                if (box == null) continue;
                var touching = boxes.Where(b => b.gameObject != body.gameObject && box.Overlaps(b)).ToList();
                if (touching.Count > 0)
                {
                    t.position = before;
                    body.velocity = default;
                }
                foreach (var other in touching)
                {
                    var message = box.touching.Contains(other) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                    body.gameObject.SendMessage(message, new Collision2D { gameObject = other.gameObject });
                    other.gameObject.SendMessage(message, new Collision2D { gameObject = body.gameObject });
                }
                box.touching = touching;
            }
        }
    }
}
