using System;
using Coastal;

// A sloping profile from deep water to the shore, 50 m apart, with the last point dry.
float[] depths = { 120f, 60f, 30f, 15f, 8f, 4f, 2f, 1f, 0.5f, 0f };
Plane1D plane = new Plane1D(2f, 8f, 180f, 50f, depths, 0f, 0f);
Console.WriteLine("x (m)\th (m)\tclass\t\tL (m)\tc (m/s)\tc_g (m/s)\tK_s\tH (m)");
foreach (SurfacePoint p in plane.SurfacePoints) {
  // The point's colour tags its depth class: clear for dry, green for deep, red for shallow.
  string depthClass = p.ColorA == 0f ? "dry" : p.ColorG == 0.5f ? "deep" : p.ColorR == 0.5f ? "shallow" : "intermediate";
  Console.WriteLine($"{p.WetPoints[0].x}\t{p.h}\t{depthClass,-12}\t{p.L:F2}\t{p.c:F2}\t{p.c_g:F2}\t\t{p.K_s:F3}\t{p.H:F3}");
}
