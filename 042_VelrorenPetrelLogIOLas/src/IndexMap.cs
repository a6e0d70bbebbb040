namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Las file Frame map. 
	/// This will map all the frames in las file logio,
	/// and helps to a direct access to the frame.
	/// This can be maintained as list for all the 
	/// las file frames or at the block level.
	/// <example>
	/// Block(1) = 400 frames, IndexMap= 0 (position), 1 (Frame No),15.2 (Depth)
	/// Block(2) = 300 frames, IndexMap= 9587697 (stream position),
	///						   401 (Frame number relative to whole file),
	///						   15.2 (measured depth)
	/// </example>
	/// </summary>
	internal class IndexMap
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IndexMap"/> class.
		/// </summary>
		/// <param name="streamPosition">The position.</param>
		/// <param name="frameNumber">The frame no.</param>
		/// <param name="indexValue">The index value.</param>
		public IndexMap(long streamPosition, long frameNumber, object indexValue)
		{
			// For example, a second block of 300 frames that follows a 400-frame block starts at
			// frame 401. Its stream position lets a reader seek straight to that frame.
			StreamPosition = streamPosition;
			FrameNumber = frameNumber;
			IndexValue = indexValue;
		}

		/// <summary>Stream position of the frame relative to file</summary>
		public long StreamPosition { get; set; }

		/// <summary>Frame number of the Frame relative to file</summary>
		public long FrameNumber { get; set; }

		/// <summary>Index value</summary>
		public object IndexValue { get; set; }
	}
}
