// Stand-in for the Unity host's scene and player loop: the live objects, the frame step that
// calls Start, Update, coroutines, Rigidbody2D motion, contact messages and removals.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        // Empties the scene and sets time, input, the ad service and the URL record back to their start.
        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Time.timeScale = 1f;
            Time.time = Time.deltaTime = 0f;
            Time.frameCount = 0;
            CrossPlatformInputManager.Reset();
            Advertisement.Reset();
            Application.Opened.Clear();
        }

        public static void Step(float frameTime)
        {
            Time.frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf))
                Call(script, "Update");
            routines.RemoveAll(r => r.owner.removed);
            for (int i = 0; i < routines.Count; i++)
                if (routines[i].owner.gameObject.activeSelf && Time.time >= routines[i].resumeAt && !routines[i].Resume())
                    routines.RemoveAt(i--);
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            Contacts();
            foreach (GameObject o in objects.Where(o => o.destroyAt <= Time.time))
            {
                o.removed = true;
                o.components.ForEach(c => c.removed = true);
            }
            objects.RemoveAll(o => o.removed);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (routine.Resume())
                routines.Add(routine);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;

            // Runs the coroutine to its next yield and sets when it goes on; false once it has ended.
            public bool Resume()
            {
                bool more = false;
                Guard(owner, "coroutine", () => more = body.MoveNext());
                resumeAt = Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0f);
                return more;
            }
        }

        // Two circle colliders that begin to overlap send a trigger message where either is a
        // trigger, a collision message otherwise, to the scripts of both objects.
        static void Contacts()
        {
            CircleCollider2D[] colliders = Object.FindObjectsOfType<CircleCollider2D>();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    Vector3 apart = a.transform.position - b.transform.position;
                    if (a.gameObject == b.gameObject || MathF.Sqrt(apart.x * apart.x + apart.y * apart.y) >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    Send(a.gameObject, trigger, trigger ? b : new Collision2D(b.gameObject));
                    Send(b.gameObject, trigger, trigger ? a : new Collision2D(a.gameObject));
                }
            touching = now;
        }

        static void Send(GameObject to, bool trigger, object other)
        {
            foreach (MonoBehaviour script in to.components.OfType<MonoBehaviour>().ToList())
                Call(script, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", other);
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                Guard(script, message, () => method.Invoke(script, args));
        }

        // As in Unity, an exception in a script is written to standard error and the frame goes on.
        static void Guard(MonoBehaviour script, string message, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Console.Error.WriteLine($"{script.GetType().Name}.{message}: {cause.GetType().Name}: {cause.Message}");
            }
        }
    }
}
