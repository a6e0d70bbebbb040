namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class ExportWellInfo
	{
		public string WellName { get; set; }

		/// <summary>
		/// The well export file is assumed to have the .pips extension.
		/// </summary>
		public string FileName
		{
			get
			{
				// Unchanged and Deleted wells give an empty name; any other status gives, for
				// example, "W1" -> "W1.pips".
				return Status != ChangeStatus.Untouched && Status != ChangeStatus.Deleted 
						   ? WellName + ".pips" : string.Empty;
			}
		}

		public ChangeStatus Status { get; set; }
	}
}
