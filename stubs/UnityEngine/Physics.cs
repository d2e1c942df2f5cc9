// Plain stand-in for the Unity engine's physics: rigidbodies moved by gravity and velocity and held out of solid static or kinematic colliders, colliders as boxes, raycasts and layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A body that gains gravity and moves by its velocity on each fixed step (mass 1, no turning from pushes or contacts).</summary>
	public class Rigidbody : Component
	{
		Vector3 linearVelocity;
		Vector3 turnVelocity;
		Vector3 massCenter;
		bool kinematic;
		bool gravity = true;

		public Vector3 velocity { get { return linearVelocity; } set { linearVelocity = value; } }
		/// <summary>Radians a second about each world axis.</summary>
		public Vector3 angularVelocity { get { return turnVelocity; } set { turnVelocity = value; } }
		public Vector3 centerOfMass { get { return massCenter; } set { massCenter = value; } }
		public bool isKinematic { get { return kinematic; } set { kinematic = value; } }
		public bool useGravity { get { return gravity; } set { gravity = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force)
		{
			linearVelocity = linearVelocity + force * Time.fixedDeltaTime;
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
			turnVelocity = turnVelocity + new Vector3(x, y, z) * Time.fixedDeltaTime;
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

		/// <summary>One fixed step of motion: gravity, then velocity and turning.</summary>
		internal void Move(float seconds)
		{
			if (gravity)
			{
				linearVelocity = linearVelocity + new Vector3(0f, -9.81f, 0f) * seconds;
			}
			Transform body = transform;
			body.position = body.position + linearVelocity * seconds;
			body.rotation = Quaternion.Euler(turnVelocity * (seconds * Mathf.Rad2Deg)) * body.rotation;
		}

		/// <summary>Moves on its own: not kinematic and with no rigidbody above it (one above carries it).</summary>
		internal bool Free { get { return !kinematic && Physics.Outermost(transform) == this; } }
	}

	/// <summary>A collider; on its own it is a unit box.</summary>
	public class Collider : Component
	{
		static int colliderCount;
		bool colliderEnabled = true;
		bool trigger;
		/// <summary>Tells colliders apart in the engine's table of contacts.</summary>
		[NonSerialized] internal readonly int id = ++colliderCount;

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

		/// <summary>The outermost rigidbody on this object or above it: colliders under the same one are one body.</summary>
		internal Rigidbody Body { get { return Physics.Outermost(transform); } }

		/// <summary>The world box (rotation ignored).</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 size = LocalSize();
				size = new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z));
				return new Bounds(transform.position, size);
			}
		}

		internal virtual Vector3 LocalSize()
		{
			return Vector3.one;
		}

		/// <summary>Enabled on an active, live object.</summary>
		internal bool Live { get { return !destroyed && colliderEnabled && owner.activeInHierarchy; } }
	}

	/// <summary>A box around its object's position.</summary>
	public class BoxCollider : Collider
	{
		Vector3 boxSize = Vector3.one;

		public Vector3 center { get { return Vector3.zero; } }
		public Vector3 size { get { return boxSize; } set { boxSize = value; } }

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
		/// <summary>How close two boxes must come to touch.</summary>
		internal const float Touching = 0.001f;

		/// <summary>The outermost rigidbody on the transform's object or above it, else null.</summary>
		internal static Rigidbody Outermost(Transform transform)
		{
			Rigidbody outermost = null;
			for (Transform current = transform; current != null; current = current.parentTransform)
			{
				Rigidbody body = current.gameObject.GetComponent<Rigidbody>();
				if (body != null)
				{
					outermost = body;
				}
			}
			return outermost;
		}

		/// <summary>The enabled colliders on active objects.</summary>
		internal static List<Collider> LiveColliders()
		{
			List<Collider> live = new List<Collider>();
			foreach (GameObject gameObject in Engine.Objects)
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Collider collider in gameObject.GetComponents<Collider>())
					{
						if (collider.enabled)
						{
							live.Add(collider);
						}
					}
				}
			}
			return live;
		}

		/// <summary>Whether two boxes overlap or touch.</summary>
		internal static bool Meet(Bounds first, Bounds second)
		{
			float[] overlaps = Overlaps(first, second);
			return overlaps[0] >= -Touching && overlaps[1] >= -Touching && overlaps[2] >= -Touching;
		}

		/// <summary>How far two boxes overlap along x, y and z (negative: the gap between them).</summary>
		static float[] Overlaps(Bounds first, Bounds second)
		{
			float[] firstCenter = { first.center.x, first.center.y, first.center.z };
			float[] firstHalf = { first.size.x / 2f, first.size.y / 2f, first.size.z / 2f };
			float[] secondCenter = { second.center.x, second.center.y, second.center.z };
			float[] secondHalf = { second.size.x / 2f, second.size.y / 2f, second.size.z / 2f };
			float[] overlaps = new float[3];
			for (int axis = 0; axis < 3; axis++)
			{
				overlaps[axis] = Math.Min(firstCenter[axis] + firstHalf[axis], secondCenter[axis] + secondHalf[axis]) - Math.Max(firstCenter[axis] - firstHalf[axis], secondCenter[axis] - secondHalf[axis]);
			}
			return overlaps;
		}

		/// <summary>Moves each non-kinematic body whose solid colliders overlap a solid static or kinematic collider on a layer that meets theirs back out along the axis of least overlap, and takes away the part of its velocity that points into it.</summary>
		internal static void HoldBodies(List<Collider> live)
		{
			List<Collider> moving = new List<Collider>();
			List<Collider> obstacles = new List<Collider>();
			foreach (Collider collider in live)
			{
				Rigidbody body = collider.Body;
				if (collider.isTrigger)
				{
					continue;
				}
				if (body != null && !body.isKinematic)
				{
					moving.Add(collider);
				}
				else
				{
					obstacles.Add(collider);
				}
			}
			foreach (Collider collider in moving)
			{
				Rigidbody body = collider.Body;
				foreach (Collider obstacle in obstacles)
				{
					if (Engine.LayersMeet(collider, obstacle))
					{
						PushOut(body, collider.bounds, obstacle.bounds);
					}
				}
			}
		}

		static void PushOut(Rigidbody body, Bounds own, Bounds obstacle)
		{
			float[] overlaps = Overlaps(own, obstacle);
			int axis = 0;
			for (int index = 0; index < 3; index++)
			{
				if (overlaps[index] <= 0f)
				{
					return;
				}
				if (overlaps[index] < overlaps[axis])
				{
					axis = index;
				}
			}
			float[] ownCenter = { own.center.x, own.center.y, own.center.z };
			float[] obstacleCenter = { obstacle.center.x, obstacle.center.y, obstacle.center.z };
			float direction = ownCenter[axis] >= obstacleCenter[axis] ? 1f : -1f;
			float[] push = new float[3];
			push[axis] = direction * overlaps[axis];
			body.transform.position = body.transform.position + new Vector3(push[0], push[1], push[2]);
			float[] velocity = { body.velocity.x, body.velocity.y, body.velocity.z };
			if (velocity[axis] * direction < 0f)
			{
				velocity[axis] = 0f;
			}
			body.velocity = new Vector3(velocity[0], velocity[1], velocity[2]);
		}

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
