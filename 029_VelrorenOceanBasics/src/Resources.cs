using System.Globalization;
using System.Resources;

namespace Velroren.Ocean.Basics
{
  /// <summary>The texts of this library, read from Resources.resx.</summary>
  internal static class Resources
  {
    private static readonly ResourceManager resourceManager = new ResourceManager("Velroren.Ocean.Basics.Resources", typeof(Resources).Assembly);

    internal static string CannotIterateOverEmptyCollection => GetString("CannotIterateOverEmptyCollection");

    internal static string ExtentLengthMustBeNonNegative => GetString("ExtentLengthMustBeNonNegative");

    internal static string ExtentStrideMustBeNonZero => GetString("ExtentStrideMustBeNonZero");

    internal static string ExtentsMustBeOnSameGrid => GetString("ExtentsMustBeOnSameGrid");

    internal static string IntegralValueGreaterThanZero => GetString("IntegralValueGreaterThanZero");

    internal static string InvalidIndex => GetString("InvalidIndex");

    internal static string empty => GetString("empty");

    private static string GetString(string name)
    {
      return resourceManager.GetString(name, CultureInfo.CurrentUICulture);
    }
  }
}
