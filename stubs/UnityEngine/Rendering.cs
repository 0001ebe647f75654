// Stand-in for Unity's rendering, physics and audio: nothing is drawn or heard. Textures are pixel arrays, a camera
// renders nothing, and a ray from a screen point hits the active MeshCollider when the point is on the screen.
using System.Linq;
using SkiaSharp;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
		public RenderTexture targetTexture;

		public static Camera main => Player.Active<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera");

		public void Render ()
		{
		}

		// The ray keeps the screen point as its origin, for Physics.Raycast.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (position, transform.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector2 textureCoord;
	}

	public class Mesh : Object
	{
	}

	public class Collider : Component
	{
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh = new Mesh ();
	}

	public static class Physics
	{
		// The model is seen filling the view: the texture coordinate is the point over the screen's size.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 p = ray.origin;
			MeshCollider target = Object.FindObjectOfType<MeshCollider> ();
			if (target == null || p.x < 0 || p.y < 0 || p.x >= Screen.width || p.y >= Screen.height)
				return false;
			hitInfo.collider = target;
			hitInfo.textureCoord = new Vector2 (p.x / Screen.width, p.y / Screen.height);
			return true;
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture : Object
	{
		internal Color[] _pixels;

		public int width { get; }
		public int height { get; }

		protected Texture (int width, int height)
		{
			this.width = width;
			this.height = height;
			_pixels = new Color[width * height];
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public RenderTexture (int width, int height, int depth) : base (width, height)
		{
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height, TextureFormat format, bool mipChain) : base (width, height)
		{
		}

		public Color[] GetPixels ()
		{
			return (Color[])_pixels.Clone ();
		}

		public void SetPixels (Color[] colors)
		{
			colors.CopyTo (_pixels, 0);
		}

		public void Apply ()
		{
		}

		// Copies the rectangle of RenderTexture.active to (destX, destY); rows go from the bottom up.
		public void ReadPixels (Rect source, int destX, int destY)
		{
			RenderTexture src = RenderTexture.active;
			for (int y = 0; y < (int)source.height && y + destY < height; y++)
				for (int x = 0; x < (int)source.width && x + destX < width; x++)
					_pixels [(y + destY) * width + x + destX] = src._pixels [(y + (int)source.y) * src.width + x + (int)source.x];
		}

		public byte[] EncodeToJPG ()
		{
			using (SKBitmap bitmap = new SKBitmap (width, height))
			{
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++) {
						Color c = _pixels [(height - 1 - y) * width + x];
						bitmap.SetPixel (x, y, new SKColor ((byte)(Mathf.Clamp (c.r, 0f, 1f) * 255), (byte)(Mathf.Clamp (c.g, 0f, 1f) * 255), (byte)(Mathf.Clamp (c.b, 0f, 1f) * 255)));
					}
				return bitmap.Encode (SKEncodedImageFormat.Jpeg, 75).ToArray ();
			}
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
		}
	}
}
