using System;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Enumerates the kinds of meter values that can be requested in reports.
	/// </summary>
	[Flags]
	public enum MeterValueType
	{
		/// <summary>
		/// Each member is a separate bit so that kinds can be combined. Values 32768 through 262144
		/// are unassigned. All sets every bit of a positive int.
		/// </summary>
		Unknown = 0,
		Raw = 1,
		Override = 2,
		Default = 4,
		Minimum = 8,
		Maximum = 16,
		Corrected = 32,
		Reconciled = 64,
		TypicalError = 128,
		ErrorBasis = 256,
		Model = 512,
		Screened = 1024,
		Tag = 2048,
		TagType = 4096,
		TimeStamp = 8192,
		Quality = 16384,
		DataCategory = 524288,
		StdDeviation = 1048576,
		All = 2147483647
	}
}
