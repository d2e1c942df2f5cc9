// Plain stand-in for the Unity engine's object model: Object (null when destroyed), GameObject, Component and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of every engine object; a destroyed object compares equal to null.</summary>
	public class Object
	{
		internal bool destroyed;
		internal string objectName = "";

		public string name
		{
			get { return this is Component ? ((Component)this).gameObject.objectName : objectName; }
			set
			{
				if (this is Component)
				{
					((Component)this).gameObject.objectName = value;
				}
				else
				{
					objectName = value;
				}
			}
		}

		static bool IsNull(Object value)
		{
			return (object)value == null || value.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// This stub prints only the short type name, as in "Cube (GameObject)". Unity adds the
			// namespace, as in "Cube (UnityEngine.GameObject)".
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>Clones a GameObject's hierarchy (or a component's object, returning the copied component) into the loaded scene.</summary>
		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj, true);
		}

		/// <summary>Keeps the object's hierarchy across scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target is GameObject ? (GameObject)target : ((Component)target).gameObject;
			gameObject.kept = true;
		}
	}

	/// <summary>A named object holding components, with an active flag, tag and layer.</summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool kept;
		internal bool isAsset;
		string tagName = "Untagged";
		int layerIndex;
		Transform ownTransform;

		public GameObject(string name) : this(name, Engine.prefabDepth > 0)
		{
		}

		internal GameObject(string name, bool asset)
		{
			objectName = name;
			isAsset = asset;
			ownTransform = (Transform)AttachNew(typeof(Transform));
			Engine.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy { get { return activeFlag && (ownTransform.parentTransform == null || ownTransform.parentTransform.gameObject.activeInHierarchy); } }
		public string tag { get { return tagName; } set { tagName = value; } }
		public int layer { get { return layerIndex; } set { layerIndex = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool CompareTag(string tag)
		{
			return tagName == tag;
		}

		/// <summary>Sets the active flag; the objects that become active or inactive get Awake/OnEnable or OnDisable.</summary>
		public void SetActive(bool value)
		{
			if (activeFlag == value)
			{
				return;
			}
			bool before = activeInHierarchy;
			activeFlag = value;
			if (before != activeInHierarchy)
			{
				Engine.ActiveChanged(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component; a ParticleSystem brings its renderer. On a live active object it wakes at once.</summary>
		public Component AddComponent(Type componentType)
		{
			// This stub adds any component type without checks and ignores RequireComponent
			// attributes. Unity first adds the components that are required, and refuses a second
			// Transform or other single-instance component, giving null.
			Component component = AttachNew(componentType);
			if (component is ParticleSystem)
			{
				AttachNew(typeof(ParticleSystemRenderer));
			}
			Engine.Wake(this);
			return component;
		}

		/// <summary>Creates and attaches a component without sending any message.</summary>
		internal Component AttachNew(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.owner = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
				{
					found.Add((T)component);
				}
			}
			return found.ToArray();
		}

		/// <summary>This object's components and its children's, depth first; inactive objects only when asked.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject gameObject, bool includeInactive, List<T> found) where T : Component
		{
			if (!includeInactive && !gameObject.activeInHierarchy)
			{
				return;
			}
			found.AddRange(gameObject.GetComponents<T>());
			foreach (Transform child in gameObject.transform.children)
			{
				Collect(child.gameObject, includeInactive, found);
			}
		}

		/// <summary>Calls the method (any access level) on every MonoBehaviour of this object and its ancestors.</summary>
		public void SendMessageUpwards(string method, object value)
		{
			for (Transform current = ownTransform; current != null; current = current.parentTransform)
			{
				foreach (Component component in current.gameObject.components.ToArray())
				{
					if (component is MonoBehaviour && !component.destroyed)
					{
						Engine.Send((MonoBehaviour)component, method, value);
					}
				}
			}
		}

		/// <summary>The first active scene or kept object of that name, else null.</summary>
		public static GameObject Find(string name)
		{
			// Names are compared whole, so a path such as "a/b" never matches here. Unity's
			// GameObject.Find walks the hierarchy when the name holds a slash.
			foreach (GameObject gameObject in Engine.Objects)
			{
				if (gameObject.objectName == name && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject gameObject in Engine.Objects)
			{
				if (gameObject.tagName == tag && gameObject.activeInHierarchy)
				{
					found.Add(gameObject);
				}
			}
			return found.ToArray();
		}

		/// <summary>A cube with a mesh (24 uv entries), a renderer and a box collider.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			// In this stub every primitive type gets the same mesh and a BoxCollider, and only the
			// name changes. Unity builds the requested shape with a collider to match, such as a
			// SphereCollider for a sphere.
			GameObject cube = new GameObject(type.ToString());
			Mesh mesh = new Mesh();
			mesh.name = type.ToString();
			Vector2[] uvs = new Vector2[24];
			for (int index = 0; index < uvs.Length; index++)
			{
				uvs[index] = new Vector2(index % 2, index / 2 % 2);
			}
			mesh.uv = uvs;
			cube.AddComponent<MeshFilter>().sharedMesh = mesh;
			Material material = new Material();
			material.name = "Default-Diffuse";
			material.mainTexture = new Texture();
			cube.AddComponent<MeshRenderer>().sharedMaterial = material;
			cube.AddComponent<BoxCollider>();
			return cube;
		}
	}

	/// <summary>Base of everything attached to a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;
		internal bool started;
		internal bool enableSent;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Rigidbody rigidbody { get { return owner.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }
		public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }

		public bool CompareTag(string tag)
		{
			return owner.CompareTag(tag);
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return owner.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = owner.GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessageUpwards(string method, object value)
		{
			owner.SendMessageUpwards(method, value);
		}
	}

	/// <summary>Position, rotation and scale relative to the parent, and the hierarchy.</summary>
	public class Transform : Component
	{
		internal Vector3 localPositionValue;
		internal Quaternion localRotationValue = Quaternion.identity;
		internal Vector3 localScaleValue = Vector3.one;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
			set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
			set { localRotationValue = parentTransform == null ? value : parentTransform.rotation.Inverse() * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>The world scale (parent rotations ignored).</summary>
		public Vector3 lossyScale { get { return parentTransform == null ? localScaleValue : Vector3.Scale(parentTransform.lossyScale, localScaleValue); } }

		public Vector3 right { get { return rotation.Rotate(Vector3.right); } }
		public Vector3 up { get { return rotation.Rotate(Vector3.up); } }
		/// <summary>
		/// This stub always returns an empty matrix, because its Matrix4x4 holds no values. Unity
		/// returns the transform's actual local-to-world matrix.
		/// </summary>
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(); } }

		/// <summary>The parent; setting it keeps the world pose.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				bool before = owner.activeInHierarchy;
				Attach(value);
				position = worldPosition;
				rotation = worldRotation;
				localScaleValue = value == null ? worldScale : Divide(worldScale, value.lossyScale);
				if (before != owner.activeInHierarchy)
				{
					Engine.ActiveChanged(owner);
				}
			}
		}

		/// <summary>Moves this transform under another without changing the local pose.</summary>
		internal void Attach(Transform newParent)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}

		/// <summary>A direct child of that name, active or not ("a/b" walks down); else null.</summary>
		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				current = current.children.Find(child => child.owner.objectName == part);
				if (current == null)
				{
					return null;
				}
			}
			return current;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		/// <summary>Turns by Euler angles about the local axes.</summary>
		public void Rotate(Vector3 eulerAngles)
		{
			localRotationValue = localRotationValue * Quaternion.Euler(eulerAngles);
		}

		/// <summary>A point in this transform's space, in world space.</summary>
		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPositionValue + localRotationValue.Rotate(Vector3.Scale(localScaleValue, point));
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		/// <summary>A world point in this transform's space.</summary>
		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			return Divide(localRotationValue.Inverse().Rotate(local - localPositionValue), localScaleValue);
		}

		static Vector3 Divide(Vector3 value, Vector3 divisor)
		{
			return new Vector3(divisor.x == 0f ? 0f : value.x / divisor.x, divisor.y == 0f ? 0f : value.y / divisor.y, divisor.z == 0f ? 0f : value.z / divisor.z);
		}
	}
}
