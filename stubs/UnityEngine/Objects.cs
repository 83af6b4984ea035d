// Stand-in for the Unity engine's object model: GameObject, components, behaviours and transforms.
// Plain C# that lets the game's scripts run; the frame loop lives in Engine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		internal virtual bool Destroyed { get { return false; } }

		/// <summary>As in Unity, an object whose scene was unloaded or that was destroyed equals null.</summary>
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = ReferenceEquals(x, null) || x.Destroyed;
			bool yNull = ReferenceEquals(y, null) || y.Destroyed;
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		internal override bool Destroyed { get { return destroyed; } }
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Engine.Activated(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// Copied once; in Unity a component's name is its GameObject's name, so a later rename
			// of the GameObject would reach components there but not here.
			c.name = name;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed) return t;
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		public IEnumerable<Component> Components { get { return components; } }
	}

	public class Component : Object
	{
		internal bool destroyed;
		internal bool awoken, started;

		internal override bool Destroyed { get { return destroyed || gameObject.destroyed; } }

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after the given seconds of game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				if (value != null && gameObject.activeInHierarchy) Engine.Activated(gameObject);
			}
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }

		/// <summary>
		/// Only adds the parent's position; Unity's Transform also applies the parent's rotation
		/// and scale, which this stub does not have.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>A box around the object's position moved by center; a touch inside it hits the object.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}
}
