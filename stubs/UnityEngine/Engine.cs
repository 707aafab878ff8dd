// Stand-in for Unity's engine: the player loop that Unity runs and the scene it holds.
// RunFrame is one frame (Start, Update, coroutines, then the frame's Destroy calls); Clear
// unloads the scene. The host and the tests drive these two calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// The player loop is driven by explicit calls, not by a clock: frames, scene roots, coroutines
	/// and deferred destruction are all held in static state.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public double ResumeAt;
			public int Frame;
		}

		internal static readonly List<GameObject> Roots = new List<GameObject>();
		internal static readonly List<Object> PendingDestroy = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;
		static double time;

		public static IEnumerable<GameObject> SceneRoots
		{
			get { return Roots.ToArray(); }
		}

		public static void RunFrame(float seconds)
		{
			frameCount++;
			time += seconds;
			Time.deltaTime = seconds;
			List<MonoBehaviour> behaviours = Behaviours(Roots);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.Started && Live(behaviour))
				{
					behaviour.Started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.Started && Live(behaviour))
				{
					Send(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.Frame < frameCount && time >= routine.ResumeAt && routines.Contains(routine))
				{
					Step(routine);
				}
			}
			foreach (Object obj in PendingDestroy.ToArray())
			{
				DestroyNow(obj);
			}
			PendingDestroy.Clear();
		}

		public static void Clear()
		{
			foreach (GameObject root in Roots.ToArray())
			{
				DestroyNow(root);
			}
			PendingDestroy.Clear();
			routines.Clear();
			frameCount = 0;
			time = 0;
			Social.Active = new Local();
			GooglePlayGames.PlayGamesPlatform.Instance = new GooglePlayGames.PlayGamesPlatform();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { Owner = owner, Body = body });
		}

		static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.Body.MoveNext())
			{
				return;
			}
			WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
			routine.ResumeAt = time + (wait == null ? 0 : wait.Seconds);
			routine.Frame = frameCount;
			routines.Add(routine);
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.enabled && !behaviour.gameObject.Destroyed && behaviour.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> roots)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject root in roots)
			{
				Collect(root, found);
			}
			return found;
		}

		static void Collect(GameObject gameObject, List<MonoBehaviour> found)
		{
			foreach (Component component in gameObject.Components)
			{
				if (component is MonoBehaviour)
				{
					found.Add((MonoBehaviour)component);
				}
			}
			foreach (Transform child in gameObject.transform.Children)
			{
				Collect(child.gameObject, found);
			}
		}

		static void Send(Component component, string message)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
			{
				// The return value is discarded, so an IEnumerator Start never runs as a
				// coroutine, unlike Unity, which starts it.
				method.Invoke(component, null);
			}
		}

		/// <summary>
		/// Awake, then OnEnable when the object is active in the hierarchy.
		/// </summary>
		internal static void Wake(Component component)
		{
			// Awake is sent even when the object is inactive, unlike Unity, which delays Awake
			// until the object is first activated.
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				Send(behaviour, "Awake");
				if (Live(behaviour))
				{
					Send(behaviour, "OnEnable");
				}
			}
		}

		/// <summary>
		/// Calls OnEnable or OnDisable on each behaviour whose object the change reaches;
		/// disabling stops its coroutines.
		/// </summary>
		internal static void ActiveChanged(GameObject gameObject, bool nowActive)
		{
			foreach (Component component in gameObject.Components)
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.enabled)
				{
					if (!nowActive)
					{
						routines.RemoveAll(r => r.Owner == behaviour);
					}
					Send(behaviour, nowActive ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in gameObject.transform.Children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					ActiveChanged(child.gameObject, nowActive);
				}
			}
		}

		static void DestroyNow(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
			{
				Component component = (Component)obj;
				// The component is only removed, with no OnDisable or OnDestroy and no stopping of
				// its coroutines, unlike Unity.
				component.gameObject.Components.Remove(component);
				return;
			}
			if (gameObject.Destroyed)
			{
				return;
			}
			if (gameObject.activeInHierarchy)
			{
				ActiveChanged(gameObject, false);
			}
			foreach (MonoBehaviour behaviour in Behaviours(new[] { gameObject }))
			{
				routines.RemoveAll(r => r.Owner == behaviour);
			}
			gameObject.Destroyed = true;
			gameObject.transform.SetParent(null, false);
		}

		/// <summary>
		/// Instantiate: copies the object with its children and components, points references into
		/// the copied tree at the copy, gives each Button listeners of its own, then wakes the copy.
		/// </summary>
		internal static Object Copy(Object original, Transform parent, bool place, Vector3 position)
		{
			Component originalComponent = original as Component;
			GameObject source = originalComponent != null ? originalComponent.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			copy.transform.SetParent(parent, false);
			if (place)
			{
				copy.transform.position = position;
				copy.transform.eulerAngles = Vector3.zero;
			}
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Value is MonoBehaviour)
				{
					Wake((Component)pair.Value);
				}
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = source.tag;
			if (!source.activeSelf)
			{
				copy.SetActive(false);
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.Components)
			{
				if (!(component is Transform))
				{
					Component added = (Component)Activator.CreateInstance(component.GetType(), true);
					added.gameObject = copy;
					copy.Components.Add(added);
					map[component] = added;
				}
			}
			foreach (Transform child in source.transform.Children)
			{
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour)
			{
				((Behaviour)to).enabled = ((Behaviour)from).enabled;
			}
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				// Every instance field is copied, private and non-serialized ones included, unlike
				// Unity, which copies only serialized fields.
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(from);
					Object reference = value as Object;
					Object mapped;
					if (reference != null && map.TryGetValue(reference, out mapped))
					{
						value = mapped;
					}
					else if (value is UI.Button.ButtonClickedEvent)
					{
						value = ((UI.Button.ButtonClickedEvent)value).Copy();
					}
					field.SetValue(to, value);
				}
			}
		}
	}
}
