// Stand-in for the Unity engine's objects: GameObject, its components and the Transform hierarchy, kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// A copy of a prefab, with its children and components, into the scene; Awake runs on it.
		public static T Instantiate<T> (T original) where T : Object
		{
			// Only a GameObject can be copied here; given a component, the cast gives null and the
			// call throws, where Unity copies its GameObject and returns the copied component.
			GameObject copy = (original as GameObject).Clone (original.name + "(Clone)");
			Player.Awaken (copy);
			return copy as T;
		}

		// As in Unity, a GameObject goes at the end of the frame.
		public static void Destroy (Object obj)
		{
			// Anything but a GameObject is ignored; Unity would remove a component passed here.
			if (obj is GameObject go)
				Player.doomed.Add (go);
		}

		public static T FindObjectOfType<T> ()
		{
			return Player.Active<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component> ();

		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains (typeof(RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			_components.Add (transform);
			Player.objects.Add (this);
			foreach (Type type in components.Where (t => t != typeof(RectTransform)))
				AddComponent (type);
		}

		public static GameObject Find (string name)
		{
			return Player.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			if (value)
				Player.Awaken (this);
		}

		public T GetComponent<T> ()
		{
			return _components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			_components.Add (component);
			Player.Awaken (this);
			return component;
		}

		// Calls the method of that name on each behaviour of this object (the Host's tap sends OnMouseDown).
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour> ().ToList ())
				Player.Send (behaviour, methodName);
		}

		internal GameObject Clone (string cloneName)
		{
			GameObject copy = new GameObject (cloneName) { tag = tag, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component component in _components.Skip (1)) {
				Component c = component.Copy ();
				c.gameObject = copy;
				copy._components.Add (c);
			}
			foreach (Transform child in transform)
				child.gameObject.Clone (child.gameObject.name).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> _children = new List<Transform> ();
		Transform _parent;

		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward => rotation * new Vector3 (0f, 0f, 1f);
		public int childCount => _children.Count;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?._children.Remove (this);
				_parent = value;
				value?._children.Add (this);
			}
		}

		/// <summary>
		/// Local values are kept, so the world position can change; Unity's SetParent keeps the
		/// world position.
		/// </summary>
		public void SetParent (Transform p)
		{
			parent = p;
		}

		public Transform GetChild (int index)
		{
			return _children [index];
		}

		public Transform FindChild (string n)
		{
			return _children.FirstOrDefault (c => c.gameObject.name == n);
		}

		public IEnumerator GetEnumerator ()
		{
			return _children.ToList ().GetEnumerator ();
		}

		public void Rotate (float x, float y, float z, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler (x, y, z);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _started;

		public void StartCoroutine (IEnumerator routine)
		{
			Player.Run (this, routine);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Player.Send (this, methodName));
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds (float seconds)
		{
			_seconds = seconds;
		}
	}
}
