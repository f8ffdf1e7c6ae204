// Stand-in for the Unity engine (UnityEngine): assets and plain components. There is no renderer,
// physics or audio device: they keep what the scripts give them.

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2 (1, 1);
		public Color color = Color.white;
	}

	public class Renderer : Component { public Material material = new Material (); }
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Component
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) => positions [index] = position;
	}

	public class Rigidbody : Component { public bool freezeRotation; }

	public class Camera : Behaviour
	{
		/// <summary>
		/// Any camera on an active object counts here; Unity's Camera.main needs an enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => FindObjectOfType<Camera> ();
	}

	/// <summary>Remembers the clip that it plays.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		public void Play (string animation) => playing = animation;
		public void CrossFade (string animation) => playing = animation;
	}

	public class CharacterController : Component
	{
		/// <summary>
		/// The motion is added with no collision, unlike Unity's CharacterController.
		/// </summary>
		public void Move (Vector3 motion) => transform.position += motion;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void PlayOneShot (AudioClip clip) => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public static class RenderSettings
	{
		public static bool fog = true;
		public static Color fogColor;
		public static float fogDensity;
	}
}
