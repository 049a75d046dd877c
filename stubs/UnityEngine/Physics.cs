// Stand-in for the Unity engine's physics types. There is no physics simulation: colliders are
// boxes for Raycast and Linecast, a Rigidbody holds its values and AddForce changes its velocity,
// wheel colliders hold what the scripts set (rpm and ground hits are the host's). What the physics
// engine would send (OnTriggerEnter, OnCollisionEnter, ...) the host sends with SendMessage.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
		internal Bounds WorldBox
		{
			get
			{
				Bounds local = LocalBox;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = local.center + Vector3.Scale(local.size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 p = transform.TransformPoint(corner);
					min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
					max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
				}
				return new Bounds((min + max) / 2, max - min);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
	}

	public class CapsuleCollider : Collider { }

	public struct JointSpring { public float spring, damper; }

	public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }

	public struct WheelHit { public Vector3 point; public float forwardSlip, sidewaysSlip; }

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius, suspensionDistance, mass, motorTorque, brakeTorque, steerAngle;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		/// <summary>Set by the host: the wheel's turning speed.</summary>
		public float rpm;
		/// <summary>Set by the host: the ground under the wheel, or null for none.</summary>
		public WheelHit? groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit ?? default(WheelHit);
			return groundHit.HasValue;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float mass = 1, maxAngularVelocity = 7, angularDrag = 0.05f;
		public bool isKinematic, freezeRotation;

		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
	}

	public class FixedJoint : Component
	{
		public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider;
	}

	/// <summary>What the host sends with OnCollisionEnter/Stay.</summary>
	public class Collision
	{
		public Vector3 relativeVelocity;
		public Transform transform;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default(RaycastHit);
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
			{
				float? d = Enter(c.WorldBox, origin, dir);
				if (d.HasValue && d.Value <= best)
				{
					best = d.Value;
					hit = new RaycastHit { point = origin + dir * d.Value, collider = c };
					found = true;
				}
			}
			return found;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
		{
			return Raycast(start, end - start, out hit, (end - start).magnitude);
		}

		/// <summary>Distance at which the ray enters the box; none when it misses or starts inside.</summary>
		static float? Enter(Bounds box, Vector3 origin, Vector3 dir)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] min = { box.min.x, box.min.y, box.min.z }, max = { box.max.x, box.max.y, box.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(d[i]) < 1E-8f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return null;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			if (near > far || near < 0) return null;
			return near;
		}
	}
}
