/*
 * Builds one column of water at horizontal position x. The constructor compares the local depth
 * with the wavelength to pick a deep, shallow or intermediate regime, fills the wave properties
 * for that regime, and then precomputes a WetPoint for every depth row and animation frame.
 * WetPoints is indexed [row][frame], with row z at depth z * -δz and frame t at time t * Time.δt.
 * Only the intermediate regime applies shoaling, scaling the height held by Wave before the grid
 * is filled. A point with h ≤ 0 is treated as dry, with height, length and speeds set to zero and
 * a fully transparent color.
 */
using System;

namespace Coastal {
    public class DepthPoint : Wave {
        /// <summary>
        /// _δy holds the vertical row spacing passed to the constructor as δz, not a horizontal
        /// offset.
        /// </summary>
        private float _h, _f, _ω, _k, _L, _c, _c_g, _K_s, _K_r, _δx, _δy, _ψ;
        /// <summary>
        /// Both counts start at 1, so they read as 1 until the constructor assigns them.
        /// </summary>
        private int _FrameCount = 1, _DepthCount = 1;
        /// <summary>
        /// Jagged grid indexed [depth row][frame]; each inner array has FrameCount entries.
        /// </summary>
        private WetPoint[][] _WetPoints;
        /// <summary>
        /// The four color components are set per regime and copied into every WetPoint the
        /// constructor creates.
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
            // Any value below 1 raises ArithmeticException. In the constructor this assignment
            // runs before the try block, so a short period such as T * Time.fps < 1 fails without
            // the wrapped message.
            set {
                if (value < 1)
                    throw new ArithmeticException("WaveSurface FrameCount Value is less than or equal to 0.");
                _FrameCount = value;
            }
        }

