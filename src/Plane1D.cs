/*
 * Builds a row of SurfacePoint samples from a depth profile, one per depth value, spaced δx apart
 * starting at Offset. Each point after the first is seeded with the previous point's H, T, θ and
 * c_g, so any change a SurfacePoint makes to H or c_g carries on to every later point. The full
 * constructor runs GenerateArray once; it must be run again after Depths or δx change. The
 * three-argument constructor leaves Depths null, so GenerateArray fails until Depths is set.
 */
using System;

namespace Coastal {
  public class Plane1D : Wave {
    private float _δx;
    private float[] _Depths;
    private SurfacePoint[] _SurfacePoints;
    private float Offset;
    public float δx {
      get {
        return _δx;
      }
      set {
        _δx = value;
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
    public SurfacePoint[] SurfacePoints {
      get {
        return _SurfacePoints;
      }
      set {
        _SurfacePoints = value;
      }
    }
    public Plane1D(float H, float T, float θ, float δx, float[] Depths,
      float TotalFrames, float Offset) : base(H, T, θ) {
      this.Offset = Offset;
      _δx = δx;
      _Depths = Depths;
      GenerateArray();
    }
    public Plane1D(float H, float T, float θ) : base(H, T, θ) {
      SurfacePoints = new SurfacePoint[1];
    }
    public void GenerateArray() {
      try {
        int totalPoints = Depths.Length;
        // An empty Depths makes the Depths[0] read below throw; the catch replaces that with a new
        // Exception keeping only the message plus H, T and θ.
        SurfacePoints = new SurfacePoint[totalPoints];
        // The first point has δx of zero, stands at x = Offset and takes the open-sea H; its
        // reference group velocity is the deep-water one, g T / 4π.
        SurfacePoints[0] = new SurfacePoint(H, T, θ, Depths[0], 0, Functions.GroupVelosityDeep(T), Offset);
        for (int i = 1; i < totalPoints; i++) {
          // Point i sits at i·δx + Offset, e.g. δx 10 and Offset 100 put point 3 at 130.
          SurfacePoints[i] = new SurfacePoint(SurfacePoints[i - 1].H,
                                             SurfacePoints[i - 1].T,
                                             SurfacePoints[i - 1].θ,
                                             Depths[i],
                                             δx,
                                             SurfacePoints[i - 1].c_g,
                                             i * δx + Offset);
        }
      } catch (Exception e) {
        throw new Exception("Plane1D.GenerateArray: " + e.Message + " H:" + H + " T:" + T + " θ:" + θ);
      }
    }
  }
}
