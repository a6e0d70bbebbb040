namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// Arguments of <see cref="IUnitServiceSettings.SettingsChanged"/>.
    /// </summary>
    public class UnitSettingsEventArgs : EventArgs
    {
    }
}
