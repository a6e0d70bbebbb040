namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;

    /// <summary>
    /// Carries no data; subscribers only learn that the set of services changed.
    /// </summary>
    internal sealed class ServiceEventArgs : EventArgs
    {
    }
}
