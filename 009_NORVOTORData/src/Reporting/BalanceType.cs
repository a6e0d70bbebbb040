namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Overall is 0, and the comments below describe which nodes each kind of balance covers.
	/// </summary>
	public enum BalanceType
	{
		//Object type for the current node.
		Overall,

		//Object type for the all child element nodes.
		Element,

		//Object type for the all child component nodes on the current node.
		Component,

		//Object type for the all child component nodes on all child element nodes.
		Yield,

		Flows = Overall
	}
}
