// Plain stand-in for the Unity engine's rendering types: renderers, materials, textures, meshes, particles, camera, lights and gizmos only hold their values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PrimitiveType
	{
		Cube
	}

	public enum TextureWrapMode
	{
		Repeat,
		Clamp
	}

	public enum TransparencySortMode
	{
		Default,
		Orthographic
	}

	/// <summary>Draws its object; visible while enabled on an active object (the camera sees everything).</summary>
	public class Renderer : Component
	{
		bool rendererEnabled = true;
		Material shared;
		int order;
		[NonSerialized] internal bool wasVisible;

		public bool enabled { get { return rendererEnabled; } set { rendererEnabled = value; } }
		public bool isVisible { get { return rendererEnabled && !destroyed && owner.activeInHierarchy; } }
		public int sortingOrder { get { return order; } set { order = value; } }

		public Material sharedMaterial { get { return shared; } set { shared = value; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	/// <summary>A particle emitter; only its playing flag is kept.</summary>
	public class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	/// <summary>A color and named textures ("_MainTex" is the main one).</summary>
	public class Material : Object
	{
		Color tint = new Color(1f, 1f, 1f, 1f);
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		internal Material()
		{
		}

		public Color color { get { return tint; } set { tint = value; } }
		public Texture mainTexture { get { return textures.GetValueOrDefault("_MainTex"); } set { textures["_MainTex"] = value; } }

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}
	}

	public class Texture : Object
	{
		TextureWrapMode wrap = TextureWrapMode.Clamp;

		internal Texture()
		{
		}

		public TextureWrapMode wrapMode { get { return wrap; } set { wrap = value; } }
	}

	/// <summary>A mesh; only its uv array is kept.</summary>
	public class Mesh : Object
	{
		Vector2[] uvs = new Vector2[0];

		/// <summary>A copy of the uv array, as Unity hands out.</summary>
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
	}

	/// <summary>Holds the mesh of its object; mesh gives it its own copy on first use.</summary>
	public class MeshFilter : Component
	{
		Mesh shared;
		[NonSerialized] bool ownsMesh;

		public Mesh sharedMesh
		{
			get { return shared; }
			set
			{
				shared = value;
				ownsMesh = false;
			}
		}

		public Mesh mesh
		{
			get
			{
				if (!ownsMesh)
				{
					Mesh copy = new Mesh();
					copy.name = shared == null ? "" : shared.name + " Instance";
					if (shared != null)
					{
						copy.uv = shared.uv;
					}
					shared = copy;
					ownsMesh = true;
				}
				return shared;
			}
		}
	}

	/// <summary>The stand-in camera: 16:9, sees everything.</summary>
	public class Camera : Behaviour
	{
		TransparencySortMode sortMode;

		public float aspect { get { return 16f / 9f; } }
		public TransparencySortMode transparencySortMode { get { return sortMode; } set { sortMode = value; } }
	}

	public class Light : Behaviour
	{
		float lightIntensity = 1f;

		public float intensity { get { return lightIntensity; } set { lightIntensity = value; } }
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index)
		{
		}
	}

	/// <summary>Editor drawing helpers; only the color and matrix are held.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
