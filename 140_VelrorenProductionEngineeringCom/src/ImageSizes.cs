namespace Velroren.Production.Engineering.Common
{
    /// <summary>Image sizes in pixels (the value is the size).</summary>
    public enum ImageSizes
    {
        Small = 16,
        Size16 = 16,
        Image16 = 16,
        Size16x16 = 16,
        Medium = 24,
        Large = 32,
        Medium16X16 = Size16,
        // The names the desktop (063) gives these sizes.
        Size32 = 32,
        Dpx16 = 16,
    }
}
