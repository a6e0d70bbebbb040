using System;
using System.IO;

namespace NORVOTOR.Utilities.SharpZipLib.Zip
{
	/// <summary>
	/// Defines the desired update mode when working with <see cref="FileUpdateMode.Safe">disk based</see> archives.
	/// </summary>
	public enum FileUpdateMode
	{
		/// <summary>
		/// Perform all updates on temporary files ensuring that the original file is saved.
		/// </summary>
		Safe,
		/// <summary>
		/// Update the archive directly, which is faster but less safe.
		/// </summary>
		Direct,
	}

	#region Archive Storage

	/// <summary>
	/// Defines facilities for data storage when updating Zip archives.
	/// </summary>
	public interface IArchiveStorage
	{
		/// <summary>
		/// Get the <see cref="FileUpdateMode"/> to apply during updates.
		/// </summary>
		FileUpdateMode UpdateMode { get; }

		/// <summary>
		/// Get an empty <see cref="Stream"/> that can be used for temporary output.
		/// </summary>
		/// <returns></returns>
		Stream GetTemporaryOutput();

		/// <summary>
		/// Convert a temporary <see cref="Stream"/> to a final stream.
		/// </summary>
		/// <returns>Returns a <see cref="Stream"/> that can be used to read
		/// the final storage for the archive.</returns>
		Stream ConvertTemporaryToFinal();

		/// <summary>
		/// Make a temporary <see cref="Stream"/> that is a copy of an existing one.
		/// </summary>
		/// <param name="stream">The original <see cref="Stream"/> to copy.</param>
		/// <returns>Returns a <see cref="Stream"/> that is a temporary copy of the specified one.</returns>
		Stream MakeTemporaryCopy(Stream stream);

		/// <summary>
		/// Return a <see cref="Stream"/> suitable for performing direct updates on the original source.
		/// </summary>
		/// <param name="stream">The original source <see cref="Stream"/>.</param>
		/// <returns>Returns a <see cref="Stream"/> suitable for direct updating.</returns>
		/// <remarks>If the <paramref name="stream"/> passed is suitable for direct writing then return this directly.</remarks>
		Stream OpenForDirectUpdate(Stream stream);

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		void Dispose();
	}

	#endregion
}
