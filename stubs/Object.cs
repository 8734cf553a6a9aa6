// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components, behaviours,
// transforms and the serializer's filling and copying, with only the members that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 13 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type[] types;
		public RequireComponent(Type type) { types = new[] { type }; }
		public RequireComponent(Type type, Type type2) { types = new[] { type, type2 }; }
	}
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		/// <summary>
		/// Stored but never read here, so Host's level load destroys every object; in Unity,
		/// HideAndDontSave keeps an object through a level load.
		/// </summary>
		public HideFlags hideFlags;
		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => (a || b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		// Destroy takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj) Host.toDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyImmediate(c);
				go.transform.parent = null;
				Host.objects.Remove(go);
			}
			else if (obj is Component c)
			{
				// Removal sends OnDisable through the enabled setter but never OnDestroy, unlike
				// Unity, which calls OnDestroy on scripts of an object that has been active.
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) b.enabled = false;
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		// Copies the object with its children and components; the copies wake at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Serializer.CloneTree(source, map);
			foreach (var pair in map) if (pair.Key is Component from) Serializer.CopyFields(from, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var clone in map.Values) if (clone is MonoBehaviour mb) Host.Wake(mb);
			return map[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = new Transform { gameObject = this };
			this.components.Add(transform);
			foreach (Type t in components) AddComponent(t);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		public bool active
		{
			get => activeInHierarchy;
			set { activeSelf = value; if (value && Host.inFrame) Host.WakePending(); }
		}
		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
			if (state && Host.inFrame) Host.WakePending();
		}

		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Collider collider => (Collider)GetComponent(typeof(Collider));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type needed in r.types) if (!GetComponent(needed)) AddComponent(needed);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Serializer.Fill(c);
			// Outside Host.Frame the new script gets no Awake until the next frame's wake pass,
			// unlike Unity, which calls Awake during AddComponent on an active object.
			if (c is MonoBehaviour mb) { Host.behaviours.Add(mb); if (Host.inFrame) Host.Wake(mb); }
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			if (activeInHierarchy) found.AddRange(components.Where(c => type.IsInstanceOfType(c)));
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Host.Send(this, methodName, value == null ? null : new[] { value });
			// A missing receiver throws here, while Unity only logs an error and carries on.
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new Exception("SendMessage " + methodName + " has no receiver! @ " + name);
		}
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t; t = t.parent) received |= Host.Send(t.gameObject, methodName, value == null ? null : new[] { value });
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new Exception("SendMessage " + methodName + " has no receiver! @ " + name);
		}

		// Looks at active objects only; "A/B" is an object named B whose parent is named A.
		public static GameObject Find(string path)
		{
			string[] names = path.Trim('/').Split('/');
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = names.Length - 1;
				while (i >= 0 && t && t.name == names[i]) { t = t.parent; i--; }
				if (i < 0) return go;
			}
			return null;
		}
		/// <summary>
		/// Any tag string is accepted, and one that no active object carries gives null, unlike
		/// Unity, which throws for a tag not defined in its tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public Camera camera => gameObject.camera;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => gameObject.SendMessageUpwards(methodName, value, options);
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				// Only OnDisable is sent, even when the object is inactive; OnEnable is never sent
				// here, while Unity sends OnEnable when a script or its object becomes enabled and
				// sends OnDisable only for active objects.
				if (was && !value && this is MonoBehaviour mb && mb.awoken) Host.Call(mb, "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Coroutine.Start(this, routine);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A routine stepped once at its start and then each frame after Update, until it ends or its
	// object goes away.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int lastFrame;
		internal Coroutine waitFor;
		internal bool done;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}

		internal void Step()
		{
			lastFrame = Host.frameCount;
			if (!routine.MoveNext()) { done = true; return; }
			wakeAt = routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
			waitFor = routine.Current as Coroutine;
		}

		internal bool Ready => lastFrame != Host.frameCount && (waitFor == null || waitFor.done) && Time.now + 1e-6 >= wakeAt;
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		[NonSerialized] Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 lossyScale => parent ? Vector3.Scale(parent.lossyScale, localScale) : localScale;
		public Vector3 position
		{
			get => parent ? parent.TransformPoint(localPosition) : localPosition;
			set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation
		{
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x != 0 ? local.x / s.x : 0, s.y != 0 ? local.y / s.y : 0, s.z != 0 ? local.z / s.z : 0);
		}
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	// What Unity's serializer does: fills the public fields of [Serializable] classes, and copies
	// serialized fields for Instantiate.
	static class Serializer
	{
		static bool IsSerializableClass(Type t) =>
			t.IsClass && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;

		static IEnumerable<FieldInfo> SerializedFields(Type t) =>
			t.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsNotSerialized && !f.IsInitOnly);

		internal static void Fill(object target)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				Type t = f.FieldType;
				if (IsSerializableClass(t))
				{
					if (f.GetValue(target) == null) f.SetValue(target, Activator.CreateInstance(t));
					Fill(f.GetValue(target));
				}
				else if (t.IsArray && IsSerializableClass(t.GetElementType()))
				{
					var array = (System.Array)f.GetValue(target) ?? System.Array.CreateInstance(t.GetElementType(), 0);
					for (int i = 0; i < array.Length; i++)
					{
						if (array.GetValue(i) == null) array.SetValue(Activator.CreateInstance(t.GetElementType()), i);
						Fill(array.GetValue(i));
					}
					f.SetValue(target, array);
				}
			}
		}

		internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				if (copy is MonoBehaviour mb) Host.behaviours.Add(mb);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		// Script fields: the serialized ones; the stand-in's own components: all of their state.
		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				if (t.Assembly == typeof(Object).Assembly) flags |= BindingFlags.NonPublic;
				// Private fields of scripts are not copied here, even ones Unity would serialize
				// through SerializeField.
				foreach (FieldInfo f in t.GetFields(flags))
					if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is System.Array array && !(value is string))
			{
				var copy = (System.Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (value != null && IsSerializableClass(value.GetType()))
			{
				object copy = Activator.CreateInstance(value.GetType());
				foreach (FieldInfo f in SerializedFields(value.GetType())) f.SetValue(copy, CopyValue(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
	}
}
