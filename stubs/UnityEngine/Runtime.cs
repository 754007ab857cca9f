/*
 * Stand-in for the Unity engine (UnityEngine.dll), not the engine itself: time, input, camera,
 * log, quitting, PlayerPrefs (kept in a file), Resources (answered by the host), the built-in
 * components the scripts use, and the inspector attributes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>A fixed step: every frame is a sixtieth of a second.</summary>
        public static float deltaTime => 1 / 60f;
    }

    public enum KeyCode { Escape = 27, Menu = 319 }

    public static class Input
    {
        /// <summary>In screen pixels, from the bottom left.</summary>
        public static Vector3 mousePosition => Engine.mousePosition;
        public static bool GetMouseButton(int button) => Engine.buttons[button];
        public static bool GetMouseButtonDown(int button) => Engine.buttonsDown[button];
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key) || Engine.keysDown.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    /// <summary>An orthographic camera looking down z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Fixed at 540 by 960 and writable here; in Unity they are read-only and follow the
        /// screen.
        /// </summary>
        public int pixelWidth = 540, pixelHeight = 960;

        public float aspect => (float)pixelWidth / pixelHeight;

        /// <summary>
        /// Takes the first live object with a Camera, whatever its tag; Unity's Camera.main looks
        /// for an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Ignores the camera's rotation, which Unity takes into account.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(
            transform.position.x + (position.x / pixelWidth - 0.5f) * 2 * orthographicSize * aspect,
            transform.position.y + (position.y / pixelHeight - 0.5f) * 2 * orthographicSize,
            transform.position.z + position.z);

        public Vector3 WorldToScreenPoint(Vector3 position) => new Vector3(
            ((position.x - transform.position.x) / (2 * orthographicSize * aspect) + 0.5f) * pixelWidth,
            ((position.y - transform.position.y) / (2 * orthographicSize) + 0.5f) * pixelHeight,
            position.z - transform.position.z);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.log(message?.ToString());
    }

    public static class Application
    {
        /// <summary>The host stops after this frame.</summary>
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>Kept in Engine.prefsFile, read at first use and written at every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> Prefs()
        {
            if (Engine.prefs == null)
            {
                Engine.prefs = new Dictionary<string, string>();
                if (File.Exists(Engine.prefsFile))
                    foreach (var line in File.ReadAllLines(Engine.prefsFile))
                        Engine.prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
            return Engine.prefs;
        }

        static string Get(string key) => Prefs().TryGetValue(key, out var value) ? value : "0";

        static void Set(string key, string value)
        {
            Prefs()[key] = value;
            File.WriteAllLines(Engine.prefsFile, Engine.prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key) => int.Parse(Get(key), CultureInfo.InvariantCulture);
        public static float GetFloat(string key) => float.Parse(Get(key), CultureInfo.InvariantCulture);
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Engine.prefs = new Dictionary<string, string>();
            File.Delete(Engine.prefsFile);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources(path);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public override string ToString() => color.ToString();
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>A box the size of the object at scale one.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;

        /// <summary>Follows the object's position and scale.</summary>
        public Bounds bounds
        {
            get
            {
                var scale = transform.localScale;
                for (var t = transform.parent; t != null; t = t.parent)
                    scale = new Vector3(scale.x * t.localScale.x, scale.y * t.localScale.y, scale.z * t.localScale.z);
                // Rotation is ignored here; Unity's bounds enclose the rotated collider.
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), 0));
            }
        }
    }

    public class Animator : Behaviour
    {
        public SortedDictionary<string, bool> parameters = new SortedDictionary<string, bool>();

        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
        /// <summary>
        /// Any name is stored; Unity sets only parameters defined in the controller and warns on
        /// others.
        /// </summary>
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing aloud: it counts its plays, so that a player can see which sound played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int timesPlayed;

        public void Play() => timesPlayed++;
    }

    public class Sprite : Object { }

    public class Font : Object { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyAttribute : Attribute
    {
        public int order { get; set; }
    }

    public class HideInInspector : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
