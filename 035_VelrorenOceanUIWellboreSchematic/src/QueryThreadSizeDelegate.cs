namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Thread size query delegate used to query third party application for Thread types
    /// </summary>
    /// <param name="dockingItem">The item in dock operation.</param>
    /// <param name="dockedToItem">The item already docked on canvas.</param>
    /// <returns>New thread size</returns>
	public delegate double QueryThreadSizeDelegate(BaseTubularItem dockingItem, BaseTubularItem dockedToItem);
}
