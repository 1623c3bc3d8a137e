// Stand-in for the Unity engine's physics: Rigidbody integrates its forces, BoxCollider is an
// axis-aligned box in world space, Raycast and OverlapSphere test those boxes, and overlapping
// boxes send trigger and collision messages. No gravity pull; the one collision response is that a
// body coming down onto a box without a Rigidbody from above rests on its top.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Only Force and Acceleration exist in this stub; Unity also has Impulse and VelocityChange,
	/// so code that passes those cannot use it.
	/// </summary>
	public enum ForceMode { Force, Acceleration }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float mass = 1;
		public bool freezeRotation;
		Vector3 acceleration, torque;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) {
			acceleration += mode == ForceMode.Force ? force / mass : force;
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force, ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
		public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
		/// <summary>
		/// In Force mode the torque is divided by mass here, while Unity scales torque by the
		/// body's inertia tensor.
		/// </summary>
		public void AddTorque(Vector3 t, ForceMode mode) { torque += mode == ForceMode.Force ? t / mass : t; }

		internal void Step(float dt) {
			velocity = (velocity + acceleration * dt) * Mathf.Clamp01(1 - drag * dt);
			acceleration = Vector3.zero;
			transform.position += velocity * dt;
			if(freezeRotation) angularVelocity = Vector3.zero;
			else {
				angularVelocity += torque * dt;
				float angle = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
				if(angle > 0) {
					Vector3 axis = angularVelocity.normalized;
					float h = angle * Mathf.Deg2Rad / 2, s = Mathf.Sin(h);
					transform.rotation = new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h)) * transform.rotation;
				}
			}
			torque = Vector3.zero;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody {
			get { for(Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if(r) return r; } return null; }
		}
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box stays axis-aligned and ignores the transform's rotation, unlike Unity, whose box
		/// collider turns with its object.
		/// </summary>
		internal override void Bounds(out Vector3 min, out Vector3 max) {
			Vector3 s = transform.lossyScale, half = Vector3.Scale(size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) * 0.5f;
			Vector3 c = transform.TransformPoint(center);
			min = c - half; max = c + half;
		}
	}

	public struct ContactPoint {
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision {
		public ContactPoint[] contacts;
		public Collider collider;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Vector2 textureCoord;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public static class Physics {
		public const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<Collider> Colliders() {
			return Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach(Collider c in Colliders()) {
				if((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max;
				c.Bounds(out min, out max);
				float tNear = 0, tFar = distance;
				int axis = -1;
				bool miss = false;
				for(int i = 0; i < 3 && !miss; i++) {
					if(Math.Abs(ray.direction[i]) < 1e-8f) { miss = ray.origin[i] < min[i] || ray.origin[i] > max[i]; continue; }
					float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
					if(t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if(t1 > tNear) { tNear = t1; axis = i; }
					if(t2 < tFar) tFar = t2;
					miss = tNear > tFar;
				}
				// A ray that starts inside a box does not hit it.
				if(miss || axis < 0 || (found && tNear >= hitInfo.distance)) continue;
				found = true;
				Vector3 n = Vector3.zero;
				n[axis] = -Math.Sign(ray.direction[axis]);
				Vector3 p = ray.origin + ray.direction * tNear;
				int u = axis == 0 ? 2 : 0, v = axis == 1 ? 2 : 1;
				// Every box hit gets a texture coordinate from where the point lies on the box,
				// while Unity gives zero for any collider that is not a mesh collider.
				hitInfo = new RaycastHit { point = p, normal = n, distance = tNear, collider = c,
					textureCoord = new Vector2((p[u] - min[u]) / Math.Max(1e-6f, max[u] - min[u]), (p[v] - min[v]) / Math.Max(1e-6f, max[v] - min[v])) };
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Colliders().Where(c => {
				Vector3 min, max, q = position;
				c.Bounds(out min, out max);
				for(int i = 0; i < 3; i++) q[i] = Mathf.Clamp(q[i], min[i], max[i]);
				return (q - position).sqrMagnitude <= radius * radius;
			}).ToArray();
		}

		internal static void Reset() { touching.Clear(); }

		internal static void Step(float dt) {
			foreach(Rigidbody r in Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				if(!r.destroyed) r.Step(dt);
			List<Collider> all = Colliders().ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for(int i = 0; i < all.Count; i++) for(int j = i + 1; j < all.Count; j++) {
				Collider a = all[i], b = all[j];
				Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
				if((ra == null && rb == null) || ra == rb) continue;
				Vector3 amin, amax, bmin, bmax;
				a.Bounds(out amin, out amax); b.Bounds(out bmin, out bmax);
				if(amax.x < bmin.x || bmax.x < amin.x || amax.y < bmin.y || bmax.y < amin.y || amax.z < bmin.z || bmax.z < amin.z) continue;
				Tuple<Collider, Collider> pair = Tuple.Create(a, b);
				now.Add(pair);
				bool entered = !touching.Contains(pair);
				if(a.isTrigger || b.isTrigger) {
					string m = entered ? "OnTriggerEnter" : "OnTriggerStay";
					Host.Send(a.gameObject, m, b);
					Host.Send(b.gameObject, m, a);
				} else {
					string m = entered ? "OnCollisionEnter" : "OnCollisionStay";
					Vector3 mid = (Max(amin, bmin) + Min(amax, bmax)) * 0.5f;
					// The normal is the axis of least overlap, pointing from b toward a.
					Vector3 overlap = Min(amax, bmax) - Max(amin, bmin), n = Vector3.zero;
					int axis = overlap.x < overlap.y && overlap.x < overlap.z ? 0 : overlap.y < overlap.z ? 1 : 2;
					n[axis] = (amin + amax)[axis] >= (bmin + bmax)[axis] ? 1 : -1;
					// A body over a box is lifted onto its top and its downward velocity dropped.
					Rigidbody lying = axis != 1 ? null : n.y > 0 && rb == null ? ra : n.y < 0 && ra == null ? rb : null;
					if(lying != null) {
						lying.position += Vector3.up * overlap.y;
						lying.velocity.y = Math.Max(0, lying.velocity.y);
					}
					Host.Send(a.gameObject, m, new Collision { collider = b, contacts = new[] { new ContactPoint { point = mid, normal = n } } });
					Host.Send(b.gameObject, m, new Collision { collider = a, contacts = new[] { new ContactPoint { point = mid, normal = -n } } });
				}
			}
			foreach(Tuple<Collider, Collider> gone in touching.Where(p => !now.Contains(p)).ToList()) {
				// A pair without a trigger that stops touching gets no message, unlike Unity,
				// which sends OnCollisionExit.
				if(!(gone.Item1.isTrigger || gone.Item2.isTrigger) || !gone.Item1 || !gone.Item2) continue;
				Host.Send(gone.Item1.gameObject, "OnTriggerExit", gone.Item2);
				Host.Send(gone.Item2.gameObject, "OnTriggerExit", gone.Item1);
			}
			touching = now;
		}
		static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
		static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
	}
}
