// Stand-in for the Unity engine (UnityEngine), which no registry serves: its object model, kept
// plain, with only the members that the scripts call. PlayerLoop.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// There is no == override, so a destroyed object stays unequal to null, unlike Unity, where it
	/// compares equal to null.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Takes effect at the end of the frame, or t seconds later.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		/// <summary>
		/// Copies the object with its children and components, at the same place.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			return original.Copy(null, original.name + "(Clone)");
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			all.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Finds only objects that are active in the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach(GameObject gameObject in all)
			{
				if(gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			}
			return null;
		}

		/// <summary>
		/// This only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach(RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if(GetComponent(required.type) == null)
					AddComponent(required.type);
			}
			// No Awake or OnEnable runs here, unlike Unity, which calls them as a script is added.
			return Attach((Component)Activator.CreateInstance(type));
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach(Component component in components)
			{
				if(component is T)
					found.Add(component as T);
			}
			return found.ToArray();
		}

		public Component GetComponent(Type type)
		{
			foreach(Component component in components)
			{
				if(type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		/// <summary>
		/// Calls the method, public or private, on each enabled MonoBehaviour of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if(!Send(methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Send(string methodName, object value)
		{
			bool received = false;
			foreach(Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && !behaviour.destroyed && behaviour.enabled)
					received |= behaviour.Call(methodName, value);
			}
			return received;
		}

		internal GameObject Copy(Transform parent, string copyName)
		{
			GameObject copy = new GameObject(copyName);
			copy.tag = tag;
			copy.active = active;
			copy.transform.SetParent(parent);
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach(Component component in components)
			{
				if(component is Transform)
					continue;
				// This is a shallow copy: fields that refer to the original's objects still do,
				// unlike Unity, which points references within the copied hierarchy at the copies.
				Component clone = (Component)component.Clone();
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if(behaviour != null)
					behaviour.started = false;
				copy.Attach(clone);
			}
			for(int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				child.gameObject.Copy(copy.transform, child.name);
			}
			return copy;
		}

		/// <summary>
		/// No OnDestroy is called, unlike Unity.
		/// </summary>
		internal void DestroyNow()
		{
			while(transform.childCount > 0)
				transform.GetChild(0).gameObject.DestroyNow();
			transform.SetParent(null);
			foreach(Component component in components)
				component.destroyed = true;
			destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool started;

		/// <summary>
		/// Runs at once to the first yield; null waits a frame, WaitForSeconds that many seconds.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(this, routine);
		}

		internal bool Call(string methodName, object value)
		{
			string key = GetType().FullName + "." + methodName;
			MethodInfo method;
			if(!methods.TryGetValue(key, out method))
			{
				method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if(method == null)
				return false;
			try
			{
				method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch(TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	/// <summary>
	/// A plain hierarchy: rotation is kept as Euler angles, and a child's world position is its
	/// parent's plus its local position.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Vector3 angles;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// The parent's rotation and scale are ignored, unlike Unity, which applies both to a
			// child's world position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); }
		}

		public Transform parent
		{
			get { return parentTransform; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		/// <summary>
		/// Keeps the world position.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if(parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if(newParent != null)
				newParent.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = angles + eulers;
		}
	}
}
