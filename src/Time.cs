/*
 * Shared timing; SurfacePoint counts frames with fps but timestamps them with δt.
 */
namespace Coastal {
  public static class Time {
    public static float δt { get; set; } = 1f / 60f;
    public static float fps { get; set; } = 60f;
  }
}
