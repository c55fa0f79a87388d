/*
 * Unprojects the eight clip-space cube corners through an inverse camera matrix, divides by w, and
 * can scale the corners about their centroid. Each call reads the held camera's current matrices.
 */
using UnityEngine;

public class ViewFrustum {
    private Camera cam;

    public enum Face {
        FRONT = 1 << 0,
        BACK = 1 << 1,
    }

    public enum Space {
        WORLD = 1 << 0,
        VIEW = 1 << 1,
    }

    // Methods.
    public ViewFrustum(Camera cam) {
        this.cam = cam;
    }

    /// <summary>
    /// Clip corners with z -1 come first and z 1 last. FRONT takes the first four and BACK the last
    /// four. Any other value, including the default, gives all eight.
    /// </summary>
    public void GetCorners(ref Vector3[] corners, Face face = Face.FRONT | Face.BACK, Space space = Space.WORLD, float scale = 1f) {
        Vector4[] clipSpaceCorners = {
            new Vector4(-1f, -1f, -1f,  1f),
            new Vector4( 1f, -1f, -1f,  1f),
            new Vector4(-1f,  1f, -1f,  1f),
            new Vector4( 1f,  1f, -1f,  1f),

            new Vector4(-1f, -1f,  1f,  1f),
            new Vector4( 1f, -1f,  1f,  1f),
            new Vector4(-1f,  1f,  1f,  1f),
            new Vector4( 1f,  1f,  1f,  1f)
        };

        int start = 0, end = 8;
        if (face == Face.FRONT) {
            start = 0;
            end = 4;
        } else if (face == Face.BACK) {
            start = 4;
            end = 8;
        }

        // Replaced only on a length mismatch; through ref the caller gets the new array, otherwise
        // the existing one is filled in place.
        if (corners.Length != (end - start)) {
            corners = new Vector3[(end - start)];
        }

        Matrix4x4 inverseMatrix;
        if (space == Space.WORLD) {
            // Inverting projection times view maps clip corners back to world; VIEW inverts only
            // the projection, giving camera-space points.
            inverseMatrix = (cam.projectionMatrix * cam.worldToCameraMatrix).inverse;
        } else {
            inverseMatrix = cam.projectionMatrix.inverse;
        }

        float s = 0f;
        int j = 0;
        for (int i = start; i < end; ++i) {
            clipSpaceCorners[i] = inverseMatrix * clipSpaceCorners[i];
            // Perspective divide: (2, 4, -6, 2) becomes (1, 2, -3).
            s = 1f / clipSpaceCorners[i].w;
            corners[j].x = clipSpaceCorners[i].x * s;
            corners[j].y = clipSpaceCorners[i].y * s;
            corners[j].z = clipSpaceCorners[i].z * s;
            ++j;
        }

        if (scale != 1f) {
            Vector3 center = new Vector3(0f, 0f, 0f);
            for (int i = 0; i < corners.Length; ++i) {
                center += corners[i];
            }
            center *= (1f / corners.Length);

            for (int i = 0; i < corners.Length; ++i) {
                // Equals center + (corner - center) * scale about the centroid of only the
                // returned corners: center 0, corner 2, scale 1.5 gives 3.
                corners[i] += (corners[i] - center) * (scale - 1f);
            }
        }
    }
}
