namespace Velroren.Production.Engineering.Shell.Services
{
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Written for the build: the two handlers of the model subscriptions that WorkspaceReady makes
    /// and that the rest of the class lacks. As the fluid report handler does, each queues what the
    /// change touches for validation within the change's transaction: a changed fluid link the
    /// model (its fluids), a changed source the source itself.
    /// </summary>
    internal partial class AppContextService
    {
        private void FluidLinkFacadeAccessorChanged(object sender, DomainObjectChangeEventArgs e)
        {
            ServiceDirectory.GetService<IValidationService>()?.QueueWithTransaction(WorkspaceDataRoot.Current?.Model, e.Transaction);
        }

        private void SourceFacadeAccessorChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.AffectedObject is IValidation source)
            {
                ServiceDirectory.GetService<IValidationService>()?.QueueWithTransaction(source, e.Transaction);
            }
        }
    }
}
