using System;

namespace Coastal {
  /// <summary>
  /// Base for all wave types: height H, period T and direction θ, all settable after construction.
  /// </summary>
  public class Wave {
    /// <summary>OpenWave height.</summary>
    public float H { get; set; }
    /// <summary>Input period.</summary>
    public float T { get; set; }
    /// <summary>Input direction.</summary>
    public float θ { get; set; }
    /// <summary>
    /// 1D Scalar parameters starting description.
    /// </summary>
    /// <param name="H">Input OpenWave height.</param>
    /// <param name="T">Input wave period.</param>
    /// <param name="θ">Input direction.</param>
    /// <example> 
    /// <code>
    /// Wave wave = new Wave (2, 8, 180);
    /// </code> 
    /// </example>
    public Wave(float H, float T, float θ) {
      // Plain assignments; the catch only adds a prefix to the message.
      try {
        this.H = H;
        this.T = T;
        this.θ = θ;
      } catch (Exception e) {
        throw new Exception("WaveDepth.StartFactory: " + e.Message);
      }
    }
  }
  class WavePacket {
    public WavePacket() { }
  }
}
