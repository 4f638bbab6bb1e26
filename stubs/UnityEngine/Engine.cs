// A stand-in for the Unity engine: game time, scene loads, saved preferences, random numbers and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The hooks through which a host program plays the engine's part: it starts the engine with
    /// its scene builder and lets game time pass.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float due, MonoBehaviour target, MethodInfo method)> invokes = new List<(float, MonoBehaviour, MethodInfo)>();
        internal static float time;
        internal static Action<string> buildScene;
        internal static string pendingScene;

        /// <summary>Forgets every object and pending call; buildScene builds a scene's objects by name.</summary>
        public static void Start(Action<string> sceneBuilder)
        {
            objects.Clear();
            invokes.Clear();
            time = 0;
            pendingScene = null;
            buildScene = sceneBuilder;
        }

        /// <summary>Lets game time pass: the due Invokes run, each followed by the scene load it asked for.</summary>
        public static void Pass(float seconds)
        {
            time += seconds;
            LoadPendingScene();
            while (invokes.Any(i => i.due <= time))
            {
                var next = invokes.Where(i => i.due <= time).OrderBy(i => i.due).First();
                invokes.Remove(next);
                next.method.Invoke(next.target, null);
                LoadPendingScene();
            }
        }

        static void LoadPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            objects.RemoveAll(o => !o.kept);
            invokes.RemoveAll(i => !objects.Contains(i.target.gameObject));
            SceneManager.activeScene = new Scene { name = pendingScene };
            pendingScene = null;
            buildScene(SceneManager.activeScene.name);
        }
    }

    /// <summary>Kept as key=value lines in the file named by UNITY_PLAYERPREFS, by default PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        static string Path => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, int> Read()
        {
            return File.Exists(Path)
                ? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>A whole number from min up to, but not including, max.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene activeScene;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        /// <summary>The scene is loaded, in place of every object not kept, once the current call has returned.</summary>
        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
