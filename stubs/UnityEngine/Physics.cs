// Stand-in for the engine: the one ray test (along +z against box colliders), Ray and RaycastHit.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }

		// The nearest active, enabled BoxCollider in front of origin (its centre not behind it) whose
		// box (centre = position, size = lossyScale) holds origin's x and y. Only rays along +z.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d.x != 0f || d.y != 0f || d.z <= 0f)
			{
				Debug.LogWarning("Raycast: only rays along +z are supported");
				return false;
			}
			BoxCollider best = null;
			float bestZ = 0f, near = 0f;
			foreach (GameObject go in World.objects)
			{
				if (go.destroyed || !go.InScene || !go.activeInHierarchy) continue;
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (!box || !box.enabled) continue;
				Vector3 c = go.transform.position, s = go.transform.lossyScale;
				float hx = System.Math.Abs(s.x) / 2f, hy = System.Math.Abs(s.y) / 2f, hz = System.Math.Abs(s.z) / 2f;
				if (origin.x < c.x - hx || origin.x > c.x + hx || origin.y < c.y - hy || origin.y > c.y + hy) continue;
				if (c.z < origin.z) continue;
				if (!best || c.z < bestZ) { best = box; bestZ = c.z; near = System.Math.Max(origin.z, c.z - hz); }
			}
			if (!best) return false;
			hitInfo.collider = best;
			hitInfo.point = new Vector3(origin.x, origin.y, near);
			return true;
		}
	}
}
