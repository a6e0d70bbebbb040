namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The configuration values the desktop's programs share (file locations of the booster pump
    /// list, the external flash program and its version, ...), by key.
    /// </summary>
    public interface ISharedConfigService
    {
        /// <summary>The value of <paramref name="key"/>; null when it is not configured.</summary>
        string GetValue(string key);
    }
}
