/*
 * Builds one frustum from a camera with a diagonal projection and a shifting view matrix, then
 * checks corner count, order, face choice, view or world space, array reuse and scaling against
 * hand-worked positions. Positions are compared within a small tolerance rather than exactly.
 */
using UnityEngine;
using Xunit;

public class ViewFrustumTests {
    // Projection diag(2, 2, 1, 2), so clip corners come back at (±1, ±1, 2z); the view matrix moves
    // the world 10 along x.
    private static ViewFrustum Frustum() {
        Matrix4x4 projection = new Matrix4x4(), view = new Matrix4x4();
        for (int i = 0; i < 4; ++i) {
            projection[i, i] = i == 2 ? 1f : 2f;
            view[i, i] = 1f;
        }
        // The view matrix adds 10 to x, so going back to world takes 10 off: view corner (-1, -1,
        // -2) lands at (-11, -1, -2).
        view[0, 3] = 10f;
        return new ViewFrustum(new Camera { projectionMatrix = projection, worldToCameraMatrix = view });
    }

    private static void Near(Vector3 expected, Vector3 actual) {
        // A squared distance under 1e-8 means a distance under 1e-4, which absorbs float rounding
        // from the matrix inversions.
        Assert.True((expected - actual).sqrMagnitude < 1e-8f, $"got ({actual.x}, {actual.y}, {actual.z})");
    }

    [Fact]
    public void GetCornersGivesAllEightInWorld() {
        Vector3[] corners = new Vector3[0];
        Frustum().GetCorners(ref corners);
        Assert.Equal(8, corners.Length);
        // Index 0 is expected to be the all-negative corner and index 7 the all-positive one.
        Near(new Vector3(-11f, -1f, -2f), corners[0]);
        Near(new Vector3(-9f, 1f, 2f), corners[7]);
    }

    [Fact]
    public void FacesPickClipDepth() {
        Vector3[] corners = new Vector3[0];
        // FRONT keeps only the four corners at clip depth -1, which is view z -2; BACK gives those
        // at z +2.
        Frustum().GetCorners(ref corners, ViewFrustum.Face.FRONT);
        Assert.Equal(4, corners.Length);
        Near(new Vector3(-9f, 1f, -2f), corners[3]);

        Frustum().GetCorners(ref corners, ViewFrustum.Face.BACK);
        Near(new Vector3(-11f, -1f, 2f), corners[0]);
    }

    [Fact]
    public void ViewSpaceLeavesOutViewMatrix() {
        Vector3[] corners = new Vector3[0];
        // In view space the view matrix is not undone, so x stays -1 rather than -11.
        Frustum().GetCorners(ref corners, space: ViewFrustum.Space.VIEW);
        Near(new Vector3(-1f, -1f, -2f), corners[0]);
    }

    [Fact]
    public void ReusesArrayOfFittingLength() {
        // Four slots already fit one face, so the same array is expected back rather than a new
        // one.
        Vector3[] given = new Vector3[4], corners = given;
        Frustum().GetCorners(ref corners, ViewFrustum.Face.BACK);
        Assert.Same(given, corners);
    }

    [Fact]
    public void ScalePushesCornersFromTheirAverage() {
        Vector3[] corners = new Vector3[0];
        // The back-face corners (±1, ±1, 2) average to (0, 0, 2); doubling the offset of (-1, -1,
        // 2) from that average gives (-2, -2, 2).
        Frustum().GetCorners(ref corners, ViewFrustum.Face.BACK, ViewFrustum.Space.VIEW, 2f);
        Near(new Vector3(-2f, -2f, 2f), corners[0]);
        Near(new Vector3(2f, 2f, 2f), corners[3]);
    }
}
