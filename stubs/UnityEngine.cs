// A plain stand-in for the Unity engine: only the members that src/ and example/ call, each doing
// its plain work. No physics, rendering or scene files.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		bool destroyed;
		/// <summary>
		/// The object is marked at once, whereas Unity destroys it only after the current Update
		/// loop, so here it already tests false within the same frame.
		/// </summary>
		public static void Destroy(Object obj) => obj.destroyed = true;
		// A destroyed object, or a component of one, tests false, as an unset one does.
		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed && (obj is not Component c || c.gameObject);
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public Transform transform;
		readonly List<Component> components = new();
		public GameObject(string name) => (this.name, transform) = (name, AddComponent<Transform>());
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		// Calls methodName, public or not, on each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components)
			{
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A method name that no component has is skipped silently here, whereas Unity's
				// SendMessage by default logs an error when nothing receives the message.
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		readonly List<Transform> children = new();
		public Transform parent { get; set => (field = value).children.Add(this); }
		public Vector3 position
		{
			// Reading a destroyed object throws, as in Unity.
			get => !this ? throw new InvalidOperationException("destroyed") : parent == null ? localPosition : parent.position + parent.Turn(localPosition, 1);
			set => localPosition = parent == null ? value : parent.Turn(value - parent.position, -1);
		}
		// Turns v about Y by eulerAngles.y (sign -1 turns back); the scripts turn about Y only.
		Vector3 Turn(Vector3 v, int sign)
		{
			// Only eulerAngles.y is used, whereas Unity would also apply the x and z rotation and
			// the scale.
			double a = sign * eulerAngles.y * Math.PI / 180;
			float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
			return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
		}
		public void Translate(Vector3 translation) => localPosition = localPosition + Turn(translation, 1);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public Transform Find(string name) => children.Find(t => t.gameObject.name == name);
	}

#pragma warning disable 660, 661
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 zero => default;
		float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// Equal when under 1e-5 apart.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public void Normalize()
		{
			float m = magnitude;
			this = m < 1e-5f ? zero : this * (1 / m);
		}
		// A critically damped spring over Time.deltaTime that never passes target.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			float omega = 2 / smoothTime, t = Time.deltaTime, decay = (float)Math.Exp(-omega * t);
			Vector3 offset = current - target, c = currentVelocity + offset * omega;
			Vector3 next = (offset + c * t) * decay;
			currentVelocity = (currentVelocity - c * (omega * t)) * decay;
			if (next.x * offset.x + next.y * offset.y + next.z * offset.z < 0)
			{
				next = zero;
				currentVelocity = zero;
			}
			return target + next;
		}
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public record struct Vector2(float x, float y)
	{
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	// Orthographic, looking along +z, 5 units from the centre to the top of the view.
	public class Camera : Component
	{
		static Vector3 view => new Vector3(10f * Screen.width / Screen.height, 10, 1);
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x / view.x + 0.5f, d.y / view.y + 0.5f, d.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position + new Vector3((position.x - 0.5f) * view.x, (position.y - 0.5f) * view.y, position.z);
	}

	public class Renderer : Component { public int sortingOrder; }

	public class Animator : Component
	{
		readonly Dictionary<string, float> values = new();
		public void SetFloat(string name, float value) => values[name] = value;
		public float GetFloat(string name) => values.GetValueOrDefault(name);
	}

	public class Collision2D { public GameObject gameObject; }

	public static class Screen { public static int width = 800, height = 600; }

	// The start sets the state of each frame.
	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static string buttonDown;
		public static Vector3 mousePosition;
		/// <summary>
		/// An axis or button that was never set gives 0 or false here, whereas Unity throws for
		/// names not set up in its input manager.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButtonDown(string buttonName) => buttonName == buttonDown;
	}

	public static class Time { public static float deltaTime; }

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Mathf { public static float Abs(float f) => Math.Abs(f); }
}
