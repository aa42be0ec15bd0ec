// Stand-in for the Unity engine (UnityEngine): the host side of the player loop, which the example
// program and the tests drive: the frames, the pointer and the pending destroys and level loads.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double resumeAt;
		}

		const double Epsilon = 1e-6;
		static List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static GameObject pressed;

		/// <summary>
		/// OnMouseDrag while the pointer is held (input comes first in a Unity frame), Start, Update,
		/// coroutines, tweens, physics, then the destroys that are due and a pending level load.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			if(pressed != null && Clickable(pressed))
				pressed.Send("OnMouseDrag", null);
			foreach(MonoBehaviour behaviour in Behaviours())
			{
				if(!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					behaviour.Call("Start", null);
				}
			}
			foreach(MonoBehaviour behaviour in Behaviours())
			{
				if(behaviour.started && Live(behaviour))
					behaviour.Call("Update", null);
			}
			List<Routine> due = routines;
			routines = new List<Routine>();
			foreach(Routine routine in due)
			{
				if(routine.owner.destroyed)
					continue;
				if(Time.now + Epsilon >= routine.resumeAt)
					Step(routine);
				else
					routines.Add(routine);
			}
			DG.Tweening.DOTween.Tick(Time.deltaTime);
			Physics();
			foreach(KeyValuePair<Object, double> entry in destroys.ToArray())
			{
				if(entry.Value <= Time.now + Epsilon)
				{
					destroys.Remove(entry);
					DestroyNow(entry.Key);
				}
			}
			LoadPendingLevel();
		}

		public static void Run(float seconds)
		{
			for(int i = (int)System.Math.Round(seconds * 60); i > 0; i--)
				Frame();
		}

		/// <summary>
		/// Puts the pointer on the object and presses it; only an object with an enabled collider
		/// takes the press.
		/// </summary>
		public static void Press(GameObject target)
		{
			Vector3 position = target.transform.position;
			Input.mousePosition = new Vector3(position.x, position.y, 0);
			pressed = Clickable(target) ? target : null;
			if(pressed != null)
				pressed.Send("OnMouseDown", null);
		}

		public static void MovePointer(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void Release()
		{
			GameObject target = pressed;
			pressed = null;
			if(target != null && Clickable(target))
				target.Send("OnMouseUp", null);
		}

		/// <summary>
		/// The first active object of the scene with that name, else the first inactive one.
		/// </summary>
		public static GameObject FindAny(string name)
		{
			return GameObject.Find(name) ?? GameObject.all.Find(gameObject => gameObject.name == name);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Step(new Routine { owner = owner, routine = routine });
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
		}

		static void Step(Routine routine)
		{
			if(!routine.routine.MoveNext())
				return;
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.resumeAt = Time.now + (wait == null ? Epsilon * 2 : wait.seconds);
			routines.Add(routine);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach(GameObject gameObject in GameObject.all.ToArray())
			{
				foreach(Component component in gameObject.components)
				{
					if(component is MonoBehaviour)
						behaviours.Add((MonoBehaviour)component);
				}
			}
			return behaviours;
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static bool Clickable(GameObject target)
		{
			if(!target.activeInHierarchy)
				return false;
			foreach(Component component in target.components)
			{
				if((component is Collider && ((Collider)component).enabled) || (component is Collider2D && ((Collider2D)component).enabled))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Each Rigidbody falls; its collider that comes to overlap a trigger sends OnTriggerEnter
		/// to the trigger's object.
		/// </summary>
		static void Physics()
		{
			List<BoxCollider> colliders = new List<BoxCollider>();
			foreach(GameObject gameObject in GameObject.all.ToArray())
			{
				if(!gameObject.activeInHierarchy)
					continue;
				Rigidbody body = gameObject.GetComponent<Rigidbody>();
				if(body != null)
				{
					body.velocity.y -= 9.81f * Time.deltaTime;
					gameObject.transform.position += body.velocity * Time.deltaTime;
				}
				BoxCollider collider = gameObject.GetComponent<BoxCollider>();
				if(collider != null && collider.enabled)
					colliders.Add(collider);
			}
			foreach(BoxCollider trigger in colliders)
			{
				foreach(BoxCollider other in colliders)
				{
					if(!trigger.isTrigger || other.isTrigger || other.GetComponent<Rigidbody>() == null)
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(trigger, other);
					if(!trigger.Overlaps(other))
						touching.Remove(pair);
					else if(touching.Add(pair))
						trigger.gameObject.Send("OnTriggerEnter", other);
				}
			}
		}

		static void DestroyNow(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if(gameObject != null)
			{
				gameObject.DestroyNow();
				return;
			}
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
			component.destroyed = true;
		}

		/// <summary>
		/// Destroys every object of the old scene, then the level's loader builds the new one.
		/// </summary>
		static void LoadPendingLevel()
		{
			int level = Application.pendingLevel;
			if(level < 0)
				return;
			Application.pendingLevel = -1;
			if(!Application.levels.ContainsKey(level))
			{
				Debug.Log("Level " + level + " couldn't be loaded");
				return;
			}
			foreach(GameObject gameObject in GameObject.all.ToArray())
			{
				if(!gameObject.destroyed)
					gameObject.DestroyNow();
			}
			pressed = null;
			routines.Clear();
			destroys.Clear();
			touching.Clear();
			Application.loadedLevel = level;
			Application.levels[level]();
		}
	}
}
