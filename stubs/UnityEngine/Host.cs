// Stands in for the Unity engine's player loop: what the engine would do each frame, and the test's reset.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal class Timer
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static readonly List<GameObject> objects = new(), destroying = new();
        internal static readonly List<Timer> invokes = new();
        internal static readonly HashSet<KeyCode> down = new(), up = new();
        internal static int load = -1;

        public static void Press(KeyCode key) => down.Add(key);

        public static void Release(KeyCode key) => up.Add(key);

        // One frame: Start then Update, bodies moved by their velocity, due invokes, then destroys and a scene load.
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            var scripts = Active<MonoBehaviour>();
            foreach (var b in scripts.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in scripts)
                b.Call("Update");
            // Bodies move only by their velocity here; Unity would also apply gravity and report
            // contacts.
            foreach (var body in Active<Rigidbody2D>())
                body.transform.position += (Vector3)body.velocity * seconds;
            foreach (var i in invokes.ToList().Where(i => i.due <= Time.time))
            {
                if (!invokes.Contains(i))
                    continue;
                if (i.rate < 0)
                    invokes.Remove(i);
                else
                    i.due = Time.time + i.rate;
                i.target.Call(i.method);
            }
            foreach (var o in destroying.ToList())
                Remove(o);
            destroying.Clear();
            if (load >= 0)
            {
                // A load here only clears the unkept root objects and sets the index; Unity would
                // also build the new scene's objects.
                foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                    Remove(o);
                Application.loadedLevel = load;
                load = -1;
                foreach (var b in Active<MonoBehaviour>())
                    b.Call("OnLevelWasLoaded", Application.loadedLevel);
            }
            down.Clear();
            up.Clear();
        }

        // Empties the scene, timers, keys and saved settings, as a fresh start of the player would.
        public static void Reset()
        {
            foreach (var o in objects.ToList())
                Remove(o);
            destroying.Clear();
            down.Clear();
            up.Clear();
            load = -1;
            PlayerPrefs.values.Clear();
            Application.loadedLevel = 0;
        }

        internal static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Remove(GameObject o)
        {
            foreach (var g in o.Tree().ToList())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
                invokes.RemoveAll(i => i.target.gameObject == g);
            }
            o.transform.parent?.children.Remove(o.transform);
        }
    }
}
