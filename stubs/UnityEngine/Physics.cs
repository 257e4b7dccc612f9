// Stand-in for Unity's 2D and 3D physics (Collider2D, CircleCollider2D, PolygonCollider2D,
// Collision2D, Rigidbody2D, Physics2D, MeshCollider, Physics, Ray, RaycastHit): every 2D collider
// is a circle at its object's position, every 3D collider a plane across the view at its object's z.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger;
		internal float size = 0.5f;
	}

	public class CircleCollider2D : Collider2D {
		public float radius { get { return size; } set { size = value; } }
	}

	public class PolygonCollider2D : Collider2D {
	}

	/// <summary>
	/// This stub carries no contact data. Unity's Collision2D gives the other collider, the contact
	/// points and the relative velocity.
	/// </summary>
	public class Collision2D {
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float drag;

		public void AddForce(Vector2 force) {
			velocity.x += force.x * Time.deltaTime;
			velocity.y += force.y * Time.deltaTime;
		}
	}

	public static class Physics2D {
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders() {
			var list = new List<Collider2D>();
			foreach (GameObject go in Host.scene) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is Collider2D col && col.enabled && !col.destroyed) {
							list.Add(col);
						}
					}
				}
			}
			return list;
		}

		static float Distance(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, 0).magnitude;
		}

		public static Collider2D OverlapPoint(Vector2 point) {
			Collider2D nearest = null;
			foreach (Collider2D c in Colliders()) {
				float d = Distance(c.transform.position, point);
				if (d <= c.size && (nearest == null || d < Distance(nearest.transform.position, point))) {
					nearest = c;
				}
			}
			return nearest;
		}

		// Moves the bodies, then sends Enter, Stay and Exit for the pairs of circles that overlap.
		internal static void Step() {
			foreach (GameObject go in Host.scene.ToArray()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null && go.activeInHierarchy) {
					go.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
					body.velocity.x /= 1 + body.drag * Time.deltaTime;
					body.velocity.y /= 1 + body.drag * Time.deltaTime;
				}
			}
			List<Collider2D> list = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					if (Distance(list[i].transform.position, list[j].transform.position) < list[i].size + list[j].size) {
						now.Add((list[i], list[j]));
					}
				}
			}
			foreach (var pair in now) {
				Contact(pair.Item1, pair.Item2, contacts.Contains(pair) ? "Stay2D" : "Enter2D");
			}
			foreach (var pair in contacts) {
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) {
					Contact(pair.Item1, pair.Item2, "Exit2D");
				}
			}
			contacts = now;
		}

		static void Contact(Collider2D a, Collider2D b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				Host.Send(a.gameObject, "OnTrigger" + phase, b);
				Host.Send(b.gameObject, "OnTrigger" + phase, a);
			} else {
				Host.Send(a.gameObject, "OnCollision" + phase, new Collision2D());
				Host.Send(b.gameObject, "OnCollision" + phase, new Collision2D());
			}
		}
	}

	public class MeshCollider : Component {
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		/// <summary>
		/// The default mask of -1 hits every layer, including Ignore Raycast. Unity's default mask
		/// leaves that layer out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = -1) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Host.scene) {
				float z = go.transform.position.z;
				float t = ray.direction.z == 0 ? -1 : (z - ray.origin.z) / ray.direction.z;
				if (go.activeInHierarchy && go.GetComponent<MeshCollider>() != null && ((1 << go.layer) & layerMask) != 0 && t >= 0 && t <= maxDistance && t < nearest) {
					nearest = t;
					hitInfo.point = ray.origin + ray.direction * t;
				}
			}
			return nearest != float.MaxValue;
		}
	}
}
