/*
 * Fills in the object-reference fields of a cloned fluid link during a visitor-driven cloning
 * pass, using this instance as the source and implVersion as the target. For each source field
 * that is set, it asks the clone for a cloning rule keyed by the field's name and the cloning
 * context. Under Clone it runs the visitor on the referenced object and assigns the result, under
 * Resolve it hands the visitor a callback that assigns later, and under Stop it clears the clone's
 * field. Collection fields are only visited under Clone, in ascending Id order, and their results
 * are not assigned to the clone here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using System.Linq;

    /// <summary>
    /// Class FluidLinkSeabedImpl
    /// </summary>
    [ExcludeFromCodeCoverage]
#pragma warning disable S2094
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink
#pragma warning restore S2094
    {
        #region IImplFluidLink

        #endregion

        /// <summary>
        /// Executes the specified action on the belonged object fields.
        /// A link in the graph to this object is created upon the resolution of the returned value by the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="implVersion">The clone impl version.</param>
        /// <param name="cloningContext">The cloning context.</param>
        /// <param name="destinationDataSource">The destination data source.</param>
        /// <returns></returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, Infrastructure.Data.INuDataSource destinationDataSource)
        {
            // A direct cast, so an implVersion of another runtime type throws InvalidCastException
            // instead of reaching the null check; only a null argument gets past the cast as null.
            FluidLinkSeabedImpl implVersionFluidLink = (FluidLinkSeabedImpl)implVersion;
            if (implVersionFluidLink == null)
            {
                // With no target version there is nothing to fill, and the caller receives null.
                return null;
            }

            // Shared by every block below and reassigned in each one before it is read, so no rule
            // carries over from one field to the next.
            ChasingTechnique chasingTechnique;
            // When the source field is null no rule is queried, and the clone's field keeps
            // whatever value it already holds; it is not cleared.
            if (this.CompModel != null)
            {
                // The rule is asked of the clone, not of this instance, and keyed by the property
                // name produced by nameof, so renaming the property changes the key the rule
                // lookup sees.
                chasingTechnique = implVersion.GetCloningRule(nameof(this.CompModel), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    // Direct cast: a CompModel whose implementation is not
                    // CompletionModelSeabedImpl throws InvalidCastException here.
                    var triggeringMember = (CompletionModelSeabedImpl)this.CompModel;
                    // Clone: the visitor's result for the destination data source is assigned at
                    // once, so the clone points at the visited copy rather than the source's
                    // object.
                    implVersionFluidLink.CompModel = (IImplCompletionModel)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (CompletionModelSeabedImpl)this.CompModel;
                    // Resolve: nothing is assigned now; the clone's field keeps its current value
                    // until the visitor invokes the callback, which casts the resolved object to
                    // CompletionModelSeabedImpl.
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.CompModel = (CompletionModelSeabedImpl)obj);
                }

                // The three checks are separate ifs on a single value, so at most one branch runs,
                // and a rule that matches none of them leaves the clone's field unchanged.
                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    // Stop: the clone drops the reference even though the source still has one.
                    implVersionFluidLink.CompModel = null;
                }
            }

            // Same Clone, Resolve and Stop handling as CompModel, applied to the gravel pack
            // reference.
            if (this.Gravel != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.Gravel), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    var triggeringMember = (GravelPackSeabedImpl)this.Gravel;
                    implVersionFluidLink.Gravel = (IImplGravelPack)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (GravelPackSeabedImpl)this.Gravel;
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.Gravel = (GravelPackSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    implVersionFluidLink.Gravel = null;
                }
            }

            // Each of the three fluid references (black oil, compositional, MFL) gets its own rule
            // lookup, so the clone may end up with any mix of cloned, resolved, cleared or
            // untouched fluids.
            if (this.AssociatedBlackOilFluid != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.AssociatedBlackOilFluid), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    var triggeringMember = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
                    implVersionFluidLink.AssociatedBlackOilFluid = (IImplBlackOilFluid)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.AssociatedBlackOilFluid = (BlackOilFluidSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    implVersionFluidLink.AssociatedBlackOilFluid = null;
                }
            }

            // Compositional fluid reference, handled with the same three rules.
            if (this.AssociatedCompositionalFluid != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.AssociatedCompositionalFluid), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    var triggeringMember = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
                    implVersionFluidLink.AssociatedCompositionalFluid = (IImplCompositionalFluid)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.AssociatedCompositionalFluid = (CompositionalFluidSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    implVersionFluidLink.AssociatedCompositionalFluid = null;
                }
            }

            // MFL fluid reference, handled with the same three rules.
            if (this.AssociatedMFLFluid != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.AssociatedMFLFluid), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    var triggeringMember = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
                    implVersionFluidLink.AssociatedMFLFluid = (IImplMFLFluid)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.AssociatedMFLFluid = (MFLFluidSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    implVersionFluidLink.AssociatedMFLFluid = null;
                }
            }

            // Collection field: only Clone has an effect, so Resolve or Stop leave the clone's
            // InflowModels exactly as they were.
            if (this.InflowModels != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.InflowModels), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    // Sorting by Id fixes the visiting order whatever the collection's own order;
                    // for Ids 7, 3, 5 the visitor sees 3, 5, then 7. OrderBy is stable, so items
                    // with equal Ids keep their relative order.
                    foreach (var item in this.InflowModels.OrderBy(x => x.Id))
                    {
                        var triggeringMember = (CompletionModelSeabedImpl)item;
                        // The returned object is discarded; the clone's collection is not modified
                        // by this method.
                        var unused = visitor.Execute(triggeringMember, destinationDataSource);
                    }
                }
            }

            // Test points are visited under the same Clone-only, Id-ordered rule as the inflow
            // models.
            if (this.TestData != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.TestData), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    // Id order again makes the sequence of visitor calls repeatable.
                    foreach (var item in this.TestData.OrderBy(x => x.Id))
                    {
                        var triggeringMember = (CompletionTestPointSeabedImpl)item;
                        var unused = visitor.Execute(triggeringMember, destinationDataSource);
                    }
                }
            }

            // Coning points follow the same Clone-only collection handling.
            if (this.ConingData != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.ConingData), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    foreach (var item in this.ConingData.OrderBy(x => x.Id))
                    {
                        var triggeringMember = (CompletionConingPointSeabedImpl)item;
                        // Result discarded, as with the other collections.
                        var unused = visitor.Execute(triggeringMember, destinationDataSource);
                    }
                }
            }

            // Fluids collection: visited under Clone only, in ascending Id order.
            if (this.Fluids != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.Fluids), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    foreach (var item in this.Fluids.OrderBy(x => x.Id))
                    {
                        // Items are cast to the FluidSeabedImpl base type, so any of its subtypes
                        // is accepted here.
                        var triggeringMember = (FluidSeabedImpl)item;
                        var unused = visitor.Execute(triggeringMember, destinationDataSource);
                    }
                }
            }

            // Well string reference, handled with the same Clone, Resolve and Stop rules as the
            // single references above.
            if (this.WellString != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.WellString), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    var triggeringMember = (WellStringSeabedImpl)this.WellString;
                    implVersionFluidLink.WellString = (IImplWellString)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (WellStringSeabedImpl)this.WellString;
                    // The callback captures implVersionFluidLink, so it writes to this clone
                    // whenever the visitor calls it, even after this method has returned.
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.WellString = (WellStringSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    implVersionFluidLink.WellString = null;
                }
            }

            // Equipment location reference, same three-rule handling.
            if (this.Location != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.Location), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    var triggeringMember = (EquipmentLocationSeabedImpl)this.Location;
                    implVersionFluidLink.Location = (IImplEquipmentLocation)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (EquipmentLocationSeabedImpl)this.Location;
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.Location = (EquipmentLocationSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    implVersionFluidLink.Location = null;
                }
            }

            // Network reference, same three-rule handling.
            if (this.Network != null)
            {
                chasingTechnique = implVersion.GetCloningRule(nameof(this.Network), cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    var triggeringMember = (NetworkSeabedImpl)this.Network;
                    implVersionFluidLink.Network = (IImplNetwork)visitor.Execute(triggeringMember, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    var triggeringMember = (NetworkSeabedImpl)this.Network;
                    visitor.Resolve(triggeringMember, destinationDataSource, (obj) => implVersionFluidLink.Network = (NetworkSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Stop)
                {
                    implVersionFluidLink.Network = null;
                }
            }

            // Returns the same object that came in as implVersion, now updated; fields under
            // Resolve may still be assigned later by the visitor's callbacks.
            return implVersionFluidLink;
        }
    }
}
