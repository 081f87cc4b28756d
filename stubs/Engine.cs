// Stand-in for Unity's player loop: it sends the scripts their messages by name, runs frames,
// Invokes, coroutines and delayed destroys. The host calls Frame; tests call Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static bool holding;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Call> calls = new List<Call>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object target, float due)> doomed = new List<(Object, float)>();
		internal static bool inFrame;
		static int frameCount;

		class Call { public MonoBehaviour target; public string method; public float due, rate; }

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float until; public int frame; public bool real; }

		/// <summary>
		/// Makes objects whose Awake and OnEnable wait until make returns, then run in creation order.
		/// </summary>
		internal static T Hold<T>(Func<T> make)
		{
			bool was = holding;
			holding = true;
			T made = make();
			holding = was;
			if (!was)
			{
				List<MonoBehaviour> waiting = pending;
				pending = new List<MonoBehaviour>();
				// Pending scripts wake in creation order; Unity fixes no Awake order between
				// objects of a loaded scene.
				foreach (MonoBehaviour mb in waiting)
					Wake(mb);
			}
			return made;
		}

		internal static void Created(Component c)
		{
			if (!(c is MonoBehaviour mb))
				return;
			behaviours.Add(mb);
			if (holding)
				pending.Add(mb);
			else
				Wake(mb);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb || !mb.gameObject.activeInHierarchy)
				return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && !mb.live && mb.gameObject.activeInHierarchy)
			{
				mb.live = true;
				Send(mb, "OnEnable");
			}
		}

		internal static void Sleep(MonoBehaviour mb)
		{
			if (!mb.live)
				return;
			mb.live = false;
			Send(mb, "OnDisable");
		}

		/// <summary>
		/// An object and its active children start or stop being active in the hierarchy.
		/// </summary>
		internal static void Activate(GameObject go, bool on)
		{
			if (holding)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb)
				{
					if (on)
						Wake(mb);
					else
						Sleep(mb);
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active)
					Activate(child.gameObject, on);
		}

		internal static void Send(Component target, string message, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					method = t.GetMethod(message, Members | BindingFlags.DeclaredOnly);
				methods[(type, message)] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void Send(GameObject target, string message, object arg)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour)
					Send(c, message, arg);
		}

		internal static void Invoke(MonoBehaviour target, string method, float time, float rate)
		{
			calls.Add(new Call { target = target, method = method, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			calls.RemoveAll(call => call.target == target && call.method == method);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			if (Step(routine))
				routines.Add(routine);
		}

		/// <summary>
		/// Runs a coroutine to its next yield; false once it has ended.
		/// </summary>
		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return false;
			}
			// Only WaitForSeconds and WaitForSecondsRealtime set a wait; any other yield,
			// including a nested IEnumerator, resumes on the next frame, whereas Unity runs a
			// yielded IEnumerator as a nested coroutine and waits for it to finish.
			var wait = routine.steps.Current as WaitForSeconds;
			var realWait = routine.steps.Current as WaitForSecondsRealtime;
			routine.real = realWait != null;
			routine.until = wait != null ? Time.time + wait.seconds : routine.real ? Time.unscaledTime + realWait.seconds : 0f;
			routine.frame = frameCount;
			return true;
		}

		internal static void Destroy(Object target, float delay)
		{
			doomed.Add((target, Time.time + delay));
		}

		/// <summary>
		/// A destroyed script gets OnDisable through Sleep but no OnDestroy message, which Unity
		/// sends to a destroyed script that has awoken.
		/// </summary>
		static void DestroyNow(Object target)
		{
			if (!target)
				return;
			GameObject go = target as GameObject;
			if (go == null)
			{
				var c = (Component)target;
				if (c is MonoBehaviour mb)
					Sleep(mb);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (go.activeInHierarchy)
				Activate(go, false);
			go.transform.parent = null;
			Forget(go);
		}

		static void Forget(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb)
					behaviours.Remove(mb);
			}
			foreach (Transform child in go.transform.children)
				Forget(child.gameObject);
		}

		/// <summary>
		/// Destroys every object that is not kept across loads, then builds the next scene.
		/// </summary>
		internal static void Load(Action build)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null && !go.kept)
					DestroyNow(go);
			Hold(() => { build(); return 0; });
		}

		/// <summary>
		/// One frame of the given length: Start for the new, physics messages, Update, due Invokes
		/// and coroutines, end-of-frame destroys, then a pending scene load.
		/// </summary>
		public static void Frame(float seconds)
		{
			inFrame = true;
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += seconds;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && !mb.started)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			// Physics.Step runs once per Frame, after Start and before Update, whatever the frame
			// length; Unity steps physics and FixedUpdate on a fixed timestep, zero or more times
			// per frame.
			Physics.Step();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && mb.started)
					Send(mb, "Update");
			foreach (Call call in calls.ToArray())
			{
				if (!call.target)
					calls.Remove(call);
				else if (Time.time >= call.due)
				{
					if (call.rate < 0f)
						calls.Remove(call);
					else
						call.due += call.rate;
					Send(call.target, call.method);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (frameCount > routine.frame && (routine.real ? Time.unscaledTime : Time.time) >= routine.until && !Step(routine))
					routines.Remove(routine);
			}
			foreach (var entry in doomed.ToArray())
				if (Time.time >= entry.due)
				{
					doomed.Remove(entry);
					DestroyNow(entry.target);
				}
			inFrame = false;
			SceneManagement.SceneManager.Step();
		}

		public static GameObject[] Roots() { return objects.FindAll(go => go.transform.parent is null).ToArray(); }

		/// <summary>
		/// A clean world for a test: no objects, no pending calls, the clock at zero.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null)
					DestroyNow(go);
			calls.Clear();
			routines.Clear();
			doomed.Clear();
			Time.time = 0f;
			Time.unscaledTime = 0f;
			Time.timeScale = 1f;
			SceneManagement.SceneManager.Reset();
		}
	}
}
