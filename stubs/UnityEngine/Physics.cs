// Stands in for the Unity engine, which can't run here: vectors, bodies, colliders and line tests. Bodies are not moved.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	[Flags]
	public enum RigidbodyConstraints2D {
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezeRotation = 4
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;
	}

	// Each collider is a box around its object's position.
	public abstract class Collider2D : Behaviour {
		internal abstract Vector2 HalfSize { get; }
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override Vector2 HalfSize => new Vector2(radius, radius);
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 HalfSize => new Vector2(size.x / 2, size.y / 2);
	}

	public struct LayerMask {
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> {
			["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5
		};

		// A name the engine doesn't build in gets the next free user layer, from 8 on.
		public static int NameToLayer(string layerName) {
			if (!layers.TryGetValue(layerName, out int layer))
				layers[layerName] = layer = Math.Max(7, layers.Values.Max()) + 1;
			return layer;
		}
	}

	public static class Physics2D {
		public static bool Linecast(Vector2 start, Vector2 end, int layerMask) {
			foreach (var o in Engine.objects)
				if (o.activeSelf && (layerMask & 1 << o.layer) != 0)
					foreach (var collider in o.components.OfType<Collider2D>())
						if (collider.enabled && Crosses(start, end, o.transform.position, collider.HalfSize))
							return true;
			return false;
		}

		// The segment from a to b, as t runs 0 to 1, must be inside the box on both axes for some t.
		static bool Crosses(Vector2 a, Vector2 b, Vector2 center, Vector2 half) {
			float enter = 0, exit = 1;
			float[] from = { a.x, a.y }, delta = { b.x - a.x, b.y - a.y }, middle = { center.x, center.y }, reach = { half.x, half.y };
			for (int i = 0; i < 2; i++) {
				float low = middle[i] - reach[i], high = middle[i] + reach[i];
				if (delta[i] == 0) {
					if (from[i] < low || from[i] > high)
						return false;
					continue;
				}
				float t1 = (low - from[i]) / delta[i], t2 = (high - from[i]) / delta[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter <= exit;
		}
	}
}
