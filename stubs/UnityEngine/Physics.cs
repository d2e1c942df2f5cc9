// Plain stand-in for the Unity engine's physics: rigidbodies moved by velocity, colliders as boxes, contacts sent by the host, raycasts and layers.
using System;

namespace UnityEngine
{
	/// <summary>A body that moves by its velocity on each fixed step (no gravity, no solver).</summary>
	public class Rigidbody : Component
	{
		Vector3 linearVelocity;
		Vector3 turnVelocity;
		Vector3 massCenter;
		bool kinematic;
		float bodyMass = 1f;

		public Vector3 velocity { get { return linearVelocity; } set { linearVelocity = value; } }
		/// <summary>Radians a second about each world axis.</summary>
		public Vector3 angularVelocity { get { return turnVelocity; } set { turnVelocity = value; } }
		public Vector3 centerOfMass { get { return massCenter; } set { massCenter = value; } }
		public bool isKinematic { get { return kinematic; } set { kinematic = value; } }
		public float mass { get { return bodyMass; } set { bodyMass = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force)
		{
			linearVelocity = linearVelocity + force * (Time.fixedDeltaTime / bodyMass);
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		/// <summary>Pushes the body (the turning part of an off-centre push is left out).</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
		}

		public void AddTorque(float x, float y, float z)
		{
			turnVelocity = turnVelocity + new Vector3(x, y, z) * (Time.fixedDeltaTime / bodyMass);
		}

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}

		public void WakeUp()
		{
		}

		/// <summary>One fixed step of motion.</summary>
		internal void Move(float seconds)
		{
			Transform body = transform;
			body.position = body.position + linearVelocity * seconds;
			body.rotation = Quaternion.Euler(turnVelocity * (seconds * Mathf.Rad2Deg)) * body.rotation;
		}
	}

	/// <summary>A collider; on its own it is a unit box.</summary>
	public class Collider : Component
	{
		bool colliderEnabled = true;
		bool trigger;

		public bool enabled { get { return colliderEnabled; } set { colliderEnabled = value; } }
		public bool isTrigger { get { return trigger; } set { trigger = value; } }

		/// <summary>The rigidbody on this object or the nearest ancestor that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform current = transform; current != null; current = current.parentTransform)
				{
					Rigidbody body = current.gameObject.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}

		/// <summary>The world box (rotation ignored).</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 size = LocalSize();
				size = new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z));
				return new Bounds(transform.position + Vector3.Scale(LocalCenter(), scale), size);
			}
		}

		internal virtual Vector3 LocalCenter()
		{
			return Vector3.zero;
		}

		internal virtual Vector3 LocalSize()
		{
			return Vector3.one;
		}

		/// <summary>Enabled on an active, live object.</summary>
		internal bool Live { get { return !destroyed && colliderEnabled && owner.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		Vector3 boxCenter;
		Vector3 boxSize = Vector3.one;

		public Vector3 center { get { return boxCenter; } set { boxCenter = value; } }
		public Vector3 size { get { return boxSize; } set { boxSize = value; } }

		internal override Vector3 LocalCenter()
		{
			return boxCenter;
		}

		internal override Vector3 LocalSize()
		{
			return boxSize;
		}
	}

	public class SphereCollider : Collider
	{
		float sphereRadius = 0.5f;

		public float radius { get { return sphereRadius; } set { sphereRadius = value; } }

		internal override Vector3 LocalSize()
		{
			return Vector3.one * (sphereRadius * 2f);
		}
	}

	/// <summary>The other side of a collision.</summary>
	public class Collision
	{
		readonly Collider other;

		internal Collision(Collider other)
		{
			this.other = other;
		}

		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
	}

	public struct RaycastHit
	{
		internal Vector3 hitPoint;

		public Vector3 point { get { return hitPoint; } }
	}

	public static class Physics
	{
		/// <summary>The nearest entry of the ray into the box of an enabled collider on an active object whose layer is in the mask.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float length = direction.magnitude;
			if (length == 0f)
			{
				return false;
			}
			Vector3 unit = direction * (1f / length);
			float nearest = float.PositiveInfinity;
			foreach (GameObject gameObject in Engine.Objects)
			{
				if ((layerMask & (1 << gameObject.layer)) == 0 || !gameObject.activeInHierarchy)
				{
					continue;
				}
				foreach (Collider collider in gameObject.GetComponents<Collider>())
				{
					float distance;
					if (collider.enabled && Enter(origin, unit, collider.bounds, out distance) && distance <= maxDistance && distance < nearest)
					{
						nearest = distance;
					}
				}
			}
			if (float.IsPositiveInfinity(nearest))
			{
				return false;
			}
			hitInfo.hitPoint = origin + unit * nearest;
			return true;
		}

		/// <summary>Where a ray starting outside the box enters it (slab test).</summary>
		static bool Enter(Vector3 origin, Vector3 unit, Bounds box, out float distance)
		{
			float[] start = { origin.x, origin.y, origin.z };
			float[] step = { unit.x, unit.y, unit.z };
			float[] middle = { box.center.x, box.center.y, box.center.z };
			float[] half = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };
			float entry = float.NegativeInfinity;
			float exit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float low = middle[axis] - half[axis] - start[axis];
				float high = middle[axis] + half[axis] - start[axis];
				if (step[axis] == 0f)
				{
					if (low > 0f || high < 0f)
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float first = low / step[axis];
				float second = high / step[axis];
				entry = Math.Max(entry, Math.Min(first, second));
				exit = Math.Min(exit, Math.Max(first, second));
			}
			distance = entry;
			return entry >= 0f && entry <= exit;
		}
	}

	/// <summary>A set of layers as bits; names come from Engine's layer table.</summary>
	public struct LayerMask
	{
		int mask;

		public static implicit operator int(LayerMask mask)
		{
			return mask.mask;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { mask = value };
		}

		/// <summary>The layer index of a name, or -1.</summary>
		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(Engine.layerNames, layerName);
		}
	}
}
