/*
 * Copies a rate constraint item into a new version in a destination data source. MakeNewVersion
 * creates the new object and copies scalar fields from this item's root part.
 * ExecuteOnDomainObjectFields then applies the cloning rule of each association to the Operation
 * and BoundaryNode links, with the visitor executing or resolving the related objects in the
 * destination.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class RateConstraintItemSeabedImpl
    {
        /// <summary>
        /// For each association set on this item, reads the cloning rule for its name, Operation or
        /// Node1. The copy is then pointed at the visitor's result, given a callback through
        /// Resolve, or cleared. Any other rule, and any association that is null here, leaves the
        /// copy's link as it was.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            RateConstraintItemSeabedImpl impl = (RateConstraintItemSeabedImpl) implVersion;
            // Null only when implVersion is null, since the cast throws for an object of another
            // type; the method then returns null and changes nothing.
            if (impl == null)
            {
                return null;
            }
            if (this.Operation != null)
            {
                ChasingTechnique cloningRule = implVersion.GetCloningRule("Operation", cloningContext);
                if (cloningRule == ChasingTechnique.OriginalObject)
                {
                    OperationSeabedImpl operation = (OperationSeabedImpl) this.Operation;
                    impl.Operation = (IImplOperation) visitor.Execute(operation, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.ClonedObject)
                {
                    OperationSeabedImpl implObject = (OperationSeabedImpl) this.Operation;
                    // The copy's Operation is set when the visitor invokes the callback, so the
                    // timing is up to the visitor.
                    visitor.Resolve(implObject, destinationDataSource, obj => impl.Operation = (OperationSeabedImpl) obj);
                }
                if (cloningRule == ChasingTechnique.DeleteAssociation)
                {
                    impl.Operation = null;
                }
            }
            if (this.BoundaryNode != null)
            {
                // BoundaryNode uses the rule name Node1, matching the stored Node1Id and Node1Type
                // fields.
                ChasingTechnique technique2 = implVersion.GetCloningRule("Node1", cloningContext);
                if (technique2 == ChasingTechnique.OriginalObject)
                {
                    NamedItemSeabedImpl node1 = (NamedItemSeabedImpl) this.BoundaryNode;
                    impl.BoundaryNode = (IImplNamedItem) visitor.Execute(node1, destinationDataSource);
                }
                if (technique2 == ChasingTechnique.ClonedObject)
                {
                    NamedItemSeabedImpl implObject = (NamedItemSeabedImpl) this.BoundaryNode;
                    visitor.Resolve(implObject, destinationDataSource, obj => impl.BoundaryNode = (NamedItemSeabedImpl) obj);
                }
                if (technique2 == ChasingTechnique.DeleteAssociation)
                {
                    impl.BoundaryNode = null;
                }
            }
            return impl;
        }

        /// <summary>
        /// Creates the new object through the facade accessor in destinationDataSource and converts
        /// it to its impl; the visitor and the associations are not used here. Fields are copied
        /// only when this item has a root part.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            RateConstraintItemSeabedImpl impl = null;
            IDomainObject domainObject = ((RateConstraintItemAccessor) base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            impl = (RateConstraintItemSeabedImpl) base.Accessor.Host.Admin.ToImpl<IImplRateConstraintItem>(domainObject);
            if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
            {
                // The new item's root part is created if absent, while this item's root part is
                // read with DoNotCreate on each line. Besides VersionInfo, the list copies
                // ObCore830, which the attribute map lacks. It leaves out ObCore911 and the
                // Operation and Node1 id and type fields.
                IDictionaryObjectEx rootPart = impl.GetRootPart(EntityCreateOption.Create);
                rootPart.Set("VersionInfo", versionInfo);
                rootPart.Set("ObCore327", GetRootPart(EntityCreateOption.DoNotCreate).Get("ObCore327"));
                rootPart.Set("ObCore600", GetRootPart(EntityCreateOption.DoNotCreate).Get("ObCore600"));
                rootPart.Set("ObCore205", GetRootPart(EntityCreateOption.DoNotCreate).Get("ObCore205"));
                rootPart.Set("ObCore830", GetRootPart(EntityCreateOption.DoNotCreate).Get("ObCore830"));
                rootPart.Set("Oil_Flowrate", GetRootPart(EntityCreateOption.DoNotCreate).Get("Oil_Flowrate"));
                rootPart.Set("Water_Flowrate", GetRootPart(EntityCreateOption.DoNotCreate).Get("Water_Flowrate"));
                rootPart.Set("Gas_Flowrate", GetRootPart(EntityCreateOption.DoNotCreate).Get("Gas_Flowrate"));
                rootPart.Set("Liquid_Flowrate", GetRootPart(EntityCreateOption.DoNotCreate).Get("Liquid_Flowrate"));
                rootPart.Set("Mass_Flowrate", GetRootPart(EntityCreateOption.DoNotCreate).Get("Mass_Flowrate"));
                rootPart.Set("ObCore415", GetRootPart(EntityCreateOption.DoNotCreate).Get("ObCore415"));
                rootPart.Set("ObCore1567", GetRootPart(EntityCreateOption.DoNotCreate).Get("ObCore1567"));
                rootPart.Set("ObCore041", GetRootPart(EntityCreateOption.DoNotCreate).Get("ObCore041"));
                rootPart.Set("ConstraintName", GetRootPart(EntityCreateOption.DoNotCreate).Get("ConstraintName"));
            }
            return impl;
        }
    }
}
