namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// A decoded image: Width x Height pixels of 4 bytes each.
    /// </summary>
    public interface IImageWrapper
    {
        byte[] Image { get; }

        int Width { get; }

        int Height { get; }
    }
}
