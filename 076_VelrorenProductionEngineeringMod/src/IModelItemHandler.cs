/*
 * Declares the create and delete steps for items in a model: Create builds an IOdtDictionary from
 * a full name inside a network, CanDelete answers with an error code, and Delete removes a domain
 * object from a model.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IModelItemHandler
    {
        /// <summary>
        /// Create operational database dictionary
        /// </summary>
        IStrictOption<IOdtDictionary> Create(string fullName, Network network, IStatus status);
        
        /// <summary>
        /// Returns an error code rather than a bool, so a caller can tell why a delete is refused.
        /// </summary>
        CanDeleteErrorCode CanDelete(IDomainObject domainObject, IStatus status);
        
        IStrictOption<bool> Delete(IDomainObject domainObject, Model model, IStatus status);
    }
}
