namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Represents a method that is called during a report run to let the application know how far along the report has come. 
	/// This method receives as a parameter a <see cref="ReportProgressChangedEventArgs"/>
	/// object, which contains a <see cref="ReportProgressChangedEventArgs.ProgressPercentage"/>
	/// property.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="args"></param>
	public delegate void ReportProgressChangedHandler(object sender, ReportProgressChangedEventArgs args);
}
