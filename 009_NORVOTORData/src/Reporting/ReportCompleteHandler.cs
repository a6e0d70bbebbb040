namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Represents a method that is called whenever a report is completed. 
	/// <remarks>
	/// This method receives as a parameter a <see cref="ReportCompleteEventArgs"/>
	/// object, which contains a <see cref="ReportCompleteEventArgs.Results"/>
	/// property that should contain the results array.
	/// </remarks>
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="args"></param>
	public delegate void ReportCompleteHandler(object sender, ReportCompleteEventArgs args);
}
