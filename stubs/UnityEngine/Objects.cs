// Stand-in for the Unity engine: Object (with Unity's "fake null"), GameObject, Component,
// Behaviour, MonoBehaviour and Instantiate/Destroy/Find. The life cycle runs in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		[NonSerialized] internal bool mDestroyed;

		public virtual string name { get => mName; set => mName = value; }

		internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.mDestroyed;

		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent);

		public static void Destroy(Object obj, float t = 0f)
		{
			if (!IsNull(obj))
				Engine.PendingDestroys.Add((obj, Engine.Now + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null)
				return;
			if (go.transform.parent != null)
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else
				go.mScene = Engine.DdolScene;
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in EngineHost.LoadedObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				found.AddRange(go.mComponents.Where(type.IsInstanceOfType));
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal SceneRecord mScene;
		internal bool mPrefabRoot;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			mScene = Engine.CreationScene;
			Engine.Objects.Add(this);
			// Every object here is given a RectTransform as its first component, which the
			// transform property casts; Unity gives a new GameObject a plain Transform.
			Attach(new RectTransform());
			foreach (Type t in components)
				AddComponent(t);
		}

		internal Component Attach(Component c)
		{
			c.mGameObject = this;
			c.mBuiltBy = Engine.Building;
			mComponents.Add(c);
			return c;
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)mComponents[0];
		public bool activeSelf => mActiveSelf;
		public bool activeInHierarchy => !mDestroyed && mActiveSelf && (transform.mParent == null || transform.mParent.gameObject.activeInHierarchy);
		public Scene scene => new Scene(Root.mScene);
		internal GameObject Root { get { Transform t = transform; while (t.mParent != null) t = t.mParent; return t.gameObject; } }
		internal bool IsTemplate => Root.mPrefabRoot;
		internal bool IsLive => !mDestroyed && !Root.mPrefabRoot;

		public void SetActive(bool value)
		{
			if (mActiveSelf == value)
				return;
			mActiveSelf = value;
			Engine.Refresh(this, true);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
				return transform;
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			Engine.RefreshComponent(c);
			return c;
		}

		public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => mComponents.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => mComponents.OfType<T>().ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { var list = new List<T>(); Collect(list, includeInactive); return list.ToArray(); }

		// The object asked is always searched; below it, inactive objects only with includeInactive.
		void Collect<T>(List<T> list, bool includeInactive, bool root = true)
		{
			if (!includeInactive && !root && !activeSelf)
				return;
			list.AddRange(mComponents.OfType<T>());
			foreach (Transform child in transform.mChildren)
				child.gameObject.Collect(list, includeInactive, false);
		}

		/// <summary>
		/// Walks up from this object without checking whether each object is active, unlike Unity,
		/// whose default search returns only components on active game objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.mParent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;
		[NonSerialized] internal SceneRecord mBuiltBy;

		public GameObject gameObject => mGameObject;
		public Transform transform => mGameObject?.transform;
		public override string name { get => mGameObject?.name; set { if (mGameObject != null) mGameObject.name = value; } }

		public T GetComponent<T>() => mGameObject.GetComponent<T>();
		public Component GetComponent(Type type) => mGameObject.GetComponent(type);
		public T[] GetComponents<T>() => mGameObject.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => mGameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled
		{
			get => mEnabled;
			set { if (mEnabled == value) return; mEnabled = value; Engine.RefreshComponent(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken, mOn, mStarted, mStartQueued;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(c => c == routine);
		public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(c => c.owner == this && c.routine == routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(c => c.owner == this);

		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	/// <summary>What Instantiate does: copies a hierarchy and the serialized fields of its components.</summary>
	static class Cloner
	{
		public static Object Clone(Object original, Transform parent)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// Non-hierarchy objects are copied shallowly, so list, array and other reference
				// fields are shared with the original; Unity's Instantiate copies their serialized
				// fields into new values.
				var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var made = new List<(GameObject from, GameObject to)>();
			GameObject root = CloneTree(source, map, made);
			foreach ((GameObject from, GameObject to) in made)
				for (int i = 0; i < from.mComponents.Count; i++)
					CopyFields(from.mComponents[i], to.mComponents[i], map, true);
			root.name = source.name + "(Clone)";
			if (parent != null)
				root.transform.SetParentSilently(parent, false);
			foreach (var (_, go) in made)
				Engine.Refresh(go, false);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<(GameObject, GameObject)> made)
		{
			var go = new GameObject(source.name) { mActiveSelf = source.mActiveSelf };
			made.Add((source, go));
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.mComponents.Skip(1))
				map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in source.transform.mChildren)
				CloneTree(child.gameObject, map, made).transform.SetParentSilently(go.transform, false);
			return go;
		}

		static bool Serialized(FieldInfo f, bool engineType)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
				return false;
			if (engineType)
				return true;
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return SerializableType(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Object).Assembly)
				return t.IsValueType;
			return !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && (t.Attributes & TypeAttributes.Serializable) != 0;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, bool component)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = component && t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (Serialized(f, engineType))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			if (map.TryGetValue(value, out object done))
				return done;
			Type t = value.GetType();
			if (value is Object || t.IsPrimitive || t.IsEnum || value is string || (t.IsValueType && t.Assembly == typeof(Object).Assembly))
				return value;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is UnityEventBase ev)
				return ev.CloneFor(map);
			if (value is IList list)
			{
				var copy = (IList)Activator.CreateInstance(t);
				foreach (object item in list)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			object clone = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			if (!t.IsValueType)
				map[value] = clone;
			CopyFields(value, clone, map, false);
			return clone;
		}
	}
}
