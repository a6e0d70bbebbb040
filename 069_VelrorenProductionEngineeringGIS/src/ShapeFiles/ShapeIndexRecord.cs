namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
  /// <summary>
  /// A single record from a shape index file.
  /// </summary>
  public class ShapeIndexRecord
  {
    int offsetAsWord;

    /// <summary>
    /// Initializes a new instance of the <see cref="ShapeIndexRecord"/> class.    
    /// </summary>
    public ShapeIndexRecord ()
    {
    }

    /// <summary>
    /// Gets or sets the offset value.
    /// </summary>
    /// <value>The offset value.</value>
    public int Offset
    {
      get { return this.offsetAsWord; }
      set { this.offsetAsWord = value; }
    }

    /// <summary>
    /// Gets the offset in bytes.
    /// </summary>
    /// <value>The offset in bytes.</value>
    public int OffsetInBytes
    {
      get { return this.offsetAsWord << 1; }
    }

    /// <summary>
    /// Gets or sets the length of the content.
    /// </summary>
    /// <value>The length of the content.</value>
    public int ContentLength { get; set; }

  }
}
