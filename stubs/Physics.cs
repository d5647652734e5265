// Stand-in for the game engine's physics and cameras (UnityEngine), not the engine itself: box
// colliders for raycasts, orthographic cameras, rigidbodies that take forces. No collision
// detection: the host sends collisions and triggers itself.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	// Its box is the object's position plus or minus size times localScale over two.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			direction.Normalize();
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		// The nearest active box collider that the ray meets within distance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			bool found = false;
			foreach (GameObject go in Engine.objects) {
				if (!go.active)
					continue;
				foreach (Component c in go.components) {
					BoxCollider box = c as BoxCollider;
					float t;
					if (box == null || box.destroyed || !Meets(ray, box, out t) || t > distance || (found && t >= hit.distance))
						continue;
					found = true;
					hit.transform = go.transform;
					hit.distance = t;
				}
			}
			return found;
		}

		static bool Meets(Ray ray, BoxCollider box, out float near) {
			Vector3 centre = box.transform.position;
			Vector3 scale = box.transform.localScale;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { centre.x, centre.y, centre.z };
			float[] h = { Math.Abs(box.size.x * scale.x) / 2, Math.Abs(box.size.y * scale.y) / 2, Math.Abs(box.size.z * scale.z) / 2 };
			near = 0;
			float far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (Math.Abs(o[i] - c[i]) > h[i])
						return false;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The first active, enabled camera tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && go.active && cam.enabled && go.tag == "MainCamera")
						return cam;
				}
				return null;
			}
		}

		float UnitsPerPixel {
			get { return 2 * orthographicSize / Screen.height; }
		}

		// A ray along +z from the camera's plane; the screen's centre is the camera's x and y.
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 at = transform.position;
			return new Ray(new Vector3(at.x + (p.x - Screen.width / 2f) * UnitsPerPixel, at.y + (p.y - Screen.height / 2f) * UnitsPerPixel, at.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 v) {
			Vector3 at = transform.position;
			return new Vector3((v.x - at.x) / UnitsPerPixel + Screen.width / 2f, (v.y - at.y) / UnitsPerPixel + Screen.height / 2f, v.z - at.z);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force) {
			velocity += force / mass * Time.fixedDeltaTime;
		}

		public void AddTorque(Vector3 torque) {
			angularVelocity += torque / mass * Time.fixedDeltaTime;
		}

		public void WakeUp() {
		}
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject other) {
			gameObject = other;
		}

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class ConstantForce : Behaviour
	{
	}

	public class Joint : Component
	{
		public float breakForce = float.PositiveInfinity;
		public float breakTorque = float.PositiveInfinity;
	}

	public class CharacterJoint : Joint
	{
	}

	public class ConfigurableJoint : Joint
	{
	}
}
