/*
 * WaveSurface computes one set of wave quantities for depth h at position Px through the general
 * helpers, with no h/L branch, and sets FrameCount to one period. WaveDepth builds on it a grid of
 * WetPoints down the water column, one row per δz step and one column per frame. WavePlane is
 * itself a WaveSurface holding a row of WaveDepth columns that InputDepths fills. WaveSurfaceArea
 * and WaveTrace only pin Px to 0. Subclass constructors rely on the base constructor having
 * already set h, ω, k and FrameCount.
 */
using System;

namespace Coastal {
  public class WaveSurface : Wave {
    // Depth
    private float _h;
    // Frequency
    private float _f;
    // Angular frequency
    private float _ω;
    // Wave number
    private float _k;
    // Wave length
    private float _L;
    // Wave celerity
    private float _c;
    // Group wave velocity
    private float _c_g;

    private int _FrameCount = 1;

    // Position at x-axis
    private float _Px;

    public float h {
      get {
        return _h;
      }
      set {
        _h = value;
      }
    }
    public float f {
      get {
        return _f;
      }
      set {
        _f = value;
      }
    }
    public float ω {
      get {
        return _ω;
      }
      set {
        _ω = value;
      }
    }
    public float k {
      get {
        return _k;
      }
      set {
        _k = value;
      }
    }
    public float L {
      get {
        return _L;
      }
      set {
        _L = value;
      }
    }
    public float c {
      get {
        return _c;
      }
      set {
        _c = value;
      }
    }
    public float c_g {
      get {
        return _c_g;
      }
      set {
        _c_g = value;
      }
    }
    public int FrameCount {
      get {
        return _FrameCount;
      }
      set {
        if (value < 1) {
          throw new System.ArithmeticException("WaveSurface FrameCount Value is less than or equal to 0.");
        } else {
          _FrameCount = value;
        }
      }
    }
    public float Px {
      get {
        return _Px;
      }
      set {
        _Px = value;
      }
    }
    /// <summary>
    /// 1D surface depth scalar parameters starting description.
    /// </summary>
    /// <param name="H">Input OpenWave height.</param>
    /// <param name="T">Input wave period.</param>
    /// <param name="θ">Input direction.</param>
    /// <param name="h">Input depth (m).</param>
    /// <param name="Px">Input position at x-axis.</param>
    /// <example> 
    /// <code>
    /// WaveSurface waveSurface = new WaveSurface (2, 8, 180, 230, 2000);
    /// </code> 
    /// </example>
    public WaveSurface(float H, float T, float θ, float h, float Px) : base(H, T, θ) {
      try {
        // h and Px are set first because the helpers below read them through the properties.
        this._h = h;
        this._Px = Px;
        // Same first argument of 1 as SurfacePoint's first guess; L then feeds k, c and c_g in
        // that order.
        this.L = Functions.WaveLengthExact(1f, this.T, this.h);
        this.f = Functions.AverageFrequency(this.T);
        this.ω = Functions.AngularFrequency(this.T);
        this.k = Functions.WaveNumber(this.L);
        this.c = Functions.WaveCelerity(this.h, this.T, this.L);
        this.c_g = Functions.GroupVelosity(this.h, this.T, this.L, this.k, this.c);
        // Inside the try, so a T shorter than one frame, e.g. under 1/60 s at 60 fps, surfaces as
        // a wrapped exception.
        this.FrameCount = (int)(T * Time.fps);
      } catch (Exception e) {
        throw new Exception("WaveSurface.WaveSurface: " + e.Message);
      }
    }
  }
  public class WavePlane : WaveSurface {
    private WaveDepth[] _WaveDepths;
    private float _Oy;
    private float _δx;
    private float _δz;
    private float _Lx;
    public WaveDepth[] WaveDepths {
      get {
        return _WaveDepths;
      }
      set {
        _WaveDepths = value;
      }
    }
    public float Oy {
      get {
        return _Oy;
      }
      set {
        _Oy = value;
      }
    }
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
    public float Lx {
      get {
        return _Lx;
      }
      set {
        _Lx = value;
      }
    }
    /// <summary>
    /// Ox becomes the base Px, so the plane's own wave values are computed at Ox and depth h.
    /// </summary>
    public WavePlane(float H, float T, float θ, float h, float Ox, float Oy, float Lx, float δx, float δz)
        : base(H, T, θ, h, Ox) {
      try {
        this._Oy = Oy;
        this._Lx = Lx;
        this._δx = δx;
        this._δz = δz;
        // Slots start null; e.g. Lx 1000 and δx 30 give 33. InputDepths replaces this array with
        // one sized by its input.
        this.WaveDepths = new WaveDepth[(int)(Lx / δx)];
      } catch (Exception e) {
        throw new Exception("WavePlane.WavePlane: " + e.Message);
      }
    }

