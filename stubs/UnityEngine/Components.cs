// Stand-in for the engine's built-in components and assets: no renderer, no physics and no sound
// device; they keep the state the scripts set, and rigid bodies move by their velocity.
namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }

		public Collision(Collider collider) { this.collider = collider; }
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Texture : Object
	{
		public int width = 32, height = 32;
	}

	public class Texture2D : Texture
	{
	}

	public class Material
	{
		public int renderQueue = 2000;
		public Texture mainTexture;
		public Vector2 offset;

		public void SetTextureOffset(string propertyName, Vector2 offset) { this.offset = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the world position unchanged; Unity projects it through the camera into screen
		/// pixel coordinates.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class AnimationClip : Object
	{
	}

	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { Debug.Log("Animator " + this.name + ": " + name + " = " + value); }
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play() { Play("default"); }
		public void Play(string animation) { playing = animation; Debug.Log("Animation " + name + ": play " + animation); }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Stays true until Stop is called, since nothing plays; in Unity it turns false when the
		/// clip finishes.
		/// </summary>
		public bool isPlaying;

		public void Play() { isPlaying = true; Debug.Log("Audio " + name + ": play"); }
		public void Stop() { isPlaying = false; }
	}
}
