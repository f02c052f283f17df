/*
 * Checks the wave classes against values worked by hand from linear wave theory for T = 8 s and H
 * = 2 m. The shared c_g0 is the deep-water group velocity, handed to each point as its seaward
 * reference, so a lone point shoals as if it were the first one shoreward of deep water. The tests
 * cover grid sizes taken from depth and frame count, depth classes read from colour channels,
 * heights carried shoreward, dry points, thrown exception types and messages, and convergence of
 * WaveLengthExact.
 */
using System;
using Coastal;
using Xunit;

namespace Coastal.Tests {
  /// <summary>
  /// Expected values are worked out by hand from linear wave theory with g = 9.80665 m/s², T = 8 s
  /// and H = 2 m, at the default 60 fps.
  /// </summary>
  public class CoastalTests {
    const float T = 8f;
    /// <summary>
    /// g T / 4π = 9.80665 × 8 / 12.566 ≈ 6.243 m/s.
    /// </summary>
    static readonly float c_g0 = Functions.GroupVelosityDeep(T);

    [Fact]
    public void WaveSurfaceWorksOutLengthSpeedsAndFrames() {
      WaveSurface s = new WaveSurface(2, T, 180, 10, 0);
      // 70.883 m is the root of L = L0 tanh(2π × 10 / L) with L0 = g T² / 2π ≈ 99.889 m.
      Assert.Equal(70.883, s.L, 1e-3);
      Assert.Equal(8.860, s.c, 1e-3);
      Assert.Equal(7.178, s.c_g, 1e-3);
      // 8 s × 60 fps = 480 frames.
      Assert.Equal(480, s.FrameCount);
    }

    [Fact]
    public void WaveDepthFillsRowsByFramesWithSurfaceVelocity() {
      WaveDepth d = new WaveDepth(2, T, 180, 10, 1);
      // Rows are depth over row spacing (10 / 1 = 10) and columns are frames.
      Assert.Equal(10, d.WetPoints.GetLength(0));
      Assert.Equal(480, d.WetPoints.GetLength(1));
      // u = (H/2) ω cosh(kh) / sinh(kh) at z = 0, x = 0, t = 0.
      Assert.Equal(1.1068, d.WetPoints[0, 0].u, 1e-3);
    }

    [Fact]
    public void WavePlaneSizesEachDepthGridFromItsOwnDepth() {
      WavePlane plane = new WavePlane(2, T, 180, 10, 0, 0, 100, 10, 1);
      plane.InputDepths(new float[] { 10f, 4f, -2f });
      Assert.Equal(3, plane.WaveDepths.Length);
      Assert.Equal(10, plane.WaveDepths[0].WetPoints.GetLength(0));
      Assert.Equal(4, plane.WaveDepths[1].WetPoints.GetLength(0));
      // A negative depth gives no rows rather than throwing.
      Assert.Equal(0, plane.WaveDepths[2].WetPoints.GetLength(0));
    }

    [Fact]
    public void SurfacePointClassifiesDepth() {
      SurfacePoint deep = new SurfacePoint(2, T, 180, 100, 0, c_g0, 0);
      // At h = 100 m the deep result is L0 itself, since tanh(2π h / L) ≈ 1.
      Assert.Equal(99.890, deep.L, 1e-3);
      Assert.Equal(0.5f, deep.ColorG);
      SurfacePoint intermediate = new SurfacePoint(2, T, 180, 10, 0, c_g0, 0);
      Assert.Equal(70.883, intermediate.L, 1e-3);
      Assert.Equal(0.6f, intermediate.ColorB);
      SurfacePoint shallow = new SurfacePoint(2, T, 180, 1, 0, c_g0, 0);
      // 25.052 m is T √(g h), the shallow formula, not the exact root of 24.790 m checked in the
      // last test.
      Assert.Equal(25.052, shallow.L, 1e-3);
      Assert.Equal(0.5f, shallow.ColorR);
      SurfacePoint dry = new SurfacePoint(2, T, 180, 0, 0, c_g0, 0);
      Assert.Equal(0f, dry.L);
      Assert.Equal(0f, dry.ColorA);
    }

    [Fact]
    public void Plane1DCarriesShoaledHeightShoreward() {
      // The expected height uses only c_g0 and the last point's c_g, because each neighbour's
      // ratio √(c_g_prev / c_g) cancels in the product.
      Plane1D plane = new Plane1D(2, T, 180, 10, new float[] { 30f, 15f, 8f, 4f, 2f }, 0, 0);
      // H0 √(c_g0 / c_g) with c_g = 4.1570 m/s at h = 2 m.
      Assert.Equal(2.4510, plane.SurfacePoints[4].H, 1e-3);
    }

