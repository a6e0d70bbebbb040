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
        Image16px = 16,
        Image16x16 = 16,
        Normal16 = 16,
        Image32 = 32,
        Image32px = 32,
        Image32x32 = 32,
        Size32 = 32,
        Size32x32 = 32,
        // Named by callers of another version; no value of this model sets them.
        Size64x64 = 64,
    }
}
