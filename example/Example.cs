using UnityEngine;

public static class Example {
    public static void Main() {
        // The engine's part: a 90 degree perspective projection, near 1 and far 10, with clip z -1
        // at near and 1 at far, and a camera at z 5 looking down -z.
        float near = 1f, far = 10f;
        Matrix4x4 projection = new Matrix4x4(), view = new Matrix4x4();
        projection[0, 0] = 1f;
        projection[1, 1] = 1f;
        projection[2, 2] = (far + near) / (near - far);
        projection[2, 3] = 2f * near * far / (near - far);
        projection[3, 2] = -1f;
        for (int i = 0; i < 4; ++i) {
            view[i, i] = 1f;
        }
        view[2, 3] = -5f;
        Camera cam = new Camera { projectionMatrix = projection, worldToCameraMatrix = view };

        Vector3[] corners = new Vector3[8];
        new ViewFrustum(cam).GetCorners(ref corners);
        foreach (Vector3 c in corners) {
            System.Console.WriteLine($"corner ({c.x}, {c.y}, {c.z})");
        }

        BoxCollider box = new BoxCollider { bounds = new Bounds { min = new Vector3(-1f, 0f, -1f), max = new Vector3(1f, 2f, 1f) } };
        Vector3 p = Utils.RandomInBox(box);
        System.Console.WriteLine($"point in box ({p.x}, {p.y}, {p.z})");
    }
}
