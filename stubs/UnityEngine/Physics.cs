// Stand-in for the Unity engine's physics, in its plainest form: an object is solid when it has a
// BoxCollider, a box of its localScale about its position; the CharacterController moves through
// those boxes axis by axis, and Physics.Raycast meets them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class BoxCollider : Component {
		internal Vector3 min { get { return transform.position - transform.localScale * 0.5f; } }
		internal Vector3 max { get { return transform.position + transform.localScale * 0.5f; } }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class ControllerColliderHit {
		internal ControllerColliderHit(GameObject gameObject) { this.gameObject = gameObject; }
		public GameObject gameObject { get; private set; }
	}

	public struct RaycastHit {
		public float distance;
	}

	public class CharacterController : Component {
		public float height = 2;
		public Vector3 center = new Vector3(0, 1, 0);
		public float radius = 0.5f;
		public float stepOffset = 0.3f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		// Moves along y, then x, then z. Landing on a top grounds the controller; a ledge no higher
		// than stepOffset is stepped onto; any other box stops the move on that axis. Each box
		// touched goes to the object's scripts as OnControllerColliderHit.
		public CollisionFlags Move(Vector3 motion) {
			Vector3 start = transform.position, p = start;
			CollisionFlags flags = CollisionFlags.None;
			List<GameObject> touched = new List<GameObject>();
			isGrounded = false;
			foreach (int axis in new[] { 1, 0, 2 }) {
				float d = motion[axis];
				if (d == 0) continue;
				Vector3 extent = new Vector3(radius, height / 2, radius);
				foreach (BoxCollider box in Physics.Boxes()) {
					Vector3 lo = p + center - extent, hi = p + center + extent;
					if (Enumerable.Range(0, 3).Any(a => a != axis && (hi[a] <= box.min[a] || lo[a] >= box.max[a]))) continue;
					float below = axis == 1 ? stepOffset : 0.0001f;
					if (d > 0 && hi[axis] <= box.min[axis] + 0.0001f && hi[axis] + d > box.min[axis]) {
						if (axis != 1 && box.max.y - lo.y <= stepOffset) p.y += box.max.y - lo.y;
						else {
							d = box.min[axis] - hi[axis];
							flags |= axis == 1 ? CollisionFlags.Above : CollisionFlags.Sides;
						}
					}
					else if (d < 0 && lo[axis] >= box.max[axis] - below && lo[axis] + d < box.max[axis]) {
						if (axis != 1 && box.max.y - lo.y <= stepOffset) p.y += box.max.y - lo.y;
						else {
							d = box.max[axis] - lo[axis];
							flags |= axis == 1 ? CollisionFlags.Below : CollisionFlags.Sides;
						}
					}
					else continue;
					touched.Add(box.gameObject);
				}
				p[axis] += d;
			}
			isGrounded = (flags & CollisionFlags.Below) != 0;
			transform.position = p;
			velocity = Time.deltaTime > 0 ? (p - start) * (1 / Time.deltaTime) : Vector3.zero;
			foreach (GameObject o in touched.Distinct()) gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(o));
			return flags;
		}
	}

	public static class Physics {
		internal static List<BoxCollider> Boxes() {
			return Engine.Active().Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null).ToList();
		}

		// The nearest solid box that the ray meets within maxDistance; a box holding the origin
		// is not met.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in Boxes()) {
				float enter = float.MinValue, exit = float.MaxValue;
				for (int a = 0; a < 3; a++) {
					if (direction[a] == 0) {
						if (origin[a] < box.min[a] || origin[a] > box.max[a]) exit = float.MinValue;
						continue;
					}
					float t1 = (box.min[a] - origin[a]) / direction[a], t2 = (box.max[a] - origin[a]) / direction[a];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= maxDistance && enter < hitInfo.distance) hitInfo.distance = enter;
			}
			return hitInfo.distance != float.MaxValue;
		}
	}
}
