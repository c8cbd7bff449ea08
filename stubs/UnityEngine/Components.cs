// Stand-in for the Unity engine, which can't run here: the built-in components, assets, yield
// instructions and attributes that the game's scripts use. Nothing is drawn, played or simulated but
// what is written here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Mass 1; a body that isn't kinematic moves by its velocity each frame. No collision is simulated.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>A force applied over one physics step of 0.02 s.</summary>
		public void AddForce(Vector3 force) => velocity += force * 0.02f;

		internal override void Tick(float deltaTime)
		{
			if (!isKinematic) transform.position += velocity * deltaTime;
		}
	}

	/// <summary>Keeps the parameters and the last state played, for the host and the tests to read; nothing animates.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public bool applyRootMotion = true;

		public string state { get; private set; }

		public void SetBool(string name, bool value) => parameters[name] = value;

		public void SetFloat(string name, float value) => parameters[name] = value;

		/// <summary>A trigger once set reads true through GetBool.</summary>
		public void SetTrigger(string name) => parameters[name] = true;

		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;

		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0;

		public void Play(string stateName) => state = stateName;

		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}

	/// <summary>Plays nothing; keeps the last clip it was asked to play while enabled, until Stop cuts
	/// it, as the engine's Stop cuts one-shots too.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled) lastPlayed = clip;
		}

		public void Stop() { lastPlayed = null; }
	}

	public class AudioClip : Object { }

	public class Light : Behaviour
	{
		public float shadowStrength = 1;
	}

	public class Canvas : Behaviour { }

	public class MeshRenderer : Behaviour { }

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	/// <summary>The glow that the talk spots carry.</summary>
	public class Halo : Behaviour { }

	public class Texture2D : Object
	{
		readonly int width;
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	/// <summary>Returned by StartCoroutine.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	/// <summary>Waits scaled game time: none passes while Time.timeScale is 0.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