    [Fact]
    public void DryPointZeroesHeightForTheRestOfTheProfile() {
      // The 1 m point after the dry one stays at zero height even though it is wet.
      Plane1D plane = new Plane1D(2, T, 180, 10, new float[] { 10f, 0f, 1f }, 0, 0);
      Assert.Equal(0f, plane.SurfacePoints[1].H);
      Assert.Equal(0f, plane.SurfacePoints[2].H);
      Plane2D plane2D = new Plane2D(2, T, 180, 10, 1, new float[] { 10f, 0f, 1f, -3f }, 0, 0);
      Assert.Equal(0f, plane2D.DepthPoints[1].H);
      Assert.Equal(0f, plane2D.DepthPoints[2].H);
      // Land above the still water (h = -3 m) is dry too and has no rows.
      Assert.Empty(plane2D.DepthPoints[3].WetPoints);
    }

    [Fact]
    public void IntermediatePointMovesWithItsShoaledHeight() {
      SurfacePoint p = new SurfacePoint(2, T, 180, 10, 0, c_g0, 0);
      // (H_s/2) ω cosh(kh) / sinh(kh), H_s = 2 √(c_g0 / 7.1775) = 1.8653 m.
      Assert.Equal(1.0322, p.WetPoints[0].u, 1e-3);
      // The top row of a DepthPoint moves the same as the SurfacePoint at that depth.
      Assert.Equal(1.0322, new DepthPoint(2, T, 180, 10, 0, 1, c_g0, 0).WetPoints[0][0].u, 1e-3);
    }

    [Fact]
    public void FirstPointStandsAtOffset() {
      Assert.Equal(100f, new Plane1D(2, T, 180, 10, new float[] { 10f, 8f }, 0, 100).SurfacePoints[0].WetPoints[0].x);
      Assert.Equal(100f, new Plane2D(2, T, 180, 10, 2, new float[] { 10f, 8f }, 0, 100).DepthPoints[0].WetPoints[0][0].x);
    }

    [Fact]
    public void PeriodShorterThanAFrameThrows() {
      Assert.Throws<ArithmeticException>(() => new SurfacePoint(2, 0.01f, 180, 10, 0, c_g0, 0));
      Assert.Throws<ArithmeticException>(() => new DepthPoint(2, 0.01f, 180, 10, 0, 1, c_g0, 0));
      // At 0.01 s only 0.6 frames fit in a period; WaveSurface throws a plain Exception naming
      // FrameCount, while the point classes throw ArithmeticException.
      Assert.Contains("FrameCount", Assert.Throws<Exception>(() => new WaveSurface(2, 0.01f, 180, 10, 0)).Message);
    }

    [Fact]
    public void PlanesWrapAnEmptyDepthArrayUnderTheirOwnName() {
      Exception e = Assert.Throws<Exception>(() => new Plane1D(2, T, 180, 10, new float[0], 0, 0));
      Assert.StartsWith("Plane1D.GenerateArray:", e.Message);
      e = Assert.Throws<Exception>(() => new Plane2D(2, T, 180, 10, 2, new float[0], 0, 0));
      Assert.StartsWith("Plane2D.GenerateArray:", e.Message);
    }

    [Fact]
    public void DepthPointFillsRowsDownFromTheSurface() {
      DepthPoint p = new DepthPoint(2, T, 180, 10, 0, 2, c_g0, 0);
      // 10 m depth at 2 m spacing gives 5 rows.
      Assert.Equal(5, p.WetPoints.Length);
      Assert.Equal(480, p.WetPoints[0].Length);
      // Rows start at z = 0 and step down by the spacing, so row 3 is at −6 m.
      Assert.Equal(-6f, p.WetPoints[3][0].z);
    }

    [Fact]
    public void Plane2DBuildsOneDepthPointPerDepth() {
      Plane2D plane = new Plane2D(2, T, 180, 10, 2, new float[] { 10f, 8f }, 0, 0);
      Assert.Equal(2, plane.DepthPoints.Length);
      Assert.Equal(4, plane.DepthPoints[1].WetPoints.Length);
      Assert.Equal(-2f, plane.DepthPoints[1].WetPoints[1][0].z);
      // Both depths share the same row spacing, so their second rows match.
      Assert.Equal(-2f, plane.DepthPoints[0].WetPoints[1][0].z);
    }

    [Fact]
    public void DeepPointVelocityStaysFiniteWherekhIsLarge() {
      // h = 4000 m, T = 4 s: kh ≈ 1006, so cosh(kh) / sinh(kh) → 1 and u = (H/2) ω = π/2.
      DepthPoint p = new DepthPoint(2, 4, 180, 4000, 0, 100, Functions.GroupVelosityDeep(4), 0);
      // cosh(1006) overflows a double, so this passes only through the e^{kz} form in
      // VelocityAmplitudes.
      Assert.Equal(1.5708, p.WetPoints[0][0].u, 1e-3);
    }

    [Fact]
    public void WaveLengthExactConvergesInDeepAndShallowWater() {
      // Starting from L = 1 m, the averaging still reaches the shallow root.
      Assert.Equal(24.790, Functions.WaveLengthExact(1f, T, 1f), 1e-3);
      Assert.Equal(99.889, Functions.WaveLengthExact(1f, T, 100f), 1e-3);
    }
  }
}
