// A stand-in for the Unity engine, not the engine: only the members that the scripts in src/ and
// the example call, doing their work for a scene that the example builds in code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return new Vector2(current.x + (target.x - current.x) / distance * maxDistanceDelta, current.y + (target.y - current.y) / distance * maxDistanceDelta);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector2 position;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // The force acts on a mass of 1 for one frame.
        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class GameObject
    {
        // The live scene, which loading a scene empties.
        internal static List<GameObject> scene = new List<GameObject>();
        private List<Component> components = new List<Component>();
        public string name;
        public string tag;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(o => o.tag == tag);
        }

        /// <summary>
        /// A method name that no component defines is skipped silently here, while Unity by default
        /// logs a missing-receiver error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
                }
            }
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        // min is included and max excluded, whichever of the two is greater.
        public static int Range(int min, int max)
        {
            return min <= max ? generator.Next(min, max) : min - generator.Next(min - max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// This only raises quitting and returns; unlike Unity, nothing stops here, so callers must
        /// end on their own.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings: a scene's build index is its builder's place in this list.
        public static List<Action> buildSettings = new List<Action>();

        /// <summary>
        /// Unity finishes loading in the next frame and destroys the old scene's objects; this stub
        /// runs the builder at once and only forgets the old objects, which keep working wherever
        /// they are still referenced.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildSettings.Count)
            {
                Console.Error.WriteLine("Scene " + sceneBuildIndex + " is not in the build settings and can't be loaded.");
                return;
            }
            GameObject.scene.Clear();
            buildSettings[sceneBuildIndex]();
        }
    }
}
