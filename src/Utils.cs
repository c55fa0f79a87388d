/*
 * Static helpers for random sampling in a box, weighted index picking, range mapping,
 * componentwise interpolation and a ray-sphere test; none keep state.
 */
using UnityEngine;

public static class Utils {
    public struct AxisSystem {
        public Vector3 forward;
        public Vector3 up;
        public Vector3 right;

        /// <summary>
        /// Only forward and up feed the rotation; right is not read.
        /// </summary>
        public Quaternion GetRotation() {
            Quaternion result = Quaternion.identity;
            result.SetLookRotation(forward, up);
            return result;
        }
    }

    public static void Swap<T>(ref T lhs, ref T rhs) {
        T temp = lhs;
        lhs = rhs;
        rhs = temp;
    }

    public static Vector3 RandomInBox(BoxCollider box) {
        return RandomInBox(box.bounds.min, box.bounds.max);
    }

    public static Vector3 RandomInBox(Vector3 min, Vector3 max) {
        Vector3 v;

        v.x = Random.Range(min.x, max.x);
        v.y = Random.Range(min.y, max.y);
        v.z = Random.Range(min.z, max.z);

        return v;
    }

    /// <summary>
    /// Compares a running sum with one random value: for [0.2, 0.5, 0.3] and 0.6 the sums are 0.2,
    /// then 0.7, giving index 1; if no sum exceeds the value, including for an empty array, 0 is
    /// returned.
    /// </summary>
    public static int RandomIndexWithProbability(float[] probability) {
        float rand = Random.value;
        float sum = 0f;

        int index = 0;
        for (int i = 0; i < probability.Length; ++i) {
            sum += probability[i];

            if (sum > rand) {
                index = i;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// Extrapolates outside the input range; mapping 5 from 0..10 onto 100..200 gives 150.
    /// </summary>
    public static float MapRange(float fromStart, float fromEnd, float toStart, float toEnd, float s) {
        return toStart + (s - fromStart) * (toEnd - toStart) / (fromEnd - fromStart);
    }

    public static Vector3 Lerp(Vector3 from, Vector3 to, float t) {
        Vector3 result;

        result.x = Mathf.Lerp(from.x, to.x, t);
        result.y = Mathf.Lerp(from.y, to.y, t);
        result.z = Mathf.Lerp(from.z, to.z, t);

        return result;
    }

    public static Quaternion Lerp(Quaternion from, Quaternion to, float t) {
        Quaternion result;

        // Components blend separately without normalizing, so the result can be shorter than unit
        // length.
        result.x = Mathf.Lerp(from.x, to.x, t);
        result.y = Mathf.Lerp(from.y, to.y, t);
        result.z = Mathf.Lerp(from.z, to.z, t);
        result.w = Mathf.Lerp(from.w, to.w, t);

        return result;
    }

    // NOTE: other methods were considered, but this is the simplest by far.
    // see (http://wiki.cgsociety.org/index.php/Ray_Sphere_Intersection)
    public static bool RaySphereIntersection(Ray ray, Vector3 center, float radius) {
        Vector3 toCenter = center - ray.origin;

        double tSqr = toCenter.sqrMagnitude;
        double s = Vector3.Dot(toCenter, ray.direction);
        // tSqr minus s squared is the squared distance from the center to the ray's line, and a
        // hit needs it no greater than the squared radius.
        double crSqr = radius * radius - (tSqr - s * s);
        if (crSqr < 0)
            return false;

        return true;
    }
}
