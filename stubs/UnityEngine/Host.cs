// Stand-in for the Unity engine: the player loop (life cycle calls, coroutines, end-of-frame
// destroys, scene loading) and EngineHost, through which a host program runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>What the Unity player does, in the hands of a host program (the example, the tests).</summary>
	public static class EngineHost
	{
		/// <summary>Simulated seconds per frame.</summary>
		public static float FrameTime = 1f / 30f;

		/// <summary>Where Debug.Log/LogWarning/LogError and Application.OpenURL print.</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>What Input.mousePosition returns.</summary>
		public static Vector3 PointerPosition { get; set; }

		/// <summary>Set by Application.Quit().</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Every live object (not destroyed, not part of a prefab), active or not, in creation order.</summary>
		public static IEnumerable<GameObject> LoadedObjects => Engine.Objects.Where(o => !o.mDestroyed && !o.IsTemplate).ToList();

		/// <summary>One frame: pending Start calls, Update, coroutines, LateUpdate, then end-of-frame destroys and scene loads.</summary>
		public static void RunFrame()
		{
			Engine.Frame++;
			Time.unscaledDeltaTime = FrameTime;
			// deltaTime is the fixed FrameTime scaled by timeScale in this stub, unlike Unity,
			// which measures the real time since the last frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Engine.UnscaledNow += FrameTime;
			Engine.Now += Time.deltaTime;
			Engine.InFrame = true;
			try
			{
				Engine.RunStarts();
				// Only Update and LateUpdate are called each frame here: FixedUpdate never runs in
				// this stub, unlike Unity, which calls it on its fixed timestep.
				Engine.CallAll("Update");
				// Again while some became ready (a coroutine waiting on one that just finished resumes in the same frame).
				for (bool stepped = true; stepped;)
				{
					stepped = false;
					foreach (Coroutine co in Engine.Coroutines.ToArray())
						if (!co.done && co.Ready)
						{
							Engine.Step(co);
							stepped = true;
						}
				}
				Engine.Coroutines.RemoveAll(c => c.done);
				Engine.CallAll("LateUpdate");
				Engine.EndOfFrame();
			}
			finally
			{
				Engine.InFrame = false;
			}
		}

		/// <summary>A prefab root: objects set under it are templates (no calls, in no scene) that Instantiate copies.</summary>
		public static GameObject NewPrefab(string name) => new GameObject(name) { mPrefabRoot = true, mScene = null };

		/// <summary>For tests: destroys every object, resets time and the active scene, reloads PlayerPrefs; keeps the scene builders.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Engine.Objects.ToArray())
				if (go.transform.mParent == null)
					Engine.DestroyNow(go);
			Engine.Objects.Clear();
			Engine.Coroutines.Clear();
			Engine.PendingDestroys.Clear();
			Engine.PendingOps.Clear();
			Engine.StartQueue.Clear();
			Engine.Now = Engine.UnscaledNow = 0;
			Engine.Frame = 0;
			Time.timeScale = 1f;
			Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Engine.ActiveScene = new SceneRecord("");
			Engine.DdolScene = new SceneRecord("DontDestroyOnLoad");
			QuitRequested = false;
			PlayerPrefs.Reload();
		}
	}

	internal sealed class SceneRecord
	{
		public readonly string name;
		public bool building;
		public SceneRecord(string name) { this.name = name; }
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double time)> PendingDestroys = new List<(Object, double)>();
		internal static readonly List<(int frame, Action run)> PendingOps = new List<(int, Action)>();
		internal static readonly List<MonoBehaviour> StartQueue = new List<MonoBehaviour>();
		internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

		internal static SceneRecord ActiveScene = new SceneRecord(""), DdolScene = new SceneRecord("DontDestroyOnLoad"), Building;
		internal static SceneRecord CreationScene => Building ?? ActiveScene;
		internal static double Now, UnscaledNow;
		internal static int Frame;
		internal static bool InFrame;

		// Life cycle calls, found by name like Unity does (private and inherited methods too).
		internal static object Call(MonoBehaviour mb, string name)
		{
			Type type = mb.GetType();
			if (!Methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				Methods[(type, name)] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return null;
			}
		}

		internal static void Refresh(GameObject go, bool deep)
		{
			foreach (Component c in go.mComponents.ToArray())
				RefreshComponent(c);
			if (deep)
				foreach (Transform child in go.transform.mChildren.ToArray())
					Refresh(child.gameObject, true);
		}

		// Brings a script's Awake/OnEnable/OnDisable in line with its object's state.
		internal static void RefreshComponent(Component c)
		{
			if (!(c is MonoBehaviour mb) || !Callable(mb))
				return;
			if (!mb.mAwoken && mb.gameObject.activeInHierarchy)
			{
				mb.mAwoken = true;
				Call(mb, "Awake");
			}
			bool active = !mb.mDestroyed && mb.gameObject.activeInHierarchy;
			if (!active)
				StopCoroutines(co => co.owner == mb);
			bool on = active && mb.enabled;
			if (on == mb.mOn)
				return;
			mb.mOn = on;
			if (!on)
			{
				Call(mb, "OnDisable");
				return;
			}
			Call(mb, "OnEnable");
			if (!mb.mStarted && !mb.mStartQueued)
			{
				mb.mStartQueued = true;
				StartQueue.Add(mb);
			}
		}

		// Scripts get calls unless destroyed, part of a prefab, or added while their scene is being built.
		static bool Callable(MonoBehaviour mb) => !mb.mDestroyed && mb.gameObject.IsLive && (mb.mBuiltBy == null || !mb.mBuiltBy.building);

		internal static void RunStarts()
		{
			while (StartQueue.Count > 0)
			{
				MonoBehaviour[] batch = StartQueue.ToArray();
				StartQueue.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					mb.mStartQueued = false;
					if (mb.mDestroyed || mb.mStarted || !mb.mOn)
						continue;
					mb.mStarted = true;
					if (Call(mb, "Start") is IEnumerator routine)
						mb.StartCoroutine(routine);
				}
			}
		}

		internal static void CallAll(string name)
		{
			foreach (GameObject go in Objects.ToArray())
				foreach (Component c in go.mComponents.ToArray())
					if (c is MonoBehaviour mb && mb.mOn && mb.mStarted)
						Call(mb, name);
		}

		internal static void EndOfFrame()
		{
			for (int i; (i = PendingDestroys.FindIndex(p => p.time <= Now)) >= 0;)
			{
				Object obj = PendingDestroys[i].obj;
				PendingDestroys.RemoveAt(i);
				DestroyNow(obj);
			}
			var due = PendingOps.Where(p => p.frame < Frame).ToList();
			PendingOps.RemoveAll(p => p.frame < Frame);
			foreach (var op in due)
				op.run();
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj))
				return;
			if (obj is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
				return;
			}
			var components = new List<Component>();
			var objects = new List<GameObject>();
			if (obj is GameObject root)
				Gather(root, objects, components);
			else if (obj is Component comp)
				components.Add(comp);
			else
			{
				obj.mDestroyed = true;
				return;
			}
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>())
				if (mb.mOn)
				{
					mb.mOn = false;
					Call(mb, "OnDisable");
				}
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>())
				if (mb.mAwoken && !mb.mDestroyed)
					Call(mb, "OnDestroy");
			foreach (Component c in components)
			{
				c.mDestroyed = true;
				StopCoroutines(co => co.owner == c);
				if (!(obj is GameObject))
					c.gameObject.mComponents.Remove(c);
			}
			foreach (GameObject go in objects)
				go.mDestroyed = true;
			if (obj is GameObject destroyed)
			{
				destroyed.transform.mParent?.mChildren.Remove(destroyed.transform);
				Objects.RemoveAll(o => o.mDestroyed);
			}
		}

		static void Gather(GameObject go, List<GameObject> objects, List<Component> components)
		{
			objects.Add(go);
			components.AddRange(go.mComponents);
			foreach (Transform child in go.transform.mChildren)
				Gather(child.gameObject, objects, components);
		}

		// Scenes: Single unloads everything but DontDestroyOnLoad objects and prefabs.
		internal static void LoadNow(string name, LoadSceneMode mode)
		{
			if (!Builders.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			var scene = new SceneRecord(name);
			if (mode == LoadSceneMode.Single)
			{
				Unload(s => s != DdolScene);
				ActiveScene = scene;
			}
			SceneRecord outer = Building;
			Building = scene;
			scene.building = true;
			try
			{
				build();
			}
			finally
			{
				scene.building = false;
				Building = outer;
			}
			foreach (GameObject go in Objects.ToArray())
				Refresh(go, false);
		}

		internal static void Unload(Func<SceneRecord, bool> which)
		{
			foreach (GameObject go in Objects.ToArray())
				if (!go.mDestroyed && go.transform.mParent == null && go.mScene != null && !go.mPrefabRoot && which(go.mScene))
					DestroyNow(go);
		}

		// Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!Callable(owner) || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(owner, routine);
			Coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in Coroutines)
				if (which(co))
					co.done = true;
		}

		// Runs a coroutine to its next yield; a yielded IEnumerator (or CustomYieldInstruction) runs nested.
		internal static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.done = true;
					return;
				}
				if (co.done)
					return;
				if (!moved)
				{
					co.stack.Pop();
					co.done = co.stack.Count == 0;
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				// Anything else yielded, including WaitForEndOfFrame and WaitForFixedUpdate,
				// resumes the coroutine in the next frame's coroutine pass in this stub. Unity
				// resumes WaitForEndOfFrame at the end of the same frame, and WaitForFixedUpdate
				// after FixedUpdate.
				co.waitFrame = Frame;
				co.waitUntil = yielded is WaitForSeconds w ? Now + w.seconds : 0;
				co.waitOn = yielded is Coroutine || yielded is AsyncOperation ? yielded : null;
				return;
			}
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int waitFrame;
		internal double waitUntil;
		internal object waitOn;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push(routine);
		}

		internal bool Ready => Engine.Frame > waitFrame && Engine.Now >= waitUntil
			&& (waitOn == null || (waitOn is Coroutine c ? c.done : ((AsyncOperation)waitOn).isDone));
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double mUntil = -1;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }

		public override bool keepWaiting
		{
			get
			{
				if (mUntil < 0)
					mUntil = Engine.UnscaledNow + waitTime;
				bool wait = Engine.UnscaledNow < mUntil;
				if (!wait)
					mUntil = -1;
				return wait;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// progress is only ever 0 or 1 in this stub, unlike Unity, which reports partial progress
		/// while a scene loads.
		/// </summary>
		public float progress => isDone ? 1f : 0f;
	}
}
