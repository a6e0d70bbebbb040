/*
 * Holds a fixed int version and uint checksum as compile-time constants.
 */
namespace PipesimCSLink {
  using System.Reactive;

  internal static class StreamGlobals {
    public const int version = 230419;
    public const uint checksum = 1793946166U;

  }
}
