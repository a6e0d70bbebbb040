using NORVOTOR.Utilities.SharpZipLib.Checksums;

namespace NORVOTOR.Utilities.SharpZipLib.Zip.Compression
{
	/// <summary>
	/// This enum is used to set the <see cref="DeflaterHuffman.DeflateStrategy">compression strategy</see>.
	/// Using the appropriate strategy may dramatically reduce file size
	/// </summary>
	public enum DeflateStrategy
	{
		/// <summary>
		/// The default strategy setting.
		/// </summary>
		Default = 0,

		/// <summary>
		/// The deflate strategy for filtered files.
		/// </summary>
		/// <remarks>
		/// In fact it is used for data produced by a filter (or predictor). Filtered data consists mostly of small values with a
		/// somewhat random distribution. In this case, the takes the main compression
		/// to be gained by using the Huffman encoding only with no string matching
		/// </remarks>
		Filtered = 1,

		/// <summary>
		/// The data is huffmann encoded
		/// </summary>
		HuffmanOnly = 2,
	}
}
