// Stand-in for the Unity engine: art and sound as named blanks, AudioSource/AudioMixer and Animator
// keeping what they are told, renderers (nothing is drawn or played).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class ScriptableObject : Object { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	/// <summary>Keeps its parameters; runs no states.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, object> mParameters = new Dictionary<string, object>();

		/// <summary>
		/// Nothing ever consumes a trigger here, so it stays true until ResetTrigger; in Unity a
		/// transition that uses the trigger resets it.
		/// </summary>
		public void SetTrigger(string name) => mParameters[name] = true;
		public void ResetTrigger(string name) => mParameters[name] = false;
		public void SetBool(string name, bool value) => mParameters[name] = value;
		public bool GetBool(string name) => mParameters.TryGetValue(name, out object v) && v is bool b && b;
		public void SetFloat(string name, float value) => mParameters[name] = value;
		public float GetFloat(string name) => mParameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public void SetInteger(string name, int value) => mParameters[name] = value;
		public int GetInteger(string name) => mParameters.TryGetValue(name, out object v) && v is int i ? i : 0;
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> mValues = new Dictionary<string, float>();

		/// <summary>
		/// Stores any name and always returns true; Unity's AudioMixer returns false when the name
		/// is not an exposed parameter.
		/// </summary>
		public bool SetFloat(string name, float value) { mValues[name] = value; return true; }
		public bool GetFloat(string name, out float value) => mValues.TryGetValue(name, out value);
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
