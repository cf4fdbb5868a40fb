// Stand-in for the Unity engine: objects, game objects, components and behaviours.
// It keeps only the state that the game's scripts read back; it renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		static bool isNull(Object o) { return ReferenceEquals(o, null) || !o.alive; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = isNull(a), bn = isNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !isNull(o); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && isNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame; a GameObject takes its children along.</summary>
		public static void Destroy(Object obj)
		{
			if (isNull(obj)) return;
			World.destroyQueue.Add(obj);
		}

		/// <summary>As in Unity, a null (or never attached) object throws.</summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			if (isNull(obj)) throw new ArgumentNullException("target", "The Object you want to keep on load is null.");
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return Cloner.clone(go);
			if (original is Component c) return Cloner.clone(c.gameObject).GetComponent(c.GetType());
			return original;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal bool inScene;
		internal int serial;
		public string tag = "Untagged";
		public bool active = true;
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.attach(this);
			components.Add(transform);
			inScene = !World.buildingTemplate && World.staging == null;
			if (inScene) World.add(this);
			else if (!World.buildingTemplate) World.staging.Add(this);
		}

		internal bool activeInScene
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.active) return false; return alive; }
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(World.findType(className)); }
		public Component AddComponent(Type type)
		{
			if (type == null) return null;
			Component c = (Component)Activator.CreateInstance(type);
			c.attach(this);
			components.Add(c);
			if (inScene) World.awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type) { return GetComponent(World.findType(type)); }
		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return World.objects.Where(g => g.alive && g.activeInScene && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		GameObject _gameObject;
		internal void attach(GameObject go) { _gameObject = go; }
		internal override bool alive { get { return !destroyed && !ReferenceEquals(_gameObject, null) && !_gameObject.destroyed; } }

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject?.transform; } }
		public override string name { get { return _gameObject != null ? _gameObject.name : base.name; } set { if (_gameObject != null) _gameObject.name = value; else base.name = value; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return _gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return _gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return _gameObject.GetComponentInChildren(type); }

		public Renderer renderer { get { return _gameObject.renderer; } }
		public Collider collider { get { return _gameObject.collider; } }
		public AudioSource audio { get { return _gameObject?.audio; } }
		public GUITexture guiTexture { get { return _gameObject.guiTexture; } }
		public Camera camera { get { return _gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal bool awoken;
		internal int serial;
	}
}
