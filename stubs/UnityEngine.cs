// Stand-in for the Unity engine and UnityScript.Lang.Array (not Unity): only what src/ and example/ call; it draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityScript.Lang
{
public class Array : List<object> { public Array(params int[] items) : base(items.Cast<object>()) { } public int length => Count; }
}

namespace UnityEngine
{
public class Object
{
	public string name;
	public static List<GameObject> all = new();
	internal Object Clone() => (Object)MemberwiseClone();
	/// <summary>
	/// Ignores rotation, unlike Unity, which applies it to the copy.
	/// </summary>
	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
	{
		var g = original.gameObject.Copy(null);
		g.transform.position = position;
		Send("Awake", g.components);
		return (T)g.components[original.gameObject.components.IndexOf(original)];
	}
	/// <summary>
	/// Deactivates and unlinks at once, unlike Unity, which destroys the object at the end of the
	/// frame.
	/// </summary>
	public static void Destroy(GameObject g)
	{
		g.active = false;
		all.Remove(g);
		g.transform.parent?.children.Remove(g.transform);
		foreach (var c in g.transform.children.ToArray()) Destroy(c.gameObject);
	}
	public static T FindObjectOfType<T>() => all.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
	public static void Send(string method, IEnumerable<Component> scripts = null)
	{
		foreach (var c in (scripts ?? all.SelectMany(g => g.components)).OfType<MonoBehaviour>().ToArray()) if (c.enabled && c.gameObject.active || scripts != null) c.GetType().GetMethod(method)?.Invoke(c, null);
	}
}

public class GameObject : Object
{
	public bool active = true;
	public List<Component> components = new();
	public Transform transform;
	public GameObject(string name) { this.name = name; all.Add(this); transform = (Transform)AddComponent(typeof(Transform)); }
	public Component AddComponent(Type type) { var c = (Component)Activator.CreateInstance(type); c.gameObject = this; components.Add(c); return c; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	internal GameObject Copy(Transform parent)
	{
		var g = (GameObject)Clone();
		all.Add(g);
		g.components = components.Select(c => c.Copy(g)).ToList();
		g.transform = g.GetComponent<Transform>();
		g.transform.children = new();
		g.transform.parent = parent;
		foreach (var t in transform.children) t.gameObject.Copy(g.transform);
		return g;
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	internal virtual Component Copy(GameObject g) { var c = (Component)Clone(); c.gameObject = g; return c; }
}

public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }

public class Transform : Component
{
	public List<Transform> children = new();
	public Vector3 localPosition, eulerAngles, localScale = new(1, 1);
	public Transform parent { get; set { field?.children.Remove(this); (field = value)?.children.Add(this); } }
	public Vector3 position { get => parent == null ? localPosition : parent.position + localPosition; set => localPosition = parent == null ? value : value - parent.position; }
	public Transform GetChild(int i) => children[i];
	public int childCount => children.Count;
}

public record struct Vector3(float x, float y, float z = 0)
{
	/// <summary>
	/// Drops z, as do * and Distance, unlike Unity, which uses all three components.
	/// </summary>
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f);
	public static float Distance(Vector3 a, Vector3 b) => float.Hypot(a.x - b.x, a.y - b.y);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
}

public record struct Vector2(float x, float y);
public struct Quaternion { public static Quaternion identity; }
public record struct Color(float r, float g, float b, float a = 1);
public class Texture2D : Object { }
public class Material : Object { public Texture2D mainTexture; public Vector2 mainTextureOffset; public Color color = new(1, 1, 1); }
public class Renderer : Behaviour { public Material material = new(); internal override Component Copy(GameObject g) { var r = (Renderer)base.Copy(g); r.material = (Material)material.Clone(); return r; } }
public class AnimationState { public string name; }
/// <summary>
/// Play and CrossFade do nothing here, unlike Unity, which plays the named clip.
/// </summary>
public class Animation : Behaviour { public AnimationState this[string n] => new() { name = n }; public void Play(string n) { } public void CrossFade(string n) { } }
/// <summary>
/// Play and Stop do nothing here, unlike Unity, which plays or stops the clip.
/// </summary>
public class AudioSource : Behaviour { public void Play() { } public void Stop() { } }
public class AudioListener : Behaviour { public static float volume = 1; }
public class GUIText : Behaviour { public string text; }
public class Camera : Behaviour
{
	public static Camera main => FindObjectOfType<Camera>();
	public Vector3 WorldToScreenPoint(Vector3 p) => p - transform.position + new Vector3(Screen.width / 2, Screen.height / 2);
}
/// <summary>
/// A fixed step of timeScale/30, unlike Unity, which measures the real frame time.
/// </summary>
public static class Time { public static float time, timeScale = 1; public static float deltaTime => timeScale / 30; }
public record struct Touch(Vector2 position);
public static class Input { public static Touch[] touches; public static int touchCount => touches.Length; public static Touch GetTouch(int i) => touches[i]; }
public static class Random
{
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}
public static class PlayerPrefs
{
	static Dictionary<string, int> read() => File.Exists("playerprefs.txt") ? File.ReadAllLines("playerprefs.txt").Select(l => l.Split('=')).ToDictionary(a => a[0], a => int.Parse(a[1])) : new();
	public static bool HasKey(string key) => read().ContainsKey(key);
	public static int GetInt(string key, int otherwise = 0) => read().GetValueOrDefault(key, otherwise);
	public static void SetInt(string key, int value) { var d = read(); d[key] = value; File.WriteAllLines("playerprefs.txt", d.Select(p => p.Key + "=" + p.Value)); }
}
public enum ScreenOrientation { LandscapeLeft }
public static class Screen { public static int width = 480, height = 320; public static ScreenOrientation orientation; }
public static class Application { public static void OpenURL(string url) => Console.WriteLine("open " + url); }
}
