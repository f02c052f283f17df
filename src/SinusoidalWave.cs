/*
 * Keeps a span Lx and step δx; arrayLength is their ratio truncated, e.g. 100/3 gives 33.
 */
namespace Coastal {
  class SinusoidalWave : Wave {
    private int arrayLength;
    public float Lx { get; set; }
    public float δx { get; set; }
    public SinusoidalWave(float H, float T, float h, float Lx, float δx) : base(H, T, h) {
      this.Lx = Lx;
      this.δx = δx;
      this.arrayLength = (int)(this.Lx / this.δx);
    }
  }
}
