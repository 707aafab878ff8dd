// Stand-in for Unity's engine (UnityEngine): objects, game objects, components and the
// hierarchy, only as far as the game's scripts call them. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Copy(original, null, false, Vector3.zero);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Engine.Copy(original, parent, false, Vector3.zero);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Engine.Copy(original, null, true, position);
		}

		/// <summary>
		/// Carried out at the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null && !Engine.PendingDestroy.Contains(obj))
			{
				Engine.PendingDestroy.Add(obj);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();
		internal bool Destroyed;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			transform = rect ? new RectTransform() : new Transform();
			transform.gameObject = this;
			Components.Add(transform);
			Engine.Roots.Add(this);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform))
				{
					AddComponent(type);
				}
			}
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy)
			{
				Engine.ActiveChanged(this, !before);
			}
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return Components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			Components.Add(component);
			Engine.Wake(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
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
		internal bool Started;

		/// <summary>
		/// Returns nothing, where Unity returns a Coroutine handle, so a caller cannot keep the
		/// routine to stop it or wait on it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	/// <summary>
	/// World values are the parent's plus the local ones; rotation and scale of a parent do not
	/// carry into its children's positions.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> Children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Vector3 worldAngles = eulerAngles;
			if (parentTransform != null)
			{
				parentTransform.Children.Remove(this);
			}
			else
			{
				Engine.Roots.Remove(gameObject);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.Children.Add(this);
			}
			else if (!gameObject.Destroyed)
			{
				Engine.Roots.Add(gameObject);
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				eulerAngles = worldAngles;
			}
		}

		public int childCount
		{
			get { return Children.Count; }
		}

		public Transform GetChild(int index)
		{
			return Children[index];
		}

		public IEnumerator GetEnumerator()
		{
			// Walks a copy of the child list taken at this call, so reparenting children inside a
			// foreach skips none; Unity steps through the live children by index.
			return new List<Transform>(Children).GetEnumerator();
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Vector3 up
		{
			get
			{
				// Only the world z angle counts, unlike Unity, whose up follows the whole
				// rotation. At z = 90 this gives (-1, 0, 0), as Unity does for a turn about z
				// alone.
				float angle = eulerAngles.z * Mathf.Deg2Rad;
				return new Vector3(-Mathf.Sin(angle), Mathf.Cos(angle), 0);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles = localEulerAngles + new Vector3(xAngle, yAngle, zAngle);
		}
	}

	public class RectTransform : Transform
	{
	}
}
