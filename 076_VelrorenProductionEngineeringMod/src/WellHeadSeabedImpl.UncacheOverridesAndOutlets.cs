/*
 * Keeps a seabed well head's cached references in step with their sources, and copies its
 * references onto another version during a visitor pass. Change handlers for the transfer options,
 * outlet equipment and stream outlet test the sender's Changed state flag and then clear the
 * matching cache through an Uncache method. The Tpa corrosion model cache has an Uncache method
 * but no handler here. ExecuteOnDomainObjectFields walks each single reference and the two
 * collections in a fixed order. For each one it asks the destination version for the cloning rule
 * by property name, then clones, chases or clears that reference on the destination.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplWellHead>
	{
		/// <summary>
		/// Clears tpaCorrosionModelCache unconditionally; the body does the same thing whether
		/// notify is true or false.
		/// </summary>
		internal void UncacheOverrideTpaCorrosionModel(bool notify)
		{
			tpaCorrosionModelCache.Uncache();
		}

		/// <summary>
		/// Event handler for the transfer options object. The sender is cast to
		/// IDictionaryObjectEx, so wiring it to a sender of another type throws
		/// InvalidCastException. The State test is a bitwise mask, so the cache is cleared whenever
		/// the Changed flag is set, even with other flags beside it; a state without Changed leaves
		/// the cache intact.
		/// </summary>
		private void OnOverrideTransferOptionsChanged(object sender, EventArgs e)
		{
			var item = (IDictionaryObjectEx)sender;
			if ((item.State & DictionaryObjectState.Changed) == DictionaryObjectState.Changed)
			{
				UncacheOverrideTransferOptions(true);
			}
		}

		/// <summary>
		/// Handles no part names: for every name and part it returns false and stores nothing, so
		/// any assignment of a part by name is refused at this level.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		/// <summary>
		/// Clears heatTransferOptionsCache, the cache behind the override transfer options;
		/// OnOverrideTransferOptionsChanged calls it with notify set to true.
		/// </summary>
		internal void UncacheOverrideTransferOptions(bool notify)
		{
			heatTransferOptionsCache.Uncache();
		}

		/// <summary>
		/// Clears wellOutletEquipmentCache; OnWellOutletEquipmentChanged calls it once the sender
		/// reports the Changed flag.
		/// </summary>
		internal void UncacheWellOutletEquipment(bool notify)
		{
			wellOutletEquipmentCache.Uncache();
		}

		/// <summary>
		/// Same pattern as the transfer options handler: a sender whose State includes Changed, for
		/// example Changed combined with any other flag, clears the outlet equipment cache, and any
		/// other state is ignored.
		/// </summary>
		private void OnWellOutletEquipmentChanged(object sender, EventArgs e)
		{
			var item = (IDictionaryObjectEx)sender;
			if ((item.State & DictionaryObjectState.Changed) == DictionaryObjectState.Changed)
			{
				UncacheWellOutletEquipment(true);
			}
		}

		/// <summary>
		/// Clears wellStreamOutletCache, the cache behind the WellStreamOutlet reference.
		/// </summary>
		internal void UncacheWellStreamOutlet(bool notify)
		{
			wellStreamOutletCache.Uncache();
		}

		/// <summary>
		/// Clears the stream outlet cache only when the sender's State has the Changed bit; the
		/// sender must be an IDictionaryObjectEx or the cast throws.
		/// </summary>
		private void OnWellStreamOutletChanged(object sender, EventArgs e)
		{
			var item = (IDictionaryObjectEx)sender;
			if ((item.State & DictionaryObjectState.Changed) == DictionaryObjectState.Changed)
			{
				UncacheWellStreamOutlet(true);
			}
		}

		/// <summary>
		/// Copies this well head's references onto implVersion, the destination version, through
		/// visitor. Each reference is read from this instance, but its rule comes from
		/// implVersion.GetCloningRule, keyed by the property name as a string, so renaming a
		/// property means renaming its string here too. A reference that is null on this instance
		/// is skipped and the destination keeps whatever value it already has.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// A direct cast: a null implVersion yields null and the method returns null before any
			// work, while a non-null object of another type throws InvalidCastException instead of
			// reaching the check.
			WellHeadSeabedImpl implVersionWellHead = (WellHeadSeabedImpl)implVersion;
			if (implVersionWellHead == null)
			{
				return null;
			}
			// Reused for every property and reassigned before each set of comparisons, so no rule
			// carries over from one property to the next.
			ChasingTechnique cloningRule;
			if (this.OverrideCorrelation != null)
			{
				cloningRule = implVersion.GetCloningRule("OverrideCorrelation", cloningContext);
				// Clone: the visitor executes on the source correlation and the returned object
				// becomes the destination's OverrideCorrelation. The three rule checks are
				// independent ifs; a rule other than Clone, Chase or Leave leaves the destination
				// untouched.
				if (cloningRule == ChasingTechnique.Clone)
				{
					FlowCorrelationSeabedImpl overrideCorrelation = (FlowCorrelationSeabedImpl)this.OverrideCorrelation;
					implVersionWellHead.OverrideCorrelation = (IImplFlowCorrelation)visitor.Execute(overrideCorrelation, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					FlowCorrelationSeabedImpl chasedOverrideCorrelation = (FlowCorrelationSeabedImpl)this.OverrideCorrelation;
					// Chase: nothing is assigned here. The delegate sets the destination when
					// visitor.Resolve calls back with the object it found for the source in
					// destinationDataSource. That object is cast to FlowCorrelationSeabedImpl, so
					// a resolved object of another type throws inside the callback.
					visitor.Resolve(chasedOverrideCorrelation, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.OverrideCorrelation = (FlowCorrelationSeabedImpl)obj;
					});
				}
				// Leave: the destination reference is set to null rather than kept, even though
				// the source had a value.
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.OverrideCorrelation = null;
				}
			}
			// The other single references follow the same Clone, Chase, Leave pattern in this
			// order: transfer options, Tpa corrosion model, DeWaard corrosion model, stream
			// outlet, outlet equipment, Model and the three associated fluids. After the
			// collections come WellString, Location and Network.
			if (this.OverrideTransferOptions != null)
			{
				cloningRule = implVersion.GetCloningRule("OverrideTransferOptions", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					// The source is cast to the concrete seabed type before the visit, so a
					// property holding another implementation of the interface throws here instead
					// of being visited.
					HeatTransferOptionsSeabedImpl overrideTransferOptions = (HeatTransferOptionsSeabedImpl)this.OverrideTransferOptions;
					implVersionWellHead.OverrideTransferOptions = (IImplHeatTransferOptions)visitor.Execute(overrideTransferOptions, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					HeatTransferOptionsSeabedImpl chasedOverrideTransferOptions = (HeatTransferOptionsSeabedImpl)this.OverrideTransferOptions;
					visitor.Resolve(chasedOverrideTransferOptions, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.OverrideTransferOptions = (HeatTransferOptionsSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.OverrideTransferOptions = null;
				}
			}
			if (this.OverrideTpaCorrosionModel != null)
			{
				cloningRule = implVersion.GetCloningRule("OverrideTpaCorrosionModel", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					TpaCorrosionModelSeabedImpl overrideTpaCorrosionModel = (TpaCorrosionModelSeabedImpl)this.OverrideTpaCorrosionModel;
					implVersionWellHead.OverrideTpaCorrosionModel = (IImplTpaCorrosionModel)visitor.Execute(overrideTpaCorrosionModel, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					TpaCorrosionModelSeabedImpl chasedOverrideTpaCorrosionModel = (TpaCorrosionModelSeabedImpl)this.OverrideTpaCorrosionModel;
					visitor.Resolve(chasedOverrideTpaCorrosionModel, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.OverrideTpaCorrosionModel = (TpaCorrosionModelSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.OverrideTpaCorrosionModel = null;
				}
			}
			if (this.OverrideDeWaardCorrosionModel != null)
			{
				cloningRule = implVersion.GetCloningRule("OverrideDeWaardCorrosionModel", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					DeWaardCorrosionModelSeabedImpl overrideDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl)this.OverrideDeWaardCorrosionModel;
					implVersionWellHead.OverrideDeWaardCorrosionModel = (IImplDeWaardCorrosionModel)visitor.Execute(overrideDeWaardCorrosionModel, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					DeWaardCorrosionModelSeabedImpl chasedOverrideDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl)this.OverrideDeWaardCorrosionModel;
					visitor.Resolve(chasedOverrideDeWaardCorrosionModel, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.OverrideDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.OverrideDeWaardCorrosionModel = null;
				}
			}
			// The stream outlet is handled as a SourceSeabedImpl; under Chase it is assigned
			// through the callback, like the overrides above.
			if (this.WellStreamOutlet != null)
			{
				cloningRule = implVersion.GetCloningRule("WellStreamOutlet", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					SourceSeabedImpl wellStreamOutlet = (SourceSeabedImpl)this.WellStreamOutlet;
					implVersionWellHead.WellStreamOutlet = (IImplSource)visitor.Execute(wellStreamOutlet, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					SourceSeabedImpl chasedWellStreamOutlet = (SourceSeabedImpl)this.WellStreamOutlet;
					visitor.Resolve(chasedWellStreamOutlet, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.WellStreamOutlet = (SourceSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.WellStreamOutlet = null;
				}
			}
			if (this.WellOutletEquipment != null)
			{
				cloningRule = implVersion.GetCloningRule("WellOutletEquipment", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					EquipmentSeabedImpl wellOutletEquipment = (EquipmentSeabedImpl)this.WellOutletEquipment;
					implVersionWellHead.WellOutletEquipment = (IImplEquipment)visitor.Execute(wellOutletEquipment, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					EquipmentSeabedImpl chasedWellOutletEquipment = (EquipmentSeabedImpl)this.WellOutletEquipment;
					visitor.Resolve(chasedWellOutletEquipment, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.WellOutletEquipment = (EquipmentSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.WellOutletEquipment = null;
				}
			}
			// Model is visited like any other reference, so its rule decides whether the
			// destination gets a visited object, a resolved object or null.
			if (this.Model != null)
			{
				cloningRule = implVersion.GetCloningRule("Model", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					ModelSeabedImpl model = (ModelSeabedImpl)this.Model;
					implVersionWellHead.Model = (IImplModel)visitor.Execute(model, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					ModelSeabedImpl chasedModel = (ModelSeabedImpl)this.Model;
					visitor.Resolve(chasedModel, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.Model = (ModelSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.Model = null;
				}
			}
			if (this.AssociatedBlackOilFluid != null)
			{
				cloningRule = implVersion.GetCloningRule("AssociatedBlackOilFluid", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					BlackOilFluidSeabedImpl associatedBlackOilFluid = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
					implVersionWellHead.AssociatedBlackOilFluid = (IImplBlackOilFluid)visitor.Execute(associatedBlackOilFluid, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					BlackOilFluidSeabedImpl chasedAssociatedBlackOilFluid = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
					visitor.Resolve(chasedAssociatedBlackOilFluid, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.AssociatedBlackOilFluid = (BlackOilFluidSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.AssociatedBlackOilFluid = null;
				}
			}
			if (this.AssociatedCompositionalFluid != null)
			{
				cloningRule = implVersion.GetCloningRule("AssociatedCompositionalFluid", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					CompositionalFluidSeabedImpl associatedCompositionalFluid = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
					implVersionWellHead.AssociatedCompositionalFluid = (IImplCompositionalFluid)visitor.Execute(associatedCompositionalFluid, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					CompositionalFluidSeabedImpl chasedAssociatedCompositionalFluid = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
					visitor.Resolve(chasedAssociatedCompositionalFluid, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.AssociatedCompositionalFluid = (CompositionalFluidSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.AssociatedCompositionalFluid = null;
				}
			}
			if (this.AssociatedMFLFluid != null)
			{
				cloningRule = implVersion.GetCloningRule("AssociatedMFLFluid", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					MFLFluidSeabedImpl associatedMFLFluid = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
					implVersionWellHead.AssociatedMFLFluid = (IImplMFLFluid)visitor.Execute(associatedMFLFluid, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					MFLFluidSeabedImpl chasedAssociatedMFLFluid = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
					visitor.Resolve(chasedAssociatedMFLFluid, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.AssociatedMFLFluid = (MFLFluidSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.AssociatedMFLFluid = null;
				}
			}
			// Collections have only a Clone branch: under Chase or Leave nothing happens to the
			// destination for Boreholes. Under Clone each borehole is visited in ascending Id
			// order, so runs over the same data visit in the same sequence; for Ids 7, 2, 5 the
			// visits go 2, 5, 7. This method does not add the visited results to
			// implVersionWellHead's collection.
			if (this.Boreholes != null)
			{
				cloningRule = implVersion.GetCloningRule("Boreholes", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					IDomainObjectCollection<IImplBorehole> boreholes = this.Boreholes;
					using (var boreholecollectionEnumerator = boreholes.OrderBy((IImplBorehole x) => x.Id).GetEnumerator())
						while (boreholecollectionEnumerator.MoveNext())
						{
							// Each member must be a BoreholeSeabedImpl or the cast throws partway
							// through, after earlier members have already been visited.
							var borehole = (BoreholeSeabedImpl)boreholecollectionEnumerator.Current;
							var clonedBorehole = visitor.Execute(borehole, destinationDataSource);
						}
				}
			}
			// Fluids mirror Boreholes: Clone only, visited by ascending Id, each cast to
			// FluidSeabedImpl; an empty collection produces no visits.
			if (this.Fluids != null)
			{
				cloningRule = implVersion.GetCloningRule("Fluids", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					IDomainObjectCollection<IImplFluid> fluids = this.Fluids;
					using (var fluidcollectionEnumerator = fluids.OrderBy((IImplFluid x) => x.Id).GetEnumerator())
						while (fluidcollectionEnumerator.MoveNext())
						{
							var fluid = (FluidSeabedImpl)fluidcollectionEnumerator.Current;
							var clonedFluid = visitor.Execute(fluid, destinationDataSource);
						}
				}
			}
			// WellString, Location and Network come after the collections and use the
			// single-reference pattern again.
			if (this.WellString != null)
			{
				cloningRule = implVersion.GetCloningRule("WellString", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					WellStringSeabedImpl wellString = (WellStringSeabedImpl)this.WellString;
					implVersionWellHead.WellString = (IImplWellString)visitor.Execute(wellString, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					WellStringSeabedImpl chasedWellString = (WellStringSeabedImpl)this.WellString;
					visitor.Resolve(chasedWellString, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.WellString = (WellStringSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.WellString = null;
				}
			}
			if (this.Location != null)
			{
				cloningRule = implVersion.GetCloningRule("Location", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					EquipmentLocationSeabedImpl location = (EquipmentLocationSeabedImpl)this.Location;
					implVersionWellHead.Location = (IImplEquipmentLocation)visitor.Execute(location, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					EquipmentLocationSeabedImpl chasedLocation = (EquipmentLocationSeabedImpl)this.Location;
					visitor.Resolve(chasedLocation, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.Location = (EquipmentLocationSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.Location = null;
				}
			}
			if (this.Network != null)
			{
				cloningRule = implVersion.GetCloningRule("Network", cloningContext);
				if (cloningRule == ChasingTechnique.Clone)
				{
					NetworkSeabedImpl network = (NetworkSeabedImpl)this.Network;
					implVersionWellHead.Network = (IImplNetwork)visitor.Execute(network, destinationDataSource);
				}
				if (cloningRule == ChasingTechnique.Chase)
				{
					NetworkSeabedImpl chasedNetwork = (NetworkSeabedImpl)this.Network;
					visitor.Resolve(chasedNetwork, destinationDataSource, delegate (IVersionableImpl obj)
					{
						implVersionWellHead.Network = (NetworkSeabedImpl)obj;
					});
				}
				if (cloningRule == ChasingTechnique.Leave)
				{
					implVersionWellHead.Network = null;
				}
			}
			// Returns the destination once all direct assignments are done; references under Chase
			// are set only when their Resolve callbacks run.
			return implVersionWellHead;
		}
	}
}
