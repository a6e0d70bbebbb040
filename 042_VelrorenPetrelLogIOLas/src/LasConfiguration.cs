using System;
using System.Globalization;
using System.IO;

using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// An encapsulation object to hold all the properties for 
    /// the Log IO configuration
    /// </summary>
	public sealed class LasConfiguration : FileConfiguration< LasFilter > 
	{
		/// <summary>
        /// Default value for DeLimiter Property
		/// </summary>
		private string m_Delimiter = string.Empty;

		/// <summary>
		/// Backing value for ValidateEntireBulk, enabled by default
		/// </summary>
		private bool m_ValidateEntireBulk = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="LasConfiguration"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        /// <exception cref="System.IO.DirectoryNotFoundException"></exception>
        /// <exception cref="System.IO.FileNotFoundException"></exception>
		public LasConfiguration( string fileName ) : base( fileName )
		{
			// A null file name skips every check. Otherwise the checks run in order: directory,
			// then file, then extension.
			if (fileName != null)
			{
				if (!Directory.Exists(Path.GetDirectoryName(fileName)))
				{
					throw new DirectoryNotFoundException(SR.DirectoryNotFound + SR.Colon + SR.SPACE + fileName);
				}
				if (!File.Exists(fileName))
				{
					throw new FileNotFoundException(SR.FileNotFound + SR.Colon + SR.SPACE + fileName);
				}
				// The extension is compared ignoring case with the invariant culture, so ".LAS"
				// and ".las" are both accepted.
				if(!string.Compare(Path.GetExtension(fileName), SR.LasFileExtension, true, CultureInfo.InvariantCulture).Equals(0))
				{
					throw new InvalidOperationException( fileName + SR.Colon + SR.SPACE + SR.NotLasFile);
				}
			}
		}

        /// <summary>
		/// Gets or sets the default reference.
		/// Value provided here will be used in case when reference 
		/// is unavailable in the fild.
		/// Reused to provide index parameter name.
		/// </summary>
		/// <value>The default reference.</value>
		public string DefaultReferenceParameter { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether 
		/// to perform validation before opening
		/// Throws an exception if the file validation fails.
		/// </summary>
		/// <value><c>true</c> if [validate file]; otherwise, <c>false</c>.</value>
		public bool ValidateFile { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [validate entire bulk].
		/// </summary>
		/// <value><c>true</c> if [validate entire bulk]; otherwise, <c>false</c>.</value>
		public bool ValidateEntireBulk
		{
			// Defaults to true unless it is turned off.
			get { return m_ValidateEntireBulk; }
			set { m_ValidateEntireBulk = value; }
		}

        /// <summary>
        /// Gets or sets a value indicating whether to skip validation result.
        /// If this flag is set to true then NO validation error will be thrown.
        /// </summary>
        /// <value>
        ///   <c>true</c> if skipping validation result; otherwise, <c>false</c>.
        /// </value>
		public bool SkipValidationResult { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable type conversion 
        /// If set to true, then olio tries to cast the data value to 
        /// the data type captilalized in a mnemonic.
        /// This is useful in the instances where a las file is created by 
        /// a tool that does now specify any data type and the value will
        /// be used in Petral application.
        /// If set to false then, if any channel is read for the data type 
        /// other that the capilaized value in mnemonic then an exception 
        ///1s thrown.
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable type conversion]; otherwise, <c>false</c>.
        /// </value>
		public bool EnableTypeConversion { get; set; }

		/// <summary>
        /// Gets or sets default buffersize in bytes.
		/// </summary>
		/// <value>The size of the buffer.</value>
		public override int BufferSize
		{
			get { return base.BufferSize; }
			set
			{
				// The buffer size is fixed once the file is loaded. The loaded check runs before
				// the range check, so any set after loading throws InvalidOperationException.
				if (IsLoaded)
				{
					throw new InvalidOperationException(SR.SetBufferSizeError);
				}
				// Zero and negative sizes are rejected. Any positive size is accepted.
				if (value <= 0)
                {
					throw new InvalidDataException(SR.BufferSizeLimit);
				}
				base.BufferSize = value;
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether to warp.
        /// </summary>
        /// <value><c>true</c> if wrap; otherwise, <c>false</c>.</value>
		internal bool Wrap { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
		internal bool IsLoaded { get; set; }

		/// <summary>
		/// Value is set to "space" by default
		/// This can be changed only before 
		/// calling Open on LasFiles
		/// This is generally used by the olio 
		/// while writing the data and to check 
		/// the erroneous delimiter error
		/// this can also be set in Tab||Space||Comma
		/// </summary>
		internal string Delimiter
		{
			get
			{
				// An unset delimiter resolves to the space delimiter the first time it is read,
				// and that value is then stored.
				if (String.IsNullOrEmpty(m_Delimiter))
				{
					m_Delimiter = SR.SpaceDelimiter;
				}
				return m_Delimiter;
			}
			set
			{
				// Null, empty or unsupported values are ignored silently. The previous delimiter
				// stays, with space as the fallback.
				if (!String.IsNullOrEmpty(value))
				{
					if (value.Equals(SR.SpaceDelimiter) || value.Equals(SR.TabDelimiter) ||
						value.Equals(SR.CommaDelimiter))
					{
						m_Delimiter = value;
					}
				}
			}
		}
	}
}
