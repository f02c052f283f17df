using System;

namespace Coastal {
  /// <summary>
  /// Linear (Airy) wave theory formulas used by every wave class. Lengths in m, times in s, g in
  /// m/s² and ρ of sea water in kg/m³; z is ≤ 0, measured down from the still-water surface.
  /// </summary>
  public static class Functions {
    private const double g = 9.80665;
    private const double ρ = 1025;

    /// <summary>Deep-water wave length L0 = g T² / 2π.</summary>
    public static float WaveLengthDeep(float T) {
      return (float)(g * T * T / (2 * Math.PI));
    }
    /// <summary>Shallow-water wave length T √(g h).</summary>
    public static float WaveLengthShallow(float T, float h) {
      return (float)(T * Math.Sqrt(g * h));
    }
    /// <summary>
    /// Solves L = L0 tanh(2π h / L) from the first value L, averaging old and new values so that
    /// it also converges in shallow water, until L changes by less than 1e-4 m.
    /// </summary>
    public static float WaveLengthExact(float L, float T, float h) {
      double L0 = WaveLengthDeep(T), next = L;
      for (int i = 0; i < 100; i++) {
        double last = next;
        next = (last + L0 * Math.Tanh(2 * Math.PI * h / last)) / 2;
        if (Math.Abs(next - last) < 1e-4)
          break;
      }
      return (float)next;
    }
    /// <summary>Frequency f = 1 / T.</summary>
    public static float AverageFrequency(float T) {
      return 1f / T;
    }
    /// <summary>Angular frequency ω = 2π / T.</summary>
    public static float AngularFrequency(float T) {
      return (float)(2 * Math.PI / T);
    }
    /// <summary>Wave number k = 2π / L.</summary>
    public static float WaveNumber(float L) {
      return (float)(2 * Math.PI / L);
    }
    /// <summary>Deep-water celerity g T / 2π.</summary>
    public static float WaveCelerityDeep(float T) {
      return (float)(g * T / (2 * Math.PI));
    }
    /// <summary>Shallow-water celerity √(g h).</summary>
    public static float WaveCelerityShallow(float h) {
      return (float)Math.Sqrt(g * h);
    }
    /// <summary>Celerity (g T / 2π) tanh(2π h / L).</summary>
    public static float WaveCelerity(float h, float T, float L) {
      return (float)(g * T / (2 * Math.PI) * Math.Tanh(2 * Math.PI * h / L));
    }
    /// <summary>Deep-water group velocity g T / 4π.</summary>
    public static float GroupVelosityDeep(float T) {
      return (float)(g * T / (4 * Math.PI));
    }
    /// <summary>Shallow-water group velocity √(g h).</summary>
    public static float GroupVelosityShallow(float h) {
      return WaveCelerityShallow(h);
    }
    /// <summary>Group velocity n c, n = ½ (1 + 2kh / sinh 2kh).</summary>
    public static float GroupVelosity(float h, float T, float L, float k, float c) {
      return (float)(0.5 * (1 + 2.0 * k * h / Math.Sinh(2.0 * k * h)) * c);
    }
    /// <summary>Shoaling coefficient K_s = √(ref_c_g / c_g), ref_c_g being the seaward neighbour's.</summary>
    public static float ShoalingCoefficent(float c_g, float ref_c_g) {
      return (float)Math.Sqrt(ref_c_g / c_g);
    }
    /// <summary>Particle velocities { u, w } at depth z, position x and time t.</summary>
    public static float[] ParticleVelocites(float ω, float H, float k, float z, float h, float x, float t) {
      float[] amps = VelocityAmplitudes(ω, H, k, z, h);
      double phase = (double)k * x - (double)ω * t;
      return new float[] { (float)(amps[0] * Math.Cos(phase)), (float)(amps[1] * Math.Sin(phase)) };
    }
    /// <summary>
    /// Velocity amplitudes { û, ŵ } = (H/2) ω cosh(k(h+z)) / sinh(kh) and (H/2) ω sinh(k(h+z)) /
    /// sinh(kh), written with e^{kz} so that they stay finite where kh is large.
    /// </summary>
    public static float[] VelocityAmplitudes(float ω, float H, float k, float z, float h) {
      double a = (double)k * (h + z), b = (double)k * h, scale = H / 2.0 * ω * Math.Exp((double)k * z) / (1 - Math.Exp(-2 * b));
      return new float[] { (float)(scale * (1 + Math.Exp(-2 * a))), (float)(scale * (1 - Math.Exp(-2 * a))) };
    }
    /// <summary>Pressure coefficient K_p = cosh(k(h+z)) / cosh(kh), written with e^{kz}.</summary>
    public static float PressureCoefficient(float k, float z, float h) {
      double a = (double)k * (h + z), b = (double)k * h;
      return (float)(Math.Exp((double)k * z) * (1 + Math.Exp(-2 * a)) / (1 + Math.Exp(-2 * b)));
    }
    /// <summary>Surface elevation η = (H/2) cos(kx − ωt).</summary>
    public static float SinusoidalWaveShape(float H, float k, float x, float ω, float t) {
      return (float)(H / 2.0 * Math.Cos((double)k * x - (double)ω * t));
    }
    /// <summary>Dynamic pressure p = ρ g η K_p (Pa).</summary>
    public static float DynamicPressure(float η, float K_p) {
      return (float)(ρ * g * η * K_p);
    }
  }
}
