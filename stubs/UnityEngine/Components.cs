// Stand-in for Unity's engine: audio (silent), 2D physics colliders (no simulation: the host
// reports contacts), renderers, materials, sprites and the Android bridge (no Java VM here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing; keeps its volume, mute, clip and whether it is playing.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2[] points = new Vector2[0];
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1);
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, Color> Colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color color)
		{
			Colors[propertyName] = color;
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>
	/// Reached only on Android: there is no Java VM here.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			throw new NotSupportedException("No Java VM: " + className);
		}

		public T Get<T>(string fieldName)
		{
			throw new NotSupportedException();
		}

		public T GetStatic<T>(string fieldName)
		{
			throw new NotSupportedException();
		}

		public T Call<T>(string methodName, params object[] args)
		{
			throw new NotSupportedException();
		}

		public void Call(string methodName, params object[] args)
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
