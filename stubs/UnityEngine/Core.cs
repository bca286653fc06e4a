// Stand-in for the Unity engine's scene, components, messages, coroutines and loop: no Unity here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = GameObject.copy(source, null, map);
			foreach (Object o in map.Values.ToList())
				if (o is Component c) c.remap(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		/// <summary>
		/// Destroys the object at once, during the call, so it is gone from Find straight after.
		/// Unity delays destruction until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// src/ destroys only whole objects.
			((GameObject)obj).destroy();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		internal bool destroyed;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only flips the flag; Unity also calls OnEnable or OnDisable on the object's behaviours,
		/// which this stub never does.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		/// <summary>
		/// Includes components on inactive children; Unity's overload without includeInactive skips
		/// inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => tree().SelectMany(g => g.components.OfType<T>()).ToArray();
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T>()) return c;
			return default(T);
		}

		internal IEnumerable<GameObject> tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.tree()) yield return g;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		/// <summary>Calls the method of that name, private ones too, on every behaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no behaviour has is ignored silently; Unity's default option logs
			// an error that the message had no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Engine.method(b.GetType(), methodName);
				if (m != null) Engine.invoke(m, b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		internal void destroy()
		{
			foreach (GameObject g in tree().ToList())
			{
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Engine.call(b, "OnDestroy");
				g.destroyed = true;
				Engine.objects.Remove(g);
				Engine.coroutines.RemoveAll(co => co.owner.gameObject == g);
			}
			transform.parent?.children.Remove(transform);
		}

		internal static GameObject copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localScale = source.transform.localScale;
			if (parent != null)
			{
				go.transform.setParent(parent);
				go.transform.localPosition = source.transform.localPosition;
				go.transform.localRotation = source.transform.localRotation;
			}
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component clone = c.copy();
				clone.gameObject = go;
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToList()) copy(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		internal virtual Component copy()
		{
			var c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b) b.awoken = b.started = false;
			return c;
		}

		// Points the copy's references into the copied tree, as Instantiate does.
		internal void remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object n)) f.SetValue(this, n);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field; Unity's enabled property also calls OnEnable or OnDisable when it
		/// changes.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal double wakeAt;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.start(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => Engine.start(this, (IEnumerator)Engine.invoke(Engine.method(GetType(), methodName), this, null), methodName);
		public void StopCoroutine(IEnumerator routine) => Engine.coroutines.RemoveAll(c => c.routine == routine);
		public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's loop, driven by a test or the example: Awake, Start, FixedUpdate, the physics step, Update, coroutines, OnGUI.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static double time => frameCount * (double)Time.deltaTime;
		internal static int frameCount;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			frameCount++;
			var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			// Awake runs at the start of the next frame, not when the component is added as in
			// Unity, so code run between AddComponent and the first Frame comes before Awake.
			foreach (MonoBehaviour b in live.Where(b => !b.awoken)) { b.awoken = true; call(b, "Awake"); }
			live = live.Where(b => b.enabled && !b.gameObject.destroyed).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) { b.started = true; call(b, "Start"); }
			each(live, "FixedUpdate");
			foreach (Rigidbody2D r in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>())) r.step();
			each(live, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!coroutines.Contains(c) || c.frame == frameCount || time < c.wakeAt - 0.0001) continue;
				if (!c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				step(c);
			}
			each(live, "OnGUI");
			Input.endFrame();
		}

		/// <summary>Runs frames for the given seconds of game time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
		}

		/// <summary>Empties the scene, as a scene change does: every object is destroyed.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects.ToList()) if (!g.destroyed) g.destroy();
			objects.Clear();
			coroutines.Clear();
		}

		static void each(List<MonoBehaviour> live, string name)
		{
			foreach (MonoBehaviour b in live)
				if (b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy) call(b, name);
		}

		internal static void call(MonoBehaviour b, string name)
		{
			MethodInfo m = method(b.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) invoke(m, b, null);
		}

		internal static object invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		internal static Coroutine start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(c);
			step(c);
			return c;
		}

		static void step(Coroutine c)
		{
			c.frame = frameCount;
			if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			c.wakeAt = time;
			if (c.routine.Current is WaitForSeconds w) c.wakeAt = time + w.seconds;
			// Blocks the loop until the request ends; Unity instead resumes the coroutine on a
			// later frame without stalling.
			if (c.routine.Current is WWW www) www.wait();
		}
	}
}
