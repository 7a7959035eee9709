/*
 * Small factories that make named GameObjects, optionally parented and inactive, and add
 * components, texts, images with blank sprites, and buttons with a listener and a label. The scene
 * builders use them in place of the inspector.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the inspector does for the scene builders: objects under a parent, components on them,
/// texts, images and buttons wired to a handler.
/// </summary>
public static class Make
{
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		// Activation is set after parenting. With active false, Unity defers Awake of any
		// component added afterwards until the object is activated.
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static Text Text(string name, Transform parent, string text = "")
	{
		var t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	public static Image Image(string name, Transform parent)
	{
		var image = Add<Image>(name, parent);
		image.sprite = Blank<Sprite>(name);
		return image;
	}

	public static Button Button(string name, Transform parent, UnityAction onClick = null, string label = null)
	{
		var button = Add<Button>(name, parent);
		if (onClick != null)
			button.onClick.AddListener(onClick);
		if (label != null)
			Text(name + "Label", button.transform, label);
		return button;
	}

	public static GameObject Prefab(string name)
	{
		return EngineHost.NewPrefab(name);
	}

	/// <summary>
	/// T needs a parameterless constructor, and the result carries only its name.
	/// </summary>
	public static T Blank<T>(string name) where T : Object, new()
	{
		return new T { name = name };
	}
}
