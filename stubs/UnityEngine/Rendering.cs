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

	/// <summary>Draws its object; visible while enabled on an active object and its box is not wholly outside the camera's view.</summary>
	public class Renderer : Component
	{
		bool rendererEnabled = true;
		Material shared;
		int order;
		[NonSerialized] internal bool wasVisible;

		public bool enabled { get { return rendererEnabled; } set { rendererEnabled = value; } }
		public bool isVisible { get { return SeenBy(Camera.Viewing()); } }
		public int sortingOrder { get { return order; } set { order = value; } }

		public Material sharedMaterial { get { return shared; } set { shared = value; } }

		/// <summary>Enabled on an active object, with its box (the collider's, else a unit box scaled by the object) in the camera's view.</summary>
		internal bool SeenBy(Camera camera)
		{
			if (!rendererEnabled || destroyed || !owner.activeInHierarchy || camera == null)
			{
				return false;
			}
			Collider collider = owner.GetComponent<Collider>();
			Bounds box = collider != null ? collider.bounds : new Bounds(transform.position, transform.lossyScale);
			return camera.Sees(box);
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	/// <summary>A particle emitter; nothing is drawn, so playing and stopping change nothing.</summary>
	public class ParticleSystem : Component
	{
		public void Play()
		{
		}

		public void Stop()
		{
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

	/// <summary>The stand-in camera: perspective, 60 degrees vertical view at 16:9, from 0.3 to 1000 units ahead along its own z.</summary>
	public class Camera : Behaviour
	{
		const float Near = 0.3f;
		const float Far = 1000f;
		// The tangent of half the 60-degree vertical view.
		static readonly float halfHeight = (float)Math.Tan(Math.PI / 6.0);
		TransparencySortMode sortMode;

		public float aspect { get { return 16f / 9f; } }
		public TransparencySortMode transparencySortMode { get { return sortMode; } set { sortMode = value; } }

		/// <summary>The first enabled camera on an active object, else null.</summary>
		internal static Camera Viewing()
		{
			foreach (GameObject gameObject in Engine.Objects)
			{
				Camera camera = gameObject.GetComponent<Camera>();
				if (camera != null && camera.enabled && gameObject.activeInHierarchy)
				{
					return camera;
				}
			}
			return null;
		}

		/// <summary>False when the box lies wholly outside one side of the view (near, far, left, right, bottom or top).</summary>
		internal bool Sees(Bounds box)
		{
			Quaternion toCamera = transform.rotation.Inverse();
			Vector3 eye = transform.position;
			float halfWidth = halfHeight * aspect;
			// For each side, whether every corner seen so far is beyond it.
			bool[] beyond = { true, true, true, true, true, true };
			for (int corner = 0; corner < 8; corner++)
			{
				Vector3 offset = new Vector3((corner & 1) == 0 ? -0.5f : 0.5f, (corner & 2) == 0 ? -0.5f : 0.5f, (corner & 4) == 0 ? -0.5f : 0.5f);
				Vector3 point = toCamera.Rotate(box.center + Vector3.Scale(offset, box.size) - eye);
				float[] outside = { Near - point.z, point.z - Far, -point.x - point.z * halfWidth, point.x - point.z * halfWidth, -point.y - point.z * halfHeight, point.y - point.z * halfHeight };
				for (int side = 0; side < 6; side++)
				{
					beyond[side] = beyond[side] && outside[side] > 0f;
				}
			}
			return Array.IndexOf(beyond, true) < 0;
		}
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
