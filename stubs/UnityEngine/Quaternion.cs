// Stand-in for the engine's UnityEngine.Quaternion: a rotation with real arithmetic (Euler order Z, X, Y).
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Quaternion : IEquatable<Quaternion>
	{
		const float Deg2Rad = (float)(Math.PI / 180.0);

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			float h = angle * Deg2Rad * 0.5f;
			float s = (float)Math.Sin(h);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
		}
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float sx = 2f * (w * x - y * z);
				sx = sx > 1f ? 1f : (sx < -1f ? -1f : sx);
				float ex = (float)Math.Asin(sx);
				float ey = (float)Math.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y));
				float ez = (float)Math.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z));
				return new Vector3(Wrap_(ex / Deg2Rad), Wrap_(ey / Deg2Rad), Wrap_(ez / Deg2Rad));
			}
			set { this = Euler(value); }
		}
		static float Wrap_(float angle) { angle %= 360f; return angle < 0f ? angle + 360f : angle; }

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return n > 0f ? new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n) : identity;
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			// A zero forward gives the identity rotation silently here, unlike Unity, which also
			// logs that the look rotation viewing vector is zero.
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r == Vector3.zero) r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float trace = m00 + m11 + m22;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			}
			if (m00 > m11 && m00 > m22)
			{
				float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
				return new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			}
			if (m11 > m22)
			{
				float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
				return new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			}
			float t = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
			return new Quaternion((m02 + m20) / t, (m12 + m21) / t, 0.25f * t, (m10 - m01) / t);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
		/// <summary>
		/// Taking the absolute value of the dot product makes a quaternion equal to its negation,
		/// which is the same rotation; Unity compares the plain dot product, so there q and -q are
		/// not equal.
		/// </summary>
		public static bool operator ==(Quaternion a, Quaternion b) { return Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

		public bool Equals(Quaternion other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w); }
		public override bool Equals(object other) { return other is Quaternion q && Equals(q); }
		public override int GetHashCode() { return HashCode.Combine(x, y, z, w); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}
}
