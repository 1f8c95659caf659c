// Stand-in for the Unity engine's player loop: the build's scenes, scene loading, the frame
// (triggers, script lifecycle, coroutines, delayed destroys) and the input of one frame.
// Not part of Unity's API; the player drives the game through it. See DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The build's scene list and the player's builder of a scene's objects.</summary>
        public static string[] Scenes;
        static Action<int> build;
        /// <summary>The loaded scene's objects, inactive ones included.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool Quitting;

        static double now;
        static int? pending;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(GameObject doomed, double at)> destroys = new List<(GameObject, double)>();
        static readonly List<(GameObject body, Collider trigger)> inside = new List<(GameObject, Collider)>();

        internal static IEnumerable<GameObject> Active => Objects.Where(g => g.activeInHierarchy).ToArray();
        static IEnumerable<MonoBehaviour> Scripts => Active.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
        internal static void Show(string line) => Console.WriteLine(line);

        /// <summary>Loads scene 0 of the given list.</summary>
        public static void Start(string[] scenes, Action<int> builder)
        {
            Scenes = scenes;
            build = builder;
            Time.timeScale = 1;
            Quitting = false;
            Load(0);
        }

        internal static void LoadLater(int index, string name = null)
        {
            if (index < 0 || index >= Scenes.Length) Debug.Log("scene " + (name ?? index.ToString()) + " is not in the build");
            else pending = index;
        }

        static void Load(int index)
        {
            Objects.Clear();
            routines.Clear();
            destroys.Clear();
            inside.Clear();
            Input.mousePosition = new Vector3(-1000, -1000, 0);
            Application.loadedLevel = index;
            Debug.Log("scene " + index + " " + Scenes[index] + " loaded");
            build(index);
            foreach (var script in Scripts) Awake(script);
        }

        static void Awake(MonoBehaviour script)
        {
            script.awoken = true;
            script.Call("Awake");
        }

        /// <summary>One frame of 0.02 s game time, scaled by Time.timeScale; true when a scene was loaded at its end.</summary>
        public static bool Frame()
        {
            now += Time.deltaTime;
            foreach (var (body, trigger) in inside.ToArray())
                if (!trigger.enabled || !trigger.gameObject.activeInHierarchy) inside.Remove((body, trigger));
                else if (Time.timeScale > 0) body.SendMessage("OnTriggerStay", trigger); // physics stands still at timeScale 0
            foreach (var script in Scripts.Where(s => !s.awoken)) Awake(script);
            foreach (var script in Scripts.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in Scripts)
                if (script.enabled && script.started && script.gameObject.activeInHierarchy) script.Call("Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (now + 1e-6 >= r.wake)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            }
            foreach (var d in destroys.ToArray().Where(d => now + 1e-6 >= d.at))
            {
                destroys.Remove(d);
                d.doomed.destroyed = true;
                Objects.Remove(d.doomed);
            }
            Input.mouseDown = false;
            Input.key = null;
            if (pending is int index)
            {
                pending = null;
                Load(index);
                return true;
            }
            return false;
        }

        /// <summary>Runs a coroutine to its next yield; WaitForSeconds counts scaled time.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine == null || !routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Destroy(GameObject doomed, float t) => destroys.Add((doomed, now + t));

        /// <summary>The pointer moves to position; press says the mouse button goes down this frame.</summary>
        public static void Pointer(Vector3 position, bool press)
        {
            Input.mousePosition = position;
            Input.mouseDown = press;
        }

        public static void Key(KeyCode key) => Input.key = key;

        /// <summary>body drives into trigger: OnTriggerEnter now, OnTriggerStay each frame until it leaves.</summary>
        public static void Enter(GameObject body, GameObject trigger)
        {
            var collider = trigger.GetComponent<Collider>();
            body.transform.position = trigger.transform.position;
            inside.Add((body, collider));
            body.SendMessage("OnTriggerEnter", collider);
        }

        /// <summary>body drives out of trigger; false when it was not inside.</summary>
        public static bool Leave(GameObject body, GameObject trigger)
        {
            var collider = trigger.GetComponent<Collider>();
            if (!inside.Remove((body, collider))) return false;
            body.SendMessage("OnTriggerExit", collider);
            return true;
        }

        /// <summary>body hits other: OnCollisionEnter with one contact between them, then OnCollisionExit.</summary>
        public static void Hit(GameObject body, GameObject other)
        {
            var point = (body.transform.position + other.transform.position) * 0.5f;
            var collision = new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = point } } };
            body.SendMessage("OnCollisionEnter", collision);
            body.SendMessage("OnCollisionExit", collision);
        }
    }
}
