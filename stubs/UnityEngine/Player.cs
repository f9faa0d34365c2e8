// Stand-in for the Unity player loop, run by the host (example/): one call a frame of a fixed 1/60 s.
// Awake and Start, then Update of every behaviour active in the hierarchy, then coroutines, then LateUpdate,
// then the destroys that fall due. The pointer is pressed and released here, as a device would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// Every frame lasts exactly this long, unlike Unity, where Time.deltaTime is the measured
        /// time of the last frame and varies.
        /// </summary>
        public const float frameTime = 1f / 60f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
        internal static double time;
        internal static int frame;

        static bool pressQueued;
        static bool releaseQueued;
        static GameObject pressedObject;

        public static IReadOnlyList<GameObject> rootObjects => roots;

        // a new, empty scene; PlayerPrefs stay as they are
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                root.DestroyNow();
            }
            roots.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            time = 0;
            frame = 0;
            pressQueued = releaseQueued = false;
            pressedObject = null;
            Input.mousePosition = Vector3.zero;
        }

        // a prefab is an asset: kept out of the running scene, cloned by Instantiate
        public static void Prefab(GameObject go)
        {
            go.prefab = true;
            roots.Remove(go);
        }

        public static void Press(Vector3 screenPosition)
        {
            Input.mousePosition = screenPosition;
            pressQueued = true;
        }

        public static void Release()
        {
            releaseQueued = true;
        }

        public static void Frame()
        {
            Time.deltaTime = frameTime;
            if (pressQueued)
            {
                pressQueued = false;
                Input.mouseDown = true;
                // Only 2D colliders under the pointer are hit here, unlike Unity, which also finds
                // 3D colliders for OnMouseDown.
                Collider2D collider = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                pressedObject = collider == null ? null : collider.gameObject;
                Send(pressedObject, "OnMouseDown");
            }
            if (releaseQueued)
            {
                releaseQueued = false;
                Send(pressedObject, "OnMouseUp");
                pressedObject = null;
            }

            List<MonoBehaviour> behaviours = ActiveBehaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // Awake runs at the first Frame after the object appears, unlike Unity, which
                // calls Awake as soon as an active object is instantiated or loaded.
                if (!behaviour.awoken && Alive(behaviour))
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Alive(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // No enabled flag is checked here, unlike Unity, which skips Update and LateUpdate
                // of a disabled behaviour.
                if (behaviour.started && Alive(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }

            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.steppedFrame != frame && time + 1e-6 >= coroutine.resumeAt && coroutines.Contains(coroutine))
                {
                    Step(coroutine);
                }
            }

            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (behaviour.started)
                {
                    Call(behaviour, "LateUpdate");
                }
            }

            foreach (KeyValuePair<Object, double> due in pendingDestroys.ToArray())
            {
                if (time + 1e-6 >= due.Value)
                {
                    pendingDestroys.Remove(due);
                    due.Key.DestroyNow();
                }
            }

            Input.mouseDown = false;
            frame++;
            time = frame * (double)frameTime;
        }

        // runs a coroutine up to its next yield; it stops with its object's deactivation or destruction
        internal static void Step(Coroutine coroutine)
        {
            coroutine.steppedFrame = frame;
            if (!Alive(coroutine.owner) || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
        }

        static bool Alive(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        static List<MonoBehaviour> ActiveBehaviours()
        {
            return Active().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
        }

        // the scene's objects active in the hierarchy, parents before children
        internal static IEnumerable<GameObject> Active()
        {
            var stack = new Stack<GameObject>(Enumerable.Reverse(roots));
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                if (go.activeInHierarchy)
                {
                    yield return go;
                    for (int i = go.transform.children.Count - 1; i >= 0; i--)
                    {
                        stack.Push(go.transform.children[i].gameObject);
                    }
                }
            }
        }

        static void Send(GameObject go, string message)
        {
            if (go == null)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                Call(behaviour, message);
            }
        }

        static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                try
                {
                    method.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    // An exception from a message stops the whole frame here, unlike Unity, which
                    // logs it and goes on with the other behaviours.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }
}
