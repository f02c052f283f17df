/*
 * Lays out the same chained row as Plane1D but with DepthPoint entries, each also given the
 * plane's δz. GenerateArray walks Depths in order, giving point i the H, T, θ and c_g of point i−1
 * and the position i·δx + Offset. The full constructor runs it once, and it has to be rerun after
 * Depths, δx or δz change. The three-argument constructor leaves Depths null and only allocates a
 * one-slot array.
 */
using System;

namespace Coastal {
  public class Plane2D : Wave {
    private float _δx;
    private float _δz;
    private float[] _Depths;
    private DepthPoint[] _DepthPoints;
    private float Offset;
    public float δx {
      get {
        return _δx;
      }
      set {
        _δx = value;
      }
    }
    public float δz {
      get {
        return _δz;
      }
      set {
        _δz = value;
      }
    }
    public float[] Depths {
      get {
        return _Depths;
      }
      set {
        _Depths = value;
      }
    }
    public DepthPoint[] DepthPoints {
      get {
        return _DepthPoints;
      }
      set {
        _DepthPoints = value;
      }
    }
    public Plane2D(float H, float T, float θ, float δx, float δz, float[] Depths,
      float TotalFrames, float Offset) : base(H, T, θ) {
      this.Offset = Offset;
      _δx = δx;
      _δz = δz;
      _Depths = Depths;
      GenerateArray();
    }
    public Plane2D(float H, float T, float θ) : base(H, T, θ) {
      DepthPoints = new DepthPoint[1];
    }
    public void GenerateArray() {
      // Read before the try so the catch can report totalPoints; as a result a null Depths throws
      // a NullReferenceException that is not wrapped.
      int totalPoints = Depths.Length;
      try {
        DepthPoints = new DepthPoint[totalPoints];
        // The seaward point gets δx of zero, the plane's δz, x = Offset and a reference group
        // velocity of g T / 4π, the deep-water one, matching Plane1D.
        DepthPoints[0] = new DepthPoint(H, T, θ, Depths[0], 0, δz, Functions.GroupVelosityDeep(T), Offset);
        // e.g. δx 5 and Offset 0 place point 4 at 20; an empty Depths fails at the [0] write and
        // is reported with totalPoints 0.
        for (int i = 1; i < totalPoints; i++) {
          DepthPoints[i] = new DepthPoint(DepthPoints[i - 1].H,
                                             DepthPoints[i - 1].T,
                                             DepthPoints[i - 1].θ,
                                             Depths[i],
                                             δx,
                                             δz,
                                             DepthPoints[i - 1].c_g,
                                             i * δx + Offset);
        }
      } catch (Exception e) {
        throw new Exception("Plane2D.GenerateArray: " + e.Message + " H:" + H + " T:" + T + " θ:" + θ + " totalPoints:" + totalPoints);
      }
    }
  }
}
