// A plain stand-in for the Unity engine, which can't be had here: it holds only the types and
// members these scripts call, doing real arithmetic. It is not the engine.
using Num = System.Numerics;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float sqrMagnitude { get { return Dot(this, this); } }

        public static float Dot(Vector3 a, Vector3 b) {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Vector4 {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

        /// <summary>
        /// Turns +z onto view and +y towards up, with right = up x forward as in the engine's
        /// left-handed axes.
        /// </summary>
        public void SetLookRotation(Vector3 view, Vector3 up) {
            Num.Vector3 f = Num.Vector3.Normalize(new Num.Vector3(view.x, view.y, view.z));
            Num.Vector3 r = Num.Vector3.Normalize(Num.Vector3.Cross(new Num.Vector3(up.x, up.y, up.z), f));
            Num.Vector3 u = Num.Vector3.Cross(f, r);
            // System.Numerics multiplies row vectors, so the rows are where +x, +y and +z go.
            Num.Quaternion q = Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(
                r.X, r.Y, r.Z, 0f, u.X, u.Y, u.Z, 0f, f.X, f.Y, f.Z, 0f, 0f, 0f, 0f, 1f));
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }
    }

    public struct Matrix4x4 {
        private Num.Matrix4x4 m;

        public float this[int row, int column] {
            get { return m[row, column]; }
            set { m[row, column] = value; }
        }

        public Matrix4x4 inverse {
            get {
                Matrix4x4 result;
                Num.Matrix4x4.Invert(m, out result.m);
                return result;
            }
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) {
            Matrix4x4 result;
            result.m = a.m * b.m;
            return result;
        }

        // The engine multiplies column vectors; System.Numerics multiplies row vectors.
        public static Vector4 operator *(Matrix4x4 a, Vector4 v) {
            Num.Vector4 r = Num.Vector4.Transform(new Num.Vector4(v.x, v.y, v.z, v.w), Num.Matrix4x4.Transpose(a.m));
            return new Vector4(r.X, r.Y, r.Z, r.W);
        }
    }

    public class Camera {
        public Matrix4x4 projectionMatrix { get; set; }
        public Matrix4x4 worldToCameraMatrix { get; set; }
    }

    public struct Bounds {
        public Vector3 min, max;
    }

    public class BoxCollider {
        public Bounds bounds { get; set; }
    }

    public struct Ray {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            // A zero direction gives NaN components here, because 1/0 is infinity and 0 times
            // infinity is NaN; Unity's Ray normalizes such a direction to zero instead.
            this.direction = direction * (1f / (float)System.Math.Sqrt(direction.sqrMagnitude));
        }
    }

    public static class Mathf {
        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextSingle gives [0, 1), so 1 never comes out here, whereas Unity's Random.value can
        /// return 1; for the same reason Range below never reaches max, unlike Unity's float Range,
        /// which includes it.
        /// </summary>
        public static float value { get { return random.NextSingle(); } }

        public static float Range(float min, float max) {
            return min + (max - min) * value;
        }
    }
}
