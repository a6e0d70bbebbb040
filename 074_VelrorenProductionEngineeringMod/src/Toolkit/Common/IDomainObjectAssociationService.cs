namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// The service that keeps the associations between implementation objects of type <typeparamref name="T"/>;
    /// implementation accessors are built with it.
    /// </summary>
    public interface IDomainObjectAssociationService<T>
    {
    }
}
