// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent, UnityAction) and the UI
// components of UnityEngine.UI as plain data (no layout, no drawing, no raycasts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal readonly List<Delegate> mCalls = new List<Delegate>();

		// A copy for Instantiate: listeners on objects inside the copied hierarchy move to their copies.
		internal UnityEventBase CloneFor(IDictionary<object, object> map)
		{
			var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
			foreach (Delegate d in mCalls)
				copy.mCalls.Add(d.Target is Object o && map.TryGetValue(o, out object to) ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : d);
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) => mCalls.Add(call);
		/// <summary>
		/// List.Remove drops only the first matching listener, so a listener added twice still runs
		/// once; Unity removes every matching runtime listener.
		/// </summary>
		public void RemoveListener(UnityAction call) => mCalls.Remove(call);
		public void Invoke() { foreach (UnityAction call in mCalls.ToArray()) call(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => mCalls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => mCalls.Remove(call);
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in mCalls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}
}

namespace UnityEngine
{
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
		public int horizontal => left + right;
		public int vertical => top + bottom;
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}

	public class Image : MaskableGraphic
	{
		float mFillAmount = 1f;
		public Sprite sprite { get; set; }
		public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public class Selectable : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		float mValue;
		/// <summary>
		/// Changing minValue or maxValue in this stub leaves value as it was, while Unity clamps
		/// value again into the new range.
		/// </summary>
		public float minValue { get; set; } = 0f;
		public float maxValue { get; set; } = 1f;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		public float value
		{
			get => mValue;
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == mValue)
					return;
				mValue = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public abstract class LayoutGroup : Behaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; } = Vector2.zero;
		public int constraintCount { get; set; } = 2;
	}
}
