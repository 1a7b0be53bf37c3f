// Stand-in for the Unity engine (the host program): the built-in components and assets, keeping state
// headless. Assets are blank placeholders with a size; nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public float pixelsPerUnit;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { name = texture.name, texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// This stub always returns a new shader with the given name, while Unity returns null for
		/// a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		/// <summary>
		/// In this stub, material and sharedMaterial are one and the same object. In Unity, reading
		/// material makes the renderer its own copy of the shared material, so changes to it do not
		/// reach other renderers.
		/// </summary>
		public Material material { get { return shared ?? (shared = new Material(Shader.Find("Sprites/Default"))); } set { shared = value; } }
		public Material sharedMaterial { get { return material; } set { shared = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		// The sprite's size times the scale, at the position.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float w = sprite == null ? 0 : sprite.rect.width / sprite.pixelsPerUnit, h = sprite == null ? 0 : sprite.rect.height / sprite.pixelsPerUnit;
				return new Bounds(transform.position, new Vector3(w * s.x, h * s.y, 0));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] points = new Vector3[2];
		internal float startWidth, endWidth;
		public void SetPosition(int index, Vector3 position)
		{
			if (index >= points.Length) Array.Resize(ref points, index + 1);
			points[index] = position;
		}
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true;
		bool playing;
		float until;
		// Until Stop, or until the clip's length has run out unless looping.
		public bool isPlaying { get { return playing && ((loop && clip) || Time.time < until); } }
		public void Play()
		{
			if (!clip) return;
			playing = true;
			until = Time.time + clip.length;
		}
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip shot)
		{
			if (!shot) return;
			until = Math.Max(isPlaying ? until : 0, Time.time + shot.length);
			playing = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public int particleCount { get; private set; }
		public void Play()
		{
			// Each Play while emission is on adds exactly one particle here, whereas Unity's
			// particleCount follows the emission over frames.
			isPlaying = true;
			if (enableEmission) particleCount++;
		}
		public void Stop() { isPlaying = false; }
		public void Clear() { particleCount = 0; }
	}

	public class AnimationState
	{
		public readonly string name;
		public readonly float length;
		internal AnimationState(string name, float length) { this.name = name; this.length = length; }
		public static implicit operator bool(AnimationState state) { return state != null; }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip clip;
		string current;
		float until;

		public void AddClip(AnimationClip added, string newName)
		{
			clips[newName] = added;
			if (clip == null) clip = added;
		}
		// Plays the default clip.
		public bool Play() { return clip != null && Play(clips.First(c => c.Value == clip).Key); }
		public bool Play(string animation)
		{
			if (!clips.TryGetValue(animation, out AnimationClip c)) return false;
			current = animation;
			until = Time.time + c.length;
			return true;
		}
		public void Stop() { current = null; }
		public bool isPlaying { get { return current != null && Time.time < until; } }
		// The clip's state, or null for a clip it lacks.
		public AnimationState this[string name] { get { return clips.TryGetValue(name, out AnimationClip c) ? new AnimationState(name, c.length) : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);
	}

	// Orthographic, looking along +z: the screen spans orthographicSize above and below the camera,
	// and Screen's aspect times that on either side.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x * 2 / Screen.width - 1) * w, c.y + (p.y * 2 / Screen.height - 1) * h, c.z), new Vector3(0, 0, 1));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / w + 1) * Screen.width / 2, ((p.y - c.y) / h + 1) * Screen.height / 2, p.z - c.z);
		}
	}

	public static class Physics
	{
		// The nearest enabled BoxCollider of an active object along the ray (which runs along +z).
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default(RaycastHit);
			bool found = false;
			foreach (BoxCollider b in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled))
			{
				Vector3 s = b.transform.lossyScale, c = b.transform.position + new Vector3(b.center.x * s.x, b.center.y * s.y, b.center.z * s.z);
				float d = c.z - Math.Abs(b.size.z * s.z) / 2 - ray.origin.z;
				if (Math.Abs(ray.origin.x - c.x) <= Math.Abs(b.size.x * s.x) / 2 && Math.Abs(ray.origin.y - c.y) <= Math.Abs(b.size.y * s.y) / 2
					&& d >= 0 && d <= maxDistance && (!found || d < hit.distance))
				{
					hit = new RaycastHit { transform = b.transform, collider = b, distance = d };
					found = true;
				}
			}
			return found;
		}
	}
}
