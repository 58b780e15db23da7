// Stand-in for the Unity player loop: each frame sends the scripts their messages, moves the
// bodies, runs the due Invokes, then destroys objects and loads the next scene.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<string> makeScene;
        public static bool quit;

        internal static readonly List<Object> destroying = new List<Object>();
        internal static readonly List<(MonoBehaviour behaviour, string method, int frame)> invokes = new List<(MonoBehaviour, string, int)>();
        internal static int frame;
        internal static string nextScene;
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static void Frame()
        {
            frame++;
            Start();
            // Runs FixedUpdate exactly once per frame, where Unity may run it zero or several
            // times per frame at its fixed timestep.
            Send("FixedUpdate");
            foreach (var o in objects.ToList())
            {
                var rb = o.GetComponent<Rigidbody2D>();
                if (rb && rb.bodyType != RigidbodyType2D.Static)
                {
                    // Bodies move by velocity times deltaTime with no gravity and no collision
                    // response, unlike Unity's 2D physics.
                    o.transform.position += (Vector3)rb.velocity * Time.deltaTime;
                }
            }
            Send("Update");
            foreach (var i in invokes.Where(i => i.frame <= frame).ToList())
            {
                invokes.Remove(i);
                Send(i.behaviour, i.method);
            }

            foreach (var o in destroying.ToList())
            {
                Remove(o);
            }
            destroying.Clear();
            invokes.RemoveAll(i => !i.behaviour);
            if (nextScene != null)
            {
                Load(nextScene);
            }

            var left = (int)(Time.deltaTime * 1000 - clock.ElapsedMilliseconds);
            if (left > 0)
            {
                Thread.Sleep(left);
            }
            clock.Restart();
        }

        public static void Load(string scene)
        {
            foreach (var o in objects.ToList())
            {
                Remove(o);
            }
            destroying.Clear();
            invokes.Clear();
            nextScene = null;
            makeScene(scene);
            Start();
        }

        static void Start()
        {
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
        }

        public static void Send(GameObject target, string message, object argument)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(b, message, argument);
            }
        }

        static void Send(string message)
        {
            foreach (var b in Behaviours().Where(b => b.started))
            {
                Send(b, message);
            }
        }

        static void Send(MonoBehaviour b, string message, params object[] arguments)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            b.GetType().GetMethod(message, flags)?.Invoke(b, arguments);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                objects.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }
    }
}
