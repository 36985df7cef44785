// Stand-in for the engine: Transform (the object tree and its position, rotation and scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; } = Vector3.zero;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		internal Transform() { }

		public Transform root
		{
			get
			{
				Transform r = this;
				while (!(r.parentTransform is null)) r = r.parentTransform;
				return r;
			}
		}

		// Setting the parent keeps the world position, rotation and (as far as it can) scale.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (ReferenceEquals(value, parentTransform)) return;
				for (Transform p = value; !(p is null); p = p.parentTransform)
					if (ReferenceEquals(p, this)) { Debug.LogError("Cannot parent " + name + " under itself"); return; }
				Vector3 wp = position, ws = lossyScale;
				Quaternion wr = rotation;
				Attach(value);
				position = wp;
				rotation = wr;
				localScale = ws;
				if (!(value is null))
				{
					Vector3 ps = value.lossyScale;
					localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
				}
				World.Wake(go);
			}
		}

		internal void Attach(Transform p)
		{
			if (!(parentTransform is null)) parentTransform.children.Remove(this);
			parentTransform = p;
			if (!(p is null)) p.children.Add(this);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// The world scale: the diagonal of the world rotation-scale matrix seen along the world rotation's axes.
		public Vector3 lossyScale
		{
			get
			{
				Quaternion r = rotation;
				return new Vector3(
					Vector3.Dot(r * Vector3.right, TransformVector(Vector3.right)),
					Vector3.Dot(r * Vector3.up, TransformVector(Vector3.up)),
					Vector3.Dot(r * Vector3.forward, TransformVector(Vector3.forward)));
			}
		}

		Vector3 TransformVector(Vector3 v)
		{
			v = localRotation * Vector3.Scale(localScale, v);
			return parentTransform is null ? v : parentTransform.TransformVector(v);
		}

		Vector3 TransformPoint(Vector3 p)
		{
			p = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform is null ? p : parentTransform.TransformPoint(p);
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			if (!(parentTransform is null)) p = parentTransform.InverseTransformPoint(p);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Out of range throws the list's ArgumentOutOfRangeException here, not Unity's
		/// UnityException.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		// Self space, as the engine's default.
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}
}
