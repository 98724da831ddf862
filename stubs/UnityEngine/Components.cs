// Stand-in for the Unity engine: the built-in components that src/ and examples/Play use. Its
// screen and speakers are the text it prints.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, VelocityChange }

    /// <summary>Moves its object by velocity on each physics tick; drag slows it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        internal float mass = 1f;

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.VelocityChange ? force : force * (Engine.FixedDeltaTime / mass);

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    /// <summary>A sphere of radius around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>Placeholder art: a name and nothing to draw.</summary>
    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class Camera : Behaviour
    {
        internal float fieldOfView = 60f;
        internal int pixelWidth = 800;
        internal int pixelHeight = 600;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>The ray from the camera through a pixel of its screen.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float height = MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float width = height * pixelWidth / pixelHeight;
            Vector3 local = new Vector3((2f * position.x / pixelWidth - 1f) * width, (2f * position.y / pixelHeight - 1f) * height, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Prints "sound NAME", NAME being its object's.</summary>
        public void Play(ulong delay = 0) => Console.WriteLine("sound " + gameObject.name);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>1/60 in a frame, 0.02 in a physics tick.</summary>
        public static float deltaTime { get; internal set; } = 1f / 60f;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log " + message);
    }

    public static class Application
    {
        /// <summary>Prints "quit"; the frames stop.</summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.HasQuit = true;
        }
    }

    public enum CursorMode { }
    public enum CursorLockMode { }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Replaces the scene at the end of the frame; an unknown scene prints an error and the scene stays.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
    }
}

namespace UnityEngine.Events
{
    /// <summary>Only here so that the namespace src/ imports exists.</summary>
    public delegate void UnityAction();
}
