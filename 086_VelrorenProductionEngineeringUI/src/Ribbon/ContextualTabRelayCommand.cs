namespace Velroren.Production.Engineering.UI.Ribbon
{
	/// <summary>
	/// This helper command creates a RelayCommand for contextual tab while eliminating the timeconsuming recalculation of ribbon's state.
	/// </summary>
	public class ContextualTabRelayCommand : Common.Utility.CommandGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ContextualTabRelayCommand"/> class.
		/// </summary>
		public ContextualTabRelayCommand(IRibbonService ribbonService, System.Action<object> execute)
		{
			_ribbonService = ribbonService;
			// The caller's action is added before the ribbon update and always reports that it can
			// execute.
			Commands.Add(new Common.RelayCommand(execute, item=>true));
			Commands.Add(new Common.RelayCommand(a => _ribbonService.Update(true)));
        }

		private readonly IRibbonService _ribbonService;
	}
}
