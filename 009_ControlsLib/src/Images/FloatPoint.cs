/*
 * Mutable value type holding a point with double-precision X and Y.
 */
namespace ControlsLib.Images {
  public struct FloatPoint {
    public double X, Y;
  }
}
