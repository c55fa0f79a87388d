using UnityEngine;
using Xunit;

public class UtilsTests {
    [Fact]
    public void GetRotationLooksAlongForward() {
        Utils.AxisSystem axes = new Utils.AxisSystem { forward = new Vector3(1f, 0f, 0f), up = new Vector3(0f, 1f, 0f) };
        Quaternion q = axes.GetRotation();
        // Turning +z onto +x is a 90 degree turn about +y, so the expected rotation is (0, sin
        // 45°, 0, cos 45°), about (0, 0.7071, 0, 0.7071); the trailing 4 is the number of decimal
        // places compared.
        Assert.Equal(0f, q.x, 4);
        Assert.Equal(0.7071f, q.y, 4);
        Assert.Equal(0f, q.z, 4);
        Assert.Equal(0.7071f, q.w, 4);
    }

    [Fact]
    public void SwapExchangesValues() {
        string a = "a", b = "b";
        Utils.Swap(ref a, ref b);
        Assert.Equal(("b", "a"), (a, b));
    }

    [Fact]
    public void RandomInBoxStaysInside() {
        // A box whose min equals its max has only one point, so even a random pick must return
        // exactly (1, 2, 3).
        BoxCollider box = new BoxCollider { bounds = new Bounds { min = new Vector3(1f, 2f, 3f), max = new Vector3(1f, 2f, 3f) } };
        Assert.Equal(new Vector3(1f, 2f, 3f), Utils.RandomInBox(box));

        Vector3 v = Utils.RandomInBox(new Vector3(0f, -1f, 5f), new Vector3(1f, 0f, 6f));
        Assert.InRange(v.x, 0f, 1f);
        Assert.InRange(v.y, -1f, 0f);
        Assert.InRange(v.z, 5f, 6f);
    }

    [Fact]
    public void RandomIndexWithProbabilityWalksWeights() {
        // With weights {0, 1, 0} only index 1 can be chosen; an empty array and all-zero weights
        // are both expected to fall back to index 0.
        Assert.Equal(1, Utils.RandomIndexWithProbability(new[] { 0f, 1f, 0f }));
        Assert.Equal(0, Utils.RandomIndexWithProbability(new float[0]));
        Assert.Equal(0, Utils.RandomIndexWithProbability(new[] { 0f, 0f }));
    }

    [Fact]
    public void MapRangeIsLinearAndUnclamped() {
        // 5 is halfway through [0, 10], so it maps to 100 + 0.5 * 100 = 150; 20 lies past the
        // input range and gives 300, which shows no clamping.
        Assert.Equal(150f, Utils.MapRange(0f, 10f, 100f, 200f, 5f));
        Assert.Equal(300f, Utils.MapRange(0f, 10f, 100f, 200f, 20f));
    }

    [Fact]
    public void LerpBlendsEachComponent() {
        Assert.Equal(new Vector3(1f, 2f, 3f), Utils.Lerp(new Vector3(0f, 0f, 0f), new Vector3(2f, 4f, 6f), 0.5f));
        // The halfway blend of (1, 0, 0, 0) and (0, 1, 2, 4) is (0.5, 0.5, 1, 2), which is
        // expected as is, with no normalizing.
        Quaternion q = Utils.Lerp(new Quaternion { x = 1f }, new Quaternion { y = 1f, z = 2f, w = 4f }, 0.5f);
        Assert.Equal(new[] { 0.5f, 0.5f, 1f, 2f }, new[] { q.x, q.y, q.z, q.w });
    }

    [Fact]
    public void RaySphereIntersectionTestsTheLine() {
        Ray ray = new Ray(new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 2f));
        Assert.True(Utils.RaySphereIntersection(ray, new Vector3(0.5f, 0f, 10f), 1f));
        // This sphere lies behind the origin yet still counts as a hit, so the test treats the ray
        // as a whole line.
        Assert.True(Utils.RaySphereIntersection(ray, new Vector3(0f, 0f, -10f), 1f));
        Assert.False(Utils.RaySphereIntersection(ray, new Vector3(2f, 0f, 10f), 1f));
    }
}
