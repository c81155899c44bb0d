// Plain stand-in for Unity's rendering, animation, sound and UI components: no drawing or audio, only the
// state the scripts set, kept for the host to print.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";

		public override string ToString() => GetType().Name + " enabled=" + enabled + " order=" + sortingOrder + " layer=" + sortingLayerName;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;

		public override string ToString() => base.ToString() + " color=" + color;
	}

	public class Animator : Behaviour
	{
		public string state;
		public float speed = 1;

		/// <summary>
		/// Only records the name; unlike Unity's Animator, no animation plays and no transition or
		/// event follows.
		/// </summary>
		public void Play(string stateName) => state = stateName;

		public override string ToString() => "Animator state=" + state + " speed=" + speed + " enabled=" + enabled;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public int plays;

		public void Play() => plays++;

		public override string ToString() => "AudioSource plays=" + plays;
	}

	public class ParticleSystem : Component
	{
		public int emitted;

		public void Emit(int count) => emitted += count;

		public override string ToString() => "ParticleSystem emitted=" + emitted;
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		/// <summary>
		/// pivot and pixelsPerUnit are dropped here; a Unity Sprite keeps both.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) => new Sprite { texture = texture, rect = rect };
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;

		public override string ToString() => "Text \"" + text + "\"";
	}

	public class Image : Component
	{
		public Sprite sprite;
		public bool preserveAspect;

		public override string ToString() => "Image sprite=" + (sprite == null ? "none" : sprite.rect.width + "x" + sprite.rect.height);
	}
}
