/*
 * Immutable three-float value: the constructor sets x, y and z once and the properties only read
 * them.
 */
namespace Coastal {
  public struct Vector3a {
    private readonly float _x;
    private readonly float _y;
    private readonly float _z;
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
    public Vector3a(float x, float y, float z) {
      this._x = x;
      this._y = y;
      this._z = z;
    }
  }
}
