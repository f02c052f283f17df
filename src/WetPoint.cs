/*
 * Holds one sample whose time, position, kinematic and pressure values are fixed at construction,
 * plus an RGBA color that stays settable. Being a struct, it is copied on assignment, so changing
 * a color on a local copy leaves the stored array element untouched; set it through the array
 * index instead.
 */
namespace Coastal {
  /// <summary>The WetPoint struct creates variables for each Wave Particle magnitude, contains; time (t), depth (z), u, w, u_hat, w_hat, k_p, p, and ColorScale.</summary>
  public struct WetPoint {
    private readonly float _t;
    /// <summary>
    /// SurfacePoint stores its own x here; WaveDepth stores 0.
    /// </summary>
    private readonly float _x;
    private readonly float _y;
    /// <summary>
    /// 0 for SurfacePoint samples; −i·δz for row i of a WaveDepth grid.
    /// </summary>
    private readonly float _z;
    private readonly float _u;
    private readonly float _w;
    private readonly float _u_hat;
    private readonly float _w_hat;
    private readonly float _K_p;
    private readonly float _p;
    /// <summary>
    /// The color fields are not readonly, which is what lets the Color setters change a stored
    /// element.
    /// </summary>
    private float _ColorR;
    private float _ColorG;
    private float _ColorB;
    private float _ColorA;
    public float t {
      get {
        return _t;
      }
    }
    public float x {
      get {
        return _x;
      }
    }
    public float y {
      get {
        return _y;
      }
    }
    public float z {
      get {
        return _z;
      }
    }
    public float u {
      get {
        return _u;
      }
    }
    public float w {
      get {
        return _w;
      }
    }
    public float u_hat {
      get {
        return _u_hat;
      }
    }
    public float w_hat {
      get {
        return _w_hat;
      }
    }
    public float K_p {
      get {
        return _K_p;
      }
    }
    public float p {
      get {
        return _p;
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
    /// <summary>
    /// Arguments map one-to-one onto the fields in declaration order; every caller here passes y as
    /// 0.
    /// </summary>
    public WetPoint(
        float t, float x, float y, float z,
        float u, float w,
        float u_hat, float w_hat,
        float K_p, float p,
        float ColorR, float ColorG, float ColorB, float ColorA
       ) {
      _t = t;
      _x = x;
      _y = y;
      _z = z;
      _u = u;
      _w = w;
      _u_hat = u_hat;
      _w_hat = w_hat;
      _K_p = K_p;
      _p = p;
      _ColorR = ColorR;
      _ColorG = ColorG;
      _ColorB = ColorB;
      _ColorA = ColorA;
    }
  }
}
