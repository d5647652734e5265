// Stand-in for the game engine (UnityEngine), not the engine itself: objects, components and
// transforms as shared/STANDIN.md describes them, with only the members that src/ uses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Plain reference equality here, so a destroyed object never Equals null in this stub,
		/// unlike Unity, where Equals compares as the == operator does and gives true for a
		/// destroyed object against null.
		/// </summary>
		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keepOnLoad = true;
		}

		// Copies a GameObject, or the GameObject of a Component, with its children and components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Register(copy);
			if (original is GameObject)
				return copy;
			return copy.GetComponent(original.GetType());
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isPrefab;
		bool isActive = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) {
		}

		GameObject(string name, bool inScene) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
				Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		// Per object, as in the engine of the time: children keep their own flag.
		public bool active {
			get { return isActive; }
			set {
				if (isActive == value)
					return;
				isActive = value;
				if (Engine.IsLive(this))
					Engine.Switched(this, value);
			}
		}

		public T AddComponent<T>() where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && Engine.IsLive(this))
				Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>() {
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Engine.Call((MonoBehaviour)c, methodName, value);
		}

		// Live, active scene objects only.
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects)
				if (go.active && !go.destroyed && go.name == name)
					return go;
			return null;
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name, false);
			copy.tag = tag;
			copy.isActive = isActive;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in components) {
				if (c is Transform || c.destroyed)
					continue;
				Component cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public bool active {
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		internal virtual Component Clone() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override Component Clone() {
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awoken = false;
			copy.started = false;
			return copy;
		}
	}

	// Plain: positions are world positions, and moving a parent does not move its children.
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// The stub keeps no rotation relative to the parent, so this reads and writes the same
		/// value as rotation, unlike Unity, where localRotation is relative to the parent and
		/// differs from rotation under a rotated parent.
		/// </summary>
		public Quaternion localRotation {
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		// Children by name, or a path of names such as "a/b".
		public Transform Find(string path) {
			Transform t = this;
			foreach (string step in path.Split('/')) {
				t = t.children.Find(c => c.name == step);
				if (t == null)
					return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		public void Translate(Vector3 v) {
			position += rotation * v;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 angles) {
			rotation = rotation * Quaternion.Euler(angles.x, angles.y, angles.z);
		}

		public void Rotate(float x, float y, float z) {
			Rotate(new Vector3(x, y, z));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
