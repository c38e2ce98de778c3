// Stand-in for the Unity engine's rendering and effect components: Renderer, Material, Shader,
// Camera, Screen, Animation, meshes, colliders and ParticleSystem. Nothing is drawn; each keeps
// the state the game sets so that it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		internal static readonly HashSet<string> s_Included = new HashSet<string>();
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		/// <summary>Stand-in only: the host names the shaders that the build includes.</summary>
		public static void Include(params string[] names)
		{
			foreach (string n in names) s_Included.Add(n);
		}

		/// <summary>The shader of that name when the build includes it, else null.</summary>
		public static Shader Find(string name)
		{
			if (!s_Included.Contains(name)) return null;
			if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; name = source.name; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool m_Instanced;

		/// <summary>As in the engine, the first read gives this renderer its own copy.</summary>
		public Material material
		{
			get
			{
				if (!m_Instanced && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); m_Instanced = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; m_Instanced = true; }
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object { }

	public class BoxCollider : Component { }

	public class Animation : Behaviour { }

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		/// <summary>Width over height of the camera's part of the screen.</summary>
		public float aspect
		{
			get { return Screen.width * rect.width / (Screen.height * rect.height); }
		}

		/// <summary>The aspect always follows the screen here, so there is nothing to reset.</summary>
		public void ResetAspect() { }
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public float angularVelocity;
			public Vector3 axisOfRotation;
			public Color32 color;
			public float lifetime;
			public Vector3 position;
			public uint randomSeed;
			public float rotation;
			public float size;
			public float startLifetime;
			public Vector3 velocity;
		}

		public bool enableEmission = true;
		public float startDelay;
		public float emissionRate = 10f;
		public float startRotation;
		public Color startColor = Color.white;
		public float startLifetime = 5f;
		public float startSize = 1f;
		public bool loop = true;

		/// <summary>Stand-in only: every particle emitted, and whether Play was called.</summary>
		public readonly List<Particle> Emitted = new List<Particle>();
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Emit(Particle particle) { Emitted.Add(particle); }
	}
}