        public int DepthCount {
            get {
                return _DepthCount;
            }
            set {
                if (DepthCount < 1)
                    throw new ArithmeticException("WaveSurface FrameCount Value is less than or equal to 0.");
                _DepthCount = value;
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

        public float δy {
            get {
                return _δy;
            }
            set {
                _δy = value;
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

        public WetPoint[][] WetPoints {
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

        /// <summary>
        /// δz is the vertical spacing between rows, ref_c_g is the reference group velocity, which
        /// is used only by the intermediate regime, and x is the horizontal position that every
        /// WetPoint shares.
        /// </summary>
        public DepthPoint(float H, float T, float θ, float h, float δx, float δz, float ref_c_g, float x) : base(H, T, θ) {
            _δx = δx;
            _δy = δz;
            _h = h;
            // The cast truncates toward zero. For example, if T = 8 and Time.fps were 30, this
            // gives 240 frames.
            FrameCount = (int)(T * Time.fps);
            // Rows are truncated, so the bottom may have no row. For example, h = 10 and δz = 3
            // gives 3 rows, at 0, -3 and -6. A dry point (h ≤ 0) gets no rows.
            DepthCount = Math.Max((int)(h / δz), 0);
            // Every row is allocated up front, so each [z][t] slot exists before the branches
            // below fill it.
            WetPoints = new WetPoint[DepthCount][];
            for (int i = 0; i < WetPoints.Length; i++) {
                WetPoints[i] = new WetPoint[FrameCount];
            }
            if (_h > 0) {
                try {
                    // This first estimate, made with 1 as the first argument, only serves to
                    // classify the regime. Each branch then sets L again.
                    L = Functions.WaveLengthExact(1, T, h);
                    // Both bounds are strict, so h/L of exactly 0.5 or exactly 0.05 falls into the
                    // intermediate branch. For example, h = 2 and L = 40 gives 0.05, which is
                    // intermediate.
                    if (h / L > 0.5) {
                        // Deep Wave
                        L = Functions.WaveLengthDeep(T);
                        // In deep water the properties depend on T alone. Shoaling and refraction
                        // are left at 1, and the color is half-transparent green.
                        f = Functions.AverageFrequency(T);
                        ω = Functions.AngularFrequency(T);
                        k = Functions.WaveNumber(L);
                        c = Functions.WaveCelerityDeep(T);
                        c_g = Functions.GroupVelosityDeep(T);
                        K_s = 1;
                        K_r = 1;
                        ColorR = 0;
                        ColorG = 0.5f;
                        ColorB = 0;
                        ColorA = 0.5f;
                        for (int z = 0; z < DepthCount; z++) {
                            for (int t = 0; t < FrameCount; t++) {
                                // The deep branch passes the constructor parameter H unchanged, so
                                // the wave height is not scaled here.
                                float[] v_xz = Functions.ParticleVelocites(ω, H, k, z * -δz, h, x, t * Time.δt);
                                float[] A_xz = Functions.VelocityAmplitudes(ω, H, k, z * -δz, h);
                                float Cp_z = Functions.PressureCoefficient(k, z * -δz, h);
                                float η = Functions.SinusoidalWaveShape(H, k, x, ω, t * Time.δt);
                                float δp = Functions.DynamicPressure(η, Cp_z);
                                WetPoints[z][t] = new WetPoint(t * Time.δt, x, 0, z * -δz, v_xz[0], v_xz[1], A_xz[0], A_xz[1], Cp_z, δp, ColorR, ColorG, ColorB, ColorA);
                            }
                        }
                    }
                    else if (h / L < 0.05) {
                        // Shallow Wave
                        L = Functions.WaveLengthShallow(T, h);
                        // Shallow celerity and group velocity depend on h alone. K_s and K_r stay
                        // at 1, and the color is half-transparent red.
                        f = Functions.AverageFrequency(T);
                        ω = Functions.AngularFrequency(T);
                        k = Functions.WaveNumber(L);
                        c = Functions.WaveCelerityShallow(h);
                        c_g = Functions.GroupVelosityShallow(h);
                        K_s = 1;
                        K_r = 1;
                        ColorR = 0.5f;
                        ColorG = 0;
                        ColorB = 0;
                        ColorA = 0.5f;
                        for (int z = 0; z < DepthCount; z++) {
                            for (int t = 0; t < FrameCount; t++) {
                                float[] v_xz = Functions.ParticleVelocites(ω, H, k, z * -δz, h, x, t * Time.δt);
                                float[] A_xz = Functions.VelocityAmplitudes(ω, H, k, z * -δz, h);
                                float Cp_z = Functions.PressureCoefficient(k, z * -δz, h);
                                float η = Functions.SinusoidalWaveShape(H, k, x, ω, t * Time.δt);
                                float δp = Functions.DynamicPressure(η, Cp_z);
                                WetPoints[z][t] = new WetPoint(t * Time.δt, x, 0, z * -δz, v_xz[0], v_xz[1], A_xz[0], A_xz[1], Cp_z, δp, ColorR, ColorG, ColorB, ColorA);
                            }
                        }
                    }
                    else {
                        // The first estimate of L is passed back in, so the exact wavelength is
                        // refined from that estimate rather than from 1.
                        L = Functions.WaveLengthExact(L, T, h);
                        f = Functions.AverageFrequency(T);
                        ω = Functions.AngularFrequency(T);
                        k = Functions.WaveNumber(L);
                        c = Functions.WaveCelerity(h, T, L);
                        c_g = Functions.GroupVelosity(h, T, L, k, c);
                        // Shoaling compares this point's group velocity with ref_c_g, which is why
                        // ref_c_g matters only in this branch.
                        K_s = Functions.ShoalingCoefficent(c_g, ref_c_g);
                        K_r = 1;
                        // K_r is 1, so only shoaling scales the stored height. For example, a
                        // stored height of 2 with K_s = 1.2 becomes 2.4.
                        this.H = this.H * K_s * K_r;
                        ColorR = 0.1f;
                        ColorG = 0.18f;
                        ColorB = 0.6f;
                        ColorA = 0.5f;
                        L = Functions.WaveLengthExact(L, T, h);
                        f = Functions.AverageFrequency(T);
                        ω = Functions.AngularFrequency(T);
                        k = Functions.WaveNumber(L);
                        c = Functions.WaveCelerity(h, T, L);
                        c_g = Functions.GroupVelosity(h, T, L, k, c);
                        for (int z = 0; z < DepthCount; z++) {
                            for (int t = 0; t < FrameCount; t++) {
                                // Unlike the other two branches, these calls use this.H, the
                                // height after shoaling, so velocities, amplitudes and the surface
                                // η all reflect the scaled height.
                                float[] v_xz = Functions.ParticleVelocites(ω, this.H, k, z * -δz, h, x, t * Time.δt);
                                float[] A_xz = Functions.VelocityAmplitudes(ω, this.H, k, z * -δz, h);
                                float Cp_z = Functions.PressureCoefficient(k, z * -δz, h);
                                float η = Functions.SinusoidalWaveShape(this.H, k, x, ω, t * Time.δt);
                                float δp = Functions.DynamicPressure(η, Cp_z);
                                WetPoints[z][t] = new WetPoint(t * Time.δt, x, 0, z * -δz, v_xz[0], v_xz[1], A_xz[0], A_xz[1], Cp_z, δp, ColorR, ColorG, ColorB, ColorA);
                            }
                        }
                    }
                }
                catch (Exception e) {
                    // Any failure in the wet branches is rethrown as a plain Exception carrying
                    // the inputs. In this expression, H and θ are the constructor parameters, so
                    // the height shown is the one before shoaling.
                    throw new Exception("SurfacePoint.SurfacePoint: " + e.Message + " L:" + L + " H:" + H + " T:" + T + " θ:" + θ + " h:" + h);
                }
            }
            else {
                try {
                    // The dry case zeroes the stored height, L, c and c_g. f, ω, k, K_s and K_r
                    // are not assigned here, and the color is fully transparent black.
                    this.H = 0;
                    L = 0;
                    c = 0;
                    c_g = 0;
                    ColorR = 0;
                    ColorG = 0f;
                    ColorB = 0f;
                    ColorA = 0;
                    for (int z = 0; z < DepthCount; z++) {
                        for (int t = 0; t < FrameCount; t++) {
                            // Each dry cell keeps only its time and x. Depth, velocities,
                            // amplitudes, pressure coefficient and dynamic pressure are all 0.
                            WetPoints[z][t] = new WetPoint(t * Time.δt, x, 0, 0, 0, 0, 0, 0, 0, 0, ColorR, ColorG, ColorB, ColorA);
                        }
                    }
                }
                catch (Exception e) {
                    // The dry branch has its own message tag, so an error message shows whether
                    // the failure came from the wet path or the dry path.
                    throw new Exception("SurfacePoint.SurfacePoint2: " + e.Message + " L:" + L + " H:" + H + " T:" + T + " θ:" + θ + " h:" + h);
                }
            }
        }
    }
}
