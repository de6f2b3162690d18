// Stand-in for the Unity engine: game objects, components and the frame loop that Unity runs from
// its scenes. A host builds the objects in code and calls Engine.Frame to run the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name, tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}

		// Calls the method of that name, public or not, on each component, with value when it takes one.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the method after that many seconds of scaled game time.
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add((Time.time + time, this, methodName));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		// Turns by Euler angles in degrees about the object's own axes, z, then x, then y, as Unity does.
		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.AngleAxis(eulers.y, Vector3.up) * Quaternion.AngleAxis(eulers.x, Vector3.right) * Quaternion.AngleAxis(eulers.z, Vector3.forward);
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.World ? translation : rotation * translation);
		}
	}

	public enum Space { World, Self }

	// The host's side of the engine: what Unity does between a scene's objects and the screen.
	public static class Engine
	{
		public const float Step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(float time, MonoBehaviour target, string name)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();

		// Begins a new scene with no objects, invokes, loads or level asked for left from the last one.
		public static void NewScene ()
		{
			Application.levelAsked = -1;
			objects.Clear();
			invokes.Clear();
			operations.Clear();
		}

		// Runs that many frames of the scene.
		public static void Frame (int count = 1)
		{
			for (int i = 0; i < count; i++) {
				foreach (MonoBehaviour behaviour in Active(false)) {
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
				Time.deltaTime = Step * Time.timeScale;
				Time.time += Time.deltaTime;
				foreach (var due in invokes.Where(d => d.time <= Time.time).ToArray()) {
					invokes.Remove(due);
					Call(due.target, due.name, null);
				}
				if (Time.timeScale != 0)
					foreach (MonoBehaviour behaviour in Active(true))
						Call(behaviour, "FixedUpdate", null);
				foreach (MonoBehaviour behaviour in Active(true))
					Call(behaviour, "Update", null);
				foreach (AsyncOperation operation in operations)
					operation.progress = System.Math.Min(operation.progress + 0.25f, 1);
			}
		}

		static MonoBehaviour[] Active (bool started)
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled && b.started == started).ToArray();
		}

		internal static void Call (object target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
