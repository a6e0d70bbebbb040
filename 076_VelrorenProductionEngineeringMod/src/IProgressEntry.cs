using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// One tracked progress item. Disposing it ends the entry.
	/// </summary>
	public interface IProgressEntry : IDisposable
	{
		DateTime StartTime { get; set; }
		string Description { get; set; }

		string Message { get; set; } 
		double Minimum { get; set; } 
		double Maximum { get; set; }

		/// <summary>
		/// Gets/sets the value of the progress bar. It is clamped to the
		/// range between Minimum and Maximum.
		/// </summary>
		double Value { get; set; }
		/// <summary>
		/// Derived from Value within Minimum and Maximum, so it has no setter.
		/// </summary>
		double Percent { get; }
		/// <summary>
		/// Action run when the user cancels this entry.
		/// </summary>
		Action CancelAction { get; set; }

		bool IsIndeterminate { get; set; }
		bool IsFinished { get; }
	}

}
