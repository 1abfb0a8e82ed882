// Stand-in for the Unity engine (the host): only what the scripts call; draws write a line to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class ExecuteInEditMode : Attribute {}
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }

	public class Object
	{
		public string name;
		/// <summary>
		/// Unlike Unity, where a destroyed object also tests false, this stub only checks for null.
		/// </summary>
		public static implicit operator bool(Object o) => (object)o != null;
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		private readonly List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Unlike Unity, which logs an error when no component has the method, this stub skips
		/// those components, and it passes any number of arguments.
		/// </summary>
		public void SendMessage(string methodName, params object[] args)
		{
			foreach (Component c in components)
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component {}
	public class Collider : Component {}
	public class Collider2D : Component {}
	public class Transform { public Vector3 position; }

	public record struct Vector2(float x, float y);
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}
	public struct Quaternion { public static Quaternion identity; }
	public record struct Matrix4x4(Vector3 translation, Vector3 lossyScale)
	{
		/// <summary>
		/// The rotation is ignored here, whereas Unity's TRS builds it into the matrix.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4(pos, s);
	}
	public record struct Rect(float x, float y, float width, float height);
	public record struct Color(float r, float g, float b, float a);

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Sin(float f) => MathF.Sin(f);
		public static float Abs(float f) => MathF.Abs(f);
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Object {}
	public class Shader : Object {}
	public class Material : Object
	{
		public Shader shader;
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material(Shader shader) { this.shader = shader; }
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats[name];
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => Console.WriteLine($"Blit {mat.shader.name}");
	}

	public class GUISkin : Object {}
	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		/// <summary>
		/// Unlike Unity, which looks the name up in the current skin, this stub returns an empty
		/// style.
		/// </summary>
		public static implicit operator GUIStyle(string styleName) => new GUIStyle();
	}

	public enum EventType { Repaint, MouseDown }
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
		public Vector2 mousePosition;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = new Color(1, 1, 1, 1);
		public static Matrix4x4 matrix;

		public static void Label(Rect r, string text, GUIStyle style = null) => Console.WriteLine($"Label {r} '{text}' {color.a}");

		public static bool Button(Rect r, string text, GUIStyle style = null)
		{
			Console.WriteLine($"Button {r} '{text}'");
			Vector2 p = Event.current.mousePosition;
			return Event.current.type == EventType.MouseDown && p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
		}

		public static void DrawTexture(Rect r, Texture2D image) => Console.WriteLine($"DrawTexture {r}");
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsWebPlayer }
	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Console.WriteLine($"LoadLevel {loadedLevelName = name}");
		public static void Quit() => Console.WriteLine("Quit");
	}

	public static class Screen
	{
		public static int width, height;
		public static bool showCursor;
	}

	public static class Time { public static float deltaTime; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}
