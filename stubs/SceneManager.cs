// Stand-in for the Unity engine (see README): scenes are built in code by the host, which registers
// each under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;
        public static string activeScene { get; private set; }

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>The scene replaces the current one at the start of the next frame.</summary>
        public static void LoadScene(string name) => pending = name;

        internal static void LoadPending()
        {
            if (pending == null) return;
            activeScene = pending;
            pending = null;
            GameObject.scene.Clear();
            scenes[activeScene]();
        }
    }
}
