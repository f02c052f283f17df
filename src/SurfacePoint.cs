/*
 * Computes linear-wave quantities for one surface point at depth h and fills one period of
 * per-frame WetPoint samples at position x. A first wavelength gives h/L, which picks one of three
 * branches with their own helpers: above 0.5, below 0.05, or in between. The in-between branch
 * alone changes H, scaling it by K_s from this point's c_g against ref_c_g. A non-positive depth
 * zeroes the point instead. Plane1D hands each point's H and c_g to the next, so values set here
 * feed the following point.
 */
using System;

namespace Coastal {
  public class SurfacePoint : Wave {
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
    // Shoaling coefficent
    private float _K_s;
    // Refraction coefficent
    private float _K_r;
    private float _δx;
    // Direction
    private float _ψ;

    /// <summary>
    /// Frames in one period; the setter keeps it at 1 or more.
    /// </summary>
    private int _FrameCount = 1;

    /// <summary>
    /// One sample per frame, sized by FrameCount in the constructor.
    /// </summary>
    private WetPoint[] _WetPoints;
    /// <summary>
    /// RGBA tag set by the depth branch: (0, 0.5, 0, 0.5) for h/L above 0.5, (0.5, 0, 0, 0.5) below
    /// 0.05, (0.1, 0.18, 0.6, 0.5) between, all 0 when dry.
    /// </summary>
    private float _ColorR;
    private float _ColorG;
    private float _ColorB;
    private float _ColorA;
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
    public float K_s {
      get {
        return _K_s;
      }
      set {
        _K_s = value;
      }
    }
    public float K_r {
      get {
        return _K_r;
      }
      set {
        _K_r = value;
      }
    }
    public int FrameCount {
      get {
        return _FrameCount;
      }
      set {
        // Rejects 0 and negatives; at the default fps of 60, any T under 1/60 s truncates to 0
        // frames and lands here.
        if (value < 1) {
          throw new System.ArithmeticException("WaveSurface FrameCount Value is less than or equal to 0.");
        } else {
          _FrameCount = value;
        }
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
    public float ψ {
      get {
        return _ψ;
      }
      set {
        _ψ = value;
      }
    }
    public WetPoint[] WetPoints {
      get {
        return _WetPoints;
      }
      set {
        _WetPoints = value;
      }
    }
    public float ColorR {
      get {
        return _ColorR;
      }
      set {
        _ColorR = value;
      }
    }
    public float ColorG {
      get {
        return _ColorG;
      }
      set {
        _ColorG = value;
      }
    }
    public float ColorB {
      get {
        return _ColorB;
      }
      set {
        _ColorB = value;
      }
    }
    public float ColorA {
      get {
        return _ColorA;
      }
      set {
        _ColorA = value;
      }
    }

    public SurfacePoint(float H, float T, float θ, float h, float δx, float ref_c_g, float x) : base(H, T, θ) {
      this._δx = δx;
      this._h = h;
      // e.g. T 8 s at 60 fps gives 480 frames. This runs outside the try, so a too-short T throws
      // the setter's ArithmeticException unwrapped.
      this.FrameCount = (int)(T * Time.fps);
      this.WetPoints = new WetPoint[this.FrameCount];
      // Only positive depth forms h/L; zero or negative goes to the dry branch.
      if (this._h > 0) {
        try {
          // First wavelength, with 1 as first argument, used to classify h/L; each branch then
          // sets L again.
          this.L = Functions.WaveLengthExact(1f, T, h);
          // e.g. h 10 and L 100 give 0.1, which falls to the final branch; a ratio of exactly 0.5
          // or 0.05 also lands there.
          if (h / L > 0.5) {
            this.L = Functions.WaveLengthDeep(this.T); // Length of wave
            this.f = Functions.AverageFrequency(this.T); // The number of cycles per second.
            this.ω = Functions.AngularFrequency(this.T);
            this.k = Functions.WaveNumber(this.L); // How many times the wave repeats.
            this.c = Functions.WaveCelerityDeep(this.T);
            this.c_g = Functions.GroupVelosityDeep(this.T);
            // K_s and K_r are fixed at 1, so H passes through unchanged, and the c_g set above
            // becomes the next point's reference.
            this.K_s = 1f;
            this.K_r = 1f;
            this.ColorR = 0f;
            this.ColorG = 0.5f;
            this.ColorB = 0f;
            this.ColorA = 0.5f;
            // Frame i is sampled at i·Time.δt; the frames span one period only while δt equals
            // 1/fps, e.g. 480 frames at 1/60 s cover 0 to 7.98 s for T 8.
            for (int i = 0; i < this.FrameCount; i++) {
              // Everything is evaluated at the surface, z = 0, and at this point's x; amplitudes
              // and K_p do not depend on i.
              float[] vel = Functions.ParticleVelocites(this.ω, this.H, this.k, 0, this.h, x, i * Time.δt);
              float[] amps = Functions.VelocityAmplitudes(this.ω, this.H, this.k, 0, this.h);
              float K_p = Functions.PressureCoefficient(this.k, 0, this.h);
              float w_shape = Functions.SinusoidalWaveShape(this.H, this.k, x, this.ω, i * Time.δt);
              float p = Functions.DynamicPressure(w_shape, K_p);
              // y and z are stored as 0; p combines this frame's surface shape with K_p.
              this.WetPoints[i] = new WetPoint(
                  i * Time.δt, x, 0, 0,                  // time
                  vel[0], vel[1],                        // velocity
                  amps[0], amps[1],                      // horizontal, vertical amplitude
                  K_p, p,                                // depth pressure reduction factor
                  this.ColorR, this.ColorG, this.ColorB, this.ColorA
              );
            }
          } else if (h / L < 0.05) {
            this.L = Functions.WaveLengthShallow(T, h); // Length of wave
            this.f = Functions.AverageFrequency(this.T); // The number of cycles per second.
            this.ω = Functions.AngularFrequency(this.T);
            this.k = Functions.WaveNumber(this.L); // How many times the wave repeats.
            this.c = Functions.WaveCelerityShallow(h);
            this.c_g = Functions.GroupVelosityShallow(h);
            this.K_s = 1f;
            this.K_r = 1f;
            this.ColorR = 0.5f;
            this.ColorG = 0f;
            this.ColorB = 0f;
            this.ColorA = 0.5f;
            for (int i = 0; i < this.FrameCount; i++) {
              float[] vel = Functions.ParticleVelocites(this.ω, this.H, this.k, 0, this.h, x, i * Time.δt);
              float[] amps = Functions.VelocityAmplitudes(this.ω, this.H, this.k, 0, this.h);
              float K_p = Functions.PressureCoefficient(this.k, 0, this.h);
              float w_shape = Functions.SinusoidalWaveShape(this.H, this.k, x, this.ω, i * Time.δt);
              float p = Functions.DynamicPressure(w_shape, K_p);
              this.WetPoints[i] = new WetPoint(
                  i * Time.δt, x, 0, 0,                  // time
                  vel[0], vel[1],                        // velocity
                  amps[0], amps[1],                      // horizontal, vertical amplitude
                  K_p, p,                                // depth pressure reduction factor
                  this.ColorR, this.ColorG, this.ColorB, this.ColorA
              );
            }
          } else {
            this.L = Functions.WaveLengthExact(L, T, h);
            this.f = Functions.AverageFrequency(this.T);
            this.ω = Functions.AngularFrequency(this.T);
            this.k = Functions.WaveNumber(this.L);
            this.c = Functions.WaveCelerity(h, T, L);
            this.c_g = Functions.GroupVelosity(h, T, L, this.k, this.c);
            // ref_c_g is the previous point's c_g when built from Plane1D, so K_s compares group
            // velocity here with the point before.
            this.K_s = Functions.ShoalingCoefficent(c_g, ref_c_g);
            this.K_r = 1f;
            // The scaled H is used by the frame loop and passed on by Plane1D to the next point,
            // so the scaling compounds along the row.
            this.H = this.H * this.K_s * this.K_r;
            this.ColorR = 0.1f;
            this.ColorG = 0.18f;
            this.ColorB = 0.6f;
            this.ColorA = 0.5f;
            // L, f, ω, k, c and c_g are computed again with the current L as first argument; the
            // c_g from this second pass is what the next point reads.
            this.L = Functions.WaveLengthExact(L, T, h);
            this.f = Functions.AverageFrequency(this.T);
            this.ω = Functions.AngularFrequency(this.T);
            this.k = Functions.WaveNumber(this.L);
            this.c = Functions.WaveCelerity(h, T, L);
            this.c_g = Functions.GroupVelosity(h, T, this.L, this.k, this.c);
            for (int i = 0; i < this.FrameCount; i++) {
              float[] vel = Functions.ParticleVelocites(this.ω, this.H, this.k, 0, this.h, x, i * Time.δt);
              float[] amps = Functions.VelocityAmplitudes(this.ω, this.H, this.k, 0, this.h);
              float K_p = Functions.PressureCoefficient(this.k, 0, this.h);
              float w_shape = Functions.SinusoidalWaveShape(this.H, this.k, x, this.ω, i * Time.δt);
              float p = Functions.DynamicPressure(w_shape, K_p);
              this.WetPoints[i] = new WetPoint(
                  i * Time.δt, x, 0, 0,                  // time
                  vel[0], vel[1],                        // velocity
                  amps[0], amps[1],                      // horizontal, vertical amplitude
                  K_p, p,                                // depth pressure reduction factor
                  this.ColorR, this.ColorG, this.ColorB, this.ColorA
              );
            }
          }
        } catch (Exception e) {
          // The replacement exception keeps only the message and adds L, H, T, θ and h, where L
          // and H may already hold values the branch set.
          throw new Exception("SurfacePoint.SurfacePoint: " + e.Message + " L:" + L + " H:" + H + " T:" + T + " θ:" + θ + " h:" + h);
        }
      } else {
        try {
          // Dry point: a following point in Plane1D therefore starts from H 0 and a reference c_g
          // of 0; f, ω, k, K_s and K_r keep their default 0.
          this.H = 0f;
          this.L = 0f;
          this.c = 0f;
          this.c_g = 0f;
          this.ColorR = 0f;
          this.ColorG = 0f;
          this.ColorB = 0f;
          this.ColorA = 0f;
          // Frames are still filled, keeping time and x with every kinematic and pressure value 0,
          // so WetPoints holds FrameCount entries in every case.
          for (int i = 0; i < this.FrameCount; i++) {
            this.WetPoints[i] = new WetPoint(
                i * Time.δt, x, 0, 0,                  // time
                0f, 0f,                 // velocity
                0f, 0f,                 // horizontal, vertical amplitude
                0f, 0f,                 // depth pressure reduction factor
                this.ColorR, this.ColorG, this.ColorB, this.ColorA
            );
          }
        } catch (Exception e) {
          throw new Exception("SurfacePoint.SurfacePoint2: " + e.Message + " L:" + L + " H:" + H + " T:" + T + " θ:" + θ + " h:" + h);
        }
      }
    }
  }
}
