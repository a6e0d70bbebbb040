namespace NORVOTOR.Data
{
	/// <summary>
	/// Represents a method that is called whenever a query is completed. 
	/// This method receives as a parameter a <see cref="QueryCompleteEventArgs"/>
	/// object, which contains a <see cref="QueryCompleteEventArgs.Results"/>
	/// property that should contain the results array.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="args"></param>
	public delegate void QueryCompleteHandler(object sender, QueryCompleteEventArgs args);
}
