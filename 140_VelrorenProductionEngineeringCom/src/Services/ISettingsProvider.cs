namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// A setting that writes itself as text and reads itself back, as the settings service stores it.
    /// </summary>
    public interface ISettingsProvider
    {
        void FromString(string text);

        string ToString();
    }
}
