namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// The Radix environment of the running platform. Its platform helper hands back the seed id it
  /// is given: the seeded values stay hidden and nothing here decodes them.
  /// </summary>
  public sealed class RadixEnvironment
  {
    public static RadixEnvironment Instance { get; } = new RadixEnvironment();

    public RadixPlatformHelper PlatformHelper { get; } = new RadixPlatformHelper();
  }

  /// <summary>The platform side of <see cref="RadixEnvironment"/>.</summary>
  public sealed class RadixPlatformHelper
  {
    /// <summary>The value seeded under <paramref name="seedId"/>: the id itself.</summary>
    public string GetSeedValue(string seedId)
    {
      return seedId;
    }
  }
}
