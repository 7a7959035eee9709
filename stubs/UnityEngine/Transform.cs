// Stand-in for the Unity engine: Transform and RectTransform (hierarchy and position math, no layout).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform mParent;
		[NonSerialized] internal readonly List<Transform> mChildren = new List<Transform>();
		Vector3 mLocalPosition;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = Vector3.one;

		public Transform parent { get => mParent; set => SetParent(value); }
		public int childCount => mChildren.Count;
		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list in this stub,
		/// where Unity throws a UnityException instead.
		/// </summary>
		public Transform GetChild(int index) => mChildren[index];
		public IEnumerator GetEnumerator() => new List<Transform>(mChildren).GetEnumerator();

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.mChildren.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			SetParentSilently(p, worldPositionStays);
			Engine.Refresh(gameObject, true);
		}

		internal void SetParentSilently(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			mParent?.mChildren.Remove(this);
			if (p == null)
				gameObject.mScene = gameObject.Root.mScene ?? Engine.CreationScene;
			mParent = p;
			p?.mChildren.Add(this);
			if (!worldPositionStays)
				return;
			position = pos;
			rotation = rot;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			mLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
		}

		static float Div(float a, float b) => b == 0f ? a : a / b;

		public Vector3 localPosition { get => mLocalPosition; set => mLocalPosition = value; }
		public Quaternion localRotation { get => mLocalRotation; set => mLocalRotation = value; }
		public Vector3 localScale { get => mLocalScale; set => mLocalScale = value; }

		public Vector3 position
		{
			get => mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition);
			set => mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation;
			set => mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale);
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = mLocalRotation * Vector3.Scale(mLocalScale, p) + mLocalPosition;
			return mParent == null ? inParent : mParent.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = mParent == null ? p : mParent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(mLocalRotation) * (inParent - mLocalPosition);
			return new Vector3(Div(v.x, mLocalScale.x), Div(v.y, mLocalScale.y), Div(v.z, mLocalScale.z));
		}

		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self)
				mLocalRotation = mLocalRotation * q;
			else
				rotation = q * rotation;
		}

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => Rotate(new Vector3(x, y, z), relativeTo);

		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				mLocalRotation = mLocalRotation * Quaternion.AngleAxis(angle, axis);
			else
				rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => Translate(new Vector3(x, y, z), relativeTo);
	}

	/// <summary>Every transform here is a RectTransform; anchoredPosition is the local x/y (no anchors are laid out).</summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		public Vector2 anchoredPosition
		{
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
