// Stand-in for the Unity engine (UnityEngine): the built-in components that the scripts use. There
// is no renderer and no sound: a renderer keeps its sorting order, a sound or a particle system
// whether it plays.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder;
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position + center;
			Vector3 b = other.transform.position + other.center;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	/// <summary>
	/// Falls under gravity; the player loop moves it.
	/// </summary>
	public class Rigidbody : Component
	{
		internal Vector3 velocity;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	/// <summary>
	/// Inert: nothing here moves it.
	/// </summary>
	public class Rigidbody2D : Component
	{
	}

	/// <summary>
	/// Has no clip, so a sound plays until it is stopped.
	/// </summary>
	public class AudioSource : Behaviour
	{
		bool playing;
		double startTime;

		public bool isPlaying
		{
			get { return playing && Time.now >= startTime; }
		}

		public void Play()
		{
			PlayDelayed(0);
		}

		public void PlayDelayed(float delay)
		{
			playing = true;
			startTime = Time.now + delay;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