    /// <summary>
    /// Each entry takes the previous entry's H, and since nothing in WaveSurface or WaveDepth
    /// changes H, every entry carries the plane's H; every entry gets Px 0 whatever its index.
    /// </summary>
    public void InputDepths(float[] depthValues) {
      try {
        // An empty depthValues makes the [0] write throw, reported with length 0.
        this.WaveDepths = new WaveDepth[depthValues.Length];
        this.WaveDepths[0] = new WaveDepth(H, this.T, θ, depthValues[0], this.δz);
        for (int i = 1; i < this.WaveDepths.Length; i++)
          this.WaveDepths[i] = new WaveDepth(this.WaveDepths[i - 1].H, this.T, θ, depthValues[i], this.δz);
      } catch (Exception e) {
        throw new Exception("WavePlane.InputDepths: " + e.Message + " in array length=" + depthValues.Length);
      }
    }
  }
  /// <summary>
  /// Create a WaveDepth structure.
  /// </summary>
  /// <example>
  /// <code>
  /// WaveDepth wave = new WaveDepth (2f, 10, 180, 41, 1);
  /// </code>
  /// </example>
  /// <param name="H">Input height.</param>
  /// <param name="T">Input period.</param>
  /// <param name="θ">Input degree.</param>
  /// <param name="h">Input depth.</param>
  /// <param name="δz">Input depth step.</param>
  public class WaveDepth : WaveSurface {
    private float _δz;
    private WetPoint[,] _WetPoints;
    public float δz {
      get {
        return _δz;
      }
      set {
        _δz = value;
      }
    }
    public WetPoint[,] WetPoints {
      get {
        return _WetPoints;
      }
      set {
        _WetPoints = value;
      }
    }
    public WaveDepth(float H, float T, float θ, float h, float δz) : base(H, T, θ, h, 0f) {
      this._δz = δz;
      StartFactory();
    }
    public void StartFactory() {
      try {
        // Rows are (int)(h/δz), clamped at 0 so a negative depth allocates an empty grid and the
        // loop runs zero times; e.g. h 41 and δz 1 give 41 rows at z 0 down to −40, the bottom
        // itself excluded.
        this.WetPoints = new WetPoint[Math.Max((int)(this.h / this.δz), 0), this.FrameCount];
        for (int i = 0; i < (int)(this.h / δz); i++) {
          for (int j = 0; j < this.FrameCount; j++) {
            // Frame j is timed j/Time.fps here rather than with Time.δt; row i is evaluated at z =
            // −i·δz and at Px.
            float[] vel = Functions.ParticleVelocites(this.ω, this.H, this.k, i * -this.δz, this.h, this.Px, j / Time.fps);
            float[] amps = Functions.VelocityAmplitudes(this.ω, this.H, this.k, i * -this.δz, this.h);
            float K_p = Functions.PressureCoefficient(this.k, i * -this.δz, this.h);
            float w_shape = Functions.SinusoidalWaveShape(this.H, this.k, this.Px, this.ω, j / Time.fps);
            float p = Functions.DynamicPressure(w_shape, K_p);
            // The stored x is 0 even though values are computed at Px; z, w and w_hat all carry
            // the −i·δz offset, and colors are fixed at 1.
            this.WetPoints[i, j] = new WetPoint(
                j / Time.fps, 0, 0, i * -this.δz,                  // time
                vel[0], vel[1] + (i * -this.δz),                        // velocity
                amps[0], amps[1] + (i * -this.δz),                      // horizontal, vertical amplitude
                K_p, p,                                // depth pressure reduction factor
                1, 1, 1, 1
            );
          }
        }
      } catch (Exception e) {
        // Adds FrameCount and the row count to the message.
        throw new Exception("WaveDepth.StartFactory: " + e.Message + " " + FrameCount + " " + (int)(h / δz));
      }
    }
  }
  /// <summary>
  /// Both classes only fix Px at 0 and add nothing else.
  /// </summary>
  public class WaveSurfaceArea : WaveSurface {
    public WaveSurfaceArea(float H, float T, float θ, float h) : base(H, T, θ, h, 0f) { }
  }
  public class WaveTrace : WaveSurface {
    public WaveTrace(float H, float T, float θ, float h) : base(H, T, θ, h, 0f) { }
  }
}
