namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Groups the item access, results and status services behind one reference.
    /// </summary>
    internal interface IPlatform
    {
        IPlatformItemAccess ItemAccess { get; }

        IPlatformResults Results { get; }

        /// <summary>
        /// Gets the Application Core's Status Service.
        /// </summary>
        Velroren.Production.Common.Diagnostics.IStatus Status { get; }
    }
}
