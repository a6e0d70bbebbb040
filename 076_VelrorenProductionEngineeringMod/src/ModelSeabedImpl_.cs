/*
 * Copies the single-object and collection properties of a model onto a target instance while a
 * visitor clones objects into a destination data source. For each non-null single reference on the
 * source, a cloning rule is looked up on the target by property name. That rule picks one of three
 * outcomes: clone the object through the visitor and assign the copy, ask the visitor to resolve
 * an object and assign it in a callback, or clear the target's reference. For each non-null
 * collection, only the clone rule does anything: every element is handed to the visitor in
 * ascending Id order, and this method writes nothing to the target's collection. All single
 * references are handled before any collection, and the method returns the same target instance it
 * was given.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class ModelSeabedImpl: Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl, Velroren.Production.Engineering.Model.StandardDomain.IImplModel
	{
		#region DomainTypesCloning
		
		/// <summary>
		/// Specific cloning support for domain object properties.
		/// </summary>
		/// <param name="visitor">The visitor instance to use for domain object cloning.</param>
		/// <param name="implVersion">The target clone instance.</param>
		/// <param name="cloningContext">The cloning context.</param>
		/// <param name="destinationDataSource">The target data source.</param>
		/// <returns>The cloned instance. Will be the same as the target instance implVersion</returns>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// The explicit cast throws InvalidCastException if implVersion is some other
			// IVersionableImpl type. It yields null only when implVersion itself is null, and the
			// next check turns that into a null return without touching any property.
			var implVersionModel = (ModelSeabedImpl)implVersion;
			if(implVersionModel == null)
				return null;
			
			// A null source reference is skipped entirely, so the target keeps whatever
			// DefaultFlowCorrelation it already had instead of being set to null. The same holds
			// for every property below.
			if (DefaultFlowCorrelation != null)
			{
				// The rule is asked of the target instance, not of this source object, keyed by
				// the property name through nameof so the key and the property stay in step under
				// a rename. A rule other than Clone, ResolveForeign or Null fails all three tests
				// below and leaves the target property unchanged.
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.DefaultFlowCorrelation), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objDefaultFlowCorrelation = (FlowCorrelationSeabedImpl)DefaultFlowCorrelation;
					// Execute receives the source object and the destination data source, and its
					// result is cast to the interface type before it replaces the target's
					// reference. An object of the wrong type from Execute would throw here.
					implVersionModel.DefaultFlowCorrelation = (IImplFlowCorrelation)visitor.Execute(objDefaultFlowCorrelation, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objDefaultFlowCorrelation = (FlowCorrelationSeabedImpl)DefaultFlowCorrelation;
					// The target is written only inside the callback, so its
					// DefaultFlowCorrelation changes when the visitor invokes that lambda. Code
					// reading the target right after this call cannot count on the value having
					// been set yet.
					visitor.Resolve(objDefaultFlowCorrelation, destinationDataSource, (obj) => implVersionModel.DefaultFlowCorrelation = (FlowCorrelationSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					// Clearing happens only when the source value was non-null, because a null
					// source never reaches this branch; a null source therefore leaves the target
					// alone, while a Null rule empties it.
					implVersionModel.DefaultFlowCorrelation = null;
				}
			}
			
			// Same three-way handling as DefaultFlowCorrelation: a null source means no change,
			// Clone assigns the visitor's copy, ResolveForeign assigns inside a callback, and Null
			// clears the target.
			if (DefaultHeatTransferOptions != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.DefaultHeatTransferOptions), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objDefaultHeatTransferOptions = (HeatTransferOptionsSeabedImpl)DefaultHeatTransferOptions;
					implVersionModel.DefaultHeatTransferOptions = (IImplHeatTransferOptions)visitor.Execute(objDefaultHeatTransferOptions, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objDefaultHeatTransferOptions = (HeatTransferOptionsSeabedImpl)DefaultHeatTransferOptions;
					visitor.Resolve(objDefaultHeatTransferOptions, destinationDataSource, (obj) => implVersionModel.DefaultHeatTransferOptions = (HeatTransferOptionsSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.DefaultHeatTransferOptions = null;
				}
			}
			
			// Each property has its own rule lookup, so one cloning context can clone UnitSet
			// while resolving or clearing another reference on the same model.
			if (UnitSet != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.UnitSet), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objUnitSet = (UnitSetSeabedImpl)UnitSet;
					implVersionModel.UnitSet = (IImplUnitSet)visitor.Execute(objUnitSet, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objUnitSet = (UnitSetSeabedImpl)UnitSet;
					visitor.Resolve(objUnitSet, destinationDataSource, (obj) => implVersionModel.UnitSet = (UnitSetSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.UnitSet = null;
				}
			}
			
			// Options is handled as a single reference, so the whole option collection object is
			// cloned, resolved or cleared as one unit instead of element by element like the
			// collections further down.
			if (Options != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.Options), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objOptions = (OptionCollectionSeabedImpl)Options;
					implVersionModel.Options = (IImplOptionCollection)visitor.Execute(objOptions, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objOptions = (OptionCollectionSeabedImpl)Options;
					visitor.Resolve(objOptions, destinationDataSource, (obj) => implVersionModel.Options = (OptionCollectionSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.Options = null;
				}
			}
			
			// The rule key here is the property name UserProfileObject, so a cloning context must
			// use that exact name to control this reference.
			if (UserProfileObject != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.UserProfileObject), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objUserProfileObject = (UserProfileSeabedImpl)UserProfileObject;
					implVersionModel.UserProfileObject = (IImplUserProfile)visitor.Execute(objUserProfileObject, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objUserProfileObject = (UserProfileSeabedImpl)UserProfileObject;
					visitor.Resolve(objUserProfileObject, destinationDataSource, (obj) => implVersionModel.UserProfileObject = (UserProfileSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.UserProfileObject = null;
				}
			}
			
			// GISSettings follows the same pattern; with a ResolveForeign rule the target's
			// GISSettings is set through the callback, not by this method directly.
			if (GISSettings != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.GISSettings), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objGISSettings = (GISSettingsSeabedImpl)GISSettings;
					implVersionModel.GISSettings = (IImplGISSettings)visitor.Execute(objGISSettings, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objGISSettings = (GISSettingsSeabedImpl)GISSettings;
					visitor.Resolve(objGISSettings, destinationDataSource, (obj) => implVersionModel.GISSettings = (GISSettingsSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.GISSettings = null;
				}
			}
			
			// ErosionLimits, CorrosionLimits, TpaCorrosionLimits and MAOPLimits share
			// RiskIndexLimitsSeabedImpl as their concrete type, yet each has its own rule lookup
			// and assignment. For example, cloning ErosionLimits and resolving CorrosionLimits in
			// one context gives the target one new object and one resolved one.
			if (ErosionLimits != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.ErosionLimits), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objErosionLimits = (RiskIndexLimitsSeabedImpl)ErosionLimits;
					implVersionModel.ErosionLimits = (IImplRiskIndexLimits)visitor.Execute(objErosionLimits, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objErosionLimits = (RiskIndexLimitsSeabedImpl)ErosionLimits;
					visitor.Resolve(objErosionLimits, destinationDataSource, (obj) => implVersionModel.ErosionLimits = (RiskIndexLimitsSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.ErosionLimits = null;
				}
			}
			
			// The default DeWaard corrosion model is cast to its concrete type before being passed
			// to the visitor, so a source value of another implementation type throws
			// InvalidCastException.
			if (DefaultDeWaardCorrosionModel != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.DefaultDeWaardCorrosionModel), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objDefaultDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl)DefaultDeWaardCorrosionModel;
					implVersionModel.DefaultDeWaardCorrosionModel = (IImplDeWaardCorrosionModel)visitor.Execute(objDefaultDeWaardCorrosionModel, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objDefaultDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl)DefaultDeWaardCorrosionModel;
					visitor.Resolve(objDefaultDeWaardCorrosionModel, destinationDataSource, (obj) => implVersionModel.DefaultDeWaardCorrosionModel = (DeWaardCorrosionModelSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.DefaultDeWaardCorrosionModel = null;
				}
			}
			
			// CorrosionLimits is read from this source, but the rule is fetched from the target
			// and the result is stored on the target, just as for ErosionLimits.
			if (CorrosionLimits != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.CorrosionLimits), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objCorrosionLimits = (RiskIndexLimitsSeabedImpl)CorrosionLimits;
					implVersionModel.CorrosionLimits = (IImplRiskIndexLimits)visitor.Execute(objCorrosionLimits, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objCorrosionLimits = (RiskIndexLimitsSeabedImpl)CorrosionLimits;
					visitor.Resolve(objCorrosionLimits, destinationDataSource, (obj) => implVersionModel.CorrosionLimits = (RiskIndexLimitsSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.CorrosionLimits = null;
				}
			}
			
			// The default TPA corrosion model follows the same three-way rule handling as the
			// DeWaard model above.
			if (DefaultTpaCorrosionModel != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.DefaultTpaCorrosionModel), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objDefaultTpaCorrosionModel = (TpaCorrosionModelSeabedImpl)DefaultTpaCorrosionModel;
					implVersionModel.DefaultTpaCorrosionModel = (IImplTpaCorrosionModel)visitor.Execute(objDefaultTpaCorrosionModel, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objDefaultTpaCorrosionModel = (TpaCorrosionModelSeabedImpl)DefaultTpaCorrosionModel;
					visitor.Resolve(objDefaultTpaCorrosionModel, destinationDataSource, (obj) => implVersionModel.DefaultTpaCorrosionModel = (TpaCorrosionModelSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.DefaultTpaCorrosionModel = null;
				}
			}
			
			// TpaCorrosionLimits is the third RiskIndexLimitsSeabedImpl property; its rule is
			// looked up separately from the other limits.
			if (TpaCorrosionLimits != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.TpaCorrosionLimits), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objTpaCorrosionLimits = (RiskIndexLimitsSeabedImpl)TpaCorrosionLimits;
					implVersionModel.TpaCorrosionLimits = (IImplRiskIndexLimits)visitor.Execute(objTpaCorrosionLimits, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objTpaCorrosionLimits = (RiskIndexLimitsSeabedImpl)TpaCorrosionLimits;
					visitor.Resolve(objTpaCorrosionLimits, destinationDataSource, (obj) => implVersionModel.TpaCorrosionLimits = (RiskIndexLimitsSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.TpaCorrosionLimits = null;
				}
			}
			
			// The default MAOP model follows the same pattern; only a non-null source value is
			// ever cloned, resolved or cleared.
			if (DefaultMAOPModel != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.DefaultMAOPModel), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objDefaultMAOPModel = (MAOPModelSeabedImpl)DefaultMAOPModel;
					implVersionModel.DefaultMAOPModel = (IImplMAOPModel)visitor.Execute(objDefaultMAOPModel, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objDefaultMAOPModel = (MAOPModelSeabedImpl)DefaultMAOPModel;
					visitor.Resolve(objDefaultMAOPModel, destinationDataSource, (obj) => implVersionModel.DefaultMAOPModel = (MAOPModelSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.DefaultMAOPModel = null;
				}
			}
			
			// MAOPLimits is the last single reference; every single reference has been dealt with
			// before any collection below is visited.
			if (MAOPLimits != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.MAOPLimits), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					var objMAOPLimits = (RiskIndexLimitsSeabedImpl)MAOPLimits;
					implVersionModel.MAOPLimits = (IImplRiskIndexLimits)visitor.Execute(objMAOPLimits, destinationDataSource);
				}
				if (referenceTechnique == ChasingTechnique.ResolveForeign) 
				{
					var objMAOPLimits = (RiskIndexLimitsSeabedImpl)MAOPLimits;
					visitor.Resolve(objMAOPLimits, destinationDataSource, (obj) => implVersionModel.MAOPLimits = (RiskIndexLimitsSeabedImpl)obj);
				}
				if (referenceTechnique == ChasingTechnique.Null)
				{
					implVersionModel.MAOPLimits = null;
				}
			}
			
			// Collections start here. Only the Clone rule is acted on, so ResolveForeign, Null or
			// any other rule leaves the target's CompositionalBIPs exactly as it was.
			if (CompositionalBIPs != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.CompositionalBIPs), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					// Sorting by Id fixes the order in which the visitor sees elements, whatever
					// order the collection holds them in: Ids 7, 2, 5 are visited as 2, 5, 7. The
					// explicit element type in foreach casts each item and throws
					// InvalidCastException on an element of another type.
					foreach (FluidBinaryCoefficientSeabedImpl objCompositionalBIP in CompositionalBIPs.OrderBy(x => x.Id))
					{
						// The returned clone is kept only in this local, and this method does not
						// add it to the target's CompositionalBIPs.
						var createCompositionalBIP = visitor.Execute(objCompositionalBIP, destinationDataSource);
					}
				}
			}
			
			// The fluid component library is cloned element by element under the same rule: only
			// Clone acts, and a null source skips the block.
			if (FluidComponentLibrary != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.FluidComponentLibrary), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					// Components go to the visitor in ascending Id order, one Execute call per
					// element, each with the same destination data source.
					foreach (FluidComponentSeabedImpl objFluidComponentLibrary in FluidComponentLibrary.OrderBy(x => x.Id))
					{
						var createFluidComponentLibrary = visitor.Execute(objFluidComponentLibrary, destinationDataSource);
					}
				}
			}
			
			// Fluids are processed after the fluid component library, because the blocks run in
			// source order.
			if (Fluids != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.Fluids), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					// An empty Fluids collection passes the null check, but the loop body never
					// runs, so nothing is cloned.
					foreach (FluidSeabedImpl objFluids in Fluids.OrderBy(x => x.Id))
					{
						var createFluids = visitor.Execute(objFluids, destinationDataSource);
					}
				}
			}
			
			// The seawater geothermal table is cloned one survey at a time in ascending Id order
			// when the rule is Clone.
			if (SeawaterGeothermalTable != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.SeawaterGeothermalTable), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					foreach (SeawaterGeothermalSurveySeabedImpl objSeawaterGeothermalTable in SeawaterGeothermalTable.OrderBy(x => x.Id))
					{
						var createSeawaterGeothermalTable = visitor.Execute(objSeawaterGeothermalTable, destinationDataSource);
					}
				}
			}
			
			// Model properties follow the same collection pattern; the target's ModelProperties is
			// never assigned in this method.
			if (ModelProperties != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.ModelProperties), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					foreach (ModelPropertySeabedImpl objModelProperties in ModelProperties.OrderBy(x => x.Id))
					{
						var createModelProperties = visitor.Execute(objModelProperties, destinationDataSource);
					}
				}
			}
			
			// Networks are visited after fluids and model properties, so any work Execute does for
			// a network happens after those earlier elements have been handed to the visitor.
			if (Networks != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.Networks), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					foreach (NetworkSeabedImpl objNetworks in Networks.OrderBy(x => x.Id))
					{
						var createNetworks = visitor.Execute(objNetworks, destinationDataSource);
					}
				}
			}
			
			// Operations are cloned in ascending Id order only under the Clone rule; any other
			// rule leaves them untouched.
			if (Operations != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.Operations), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					foreach (OperationSeabedImpl objOperations in Operations.OrderBy(x => x.Id))
					{
						var createOperations = visitor.Execute(objOperations, destinationDataSource);
					}
				}
			}
			
			// Template wells are passed to the visitor as WellHeadSeabedImpl elements, and the
			// foreach cast throws on any element of another type.
			if (TemplateWells != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.TemplateWells), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					foreach (WellHeadSeabedImpl objTemplateWells in TemplateWells.OrderBy(x => x.Id))
					{
						var createTemplateWells = visitor.Execute(objTemplateWells, destinationDataSource);
					}
				}
			}
			
			// GIS layer properties follow the same pattern; only a non-null collection with a
			// Clone rule reaches the loop.
			if (GISLayerProperties != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.GISLayerProperties), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					foreach (GISLayerPropertySeabedImpl objGISLayerProperties in GISLayerProperties.OrderBy(x => x.Id))
					{
						var createGISLayerProperties = visitor.Execute(objGISLayerProperties, destinationDataSource);
					}
				}
			}
			
			// GIS bookmarks are the last collection, so their Execute calls are the final visitor
			// calls this method makes.
			if (GISBookmarks != null)
			{
				ChasingTechnique referenceTechnique = implVersion.GetCloningRule(nameof(ModelSeabedImpl.GISBookmarks), cloningContext);
				if (referenceTechnique == ChasingTechnique.Clone)
				{
					foreach (GISBookmarkSeabedImpl objGISBookmarks in GISBookmarks.OrderBy(x => x.Id))
					{
						var createGISBookmarks = visitor.Execute(objGISBookmarks, destinationDataSource);
					}
				}
			}
			
			// Returns the same target instance that was passed in, now updated. The early null
			// return is the only other normal way out.
			return implVersionModel;
		}
		
		
		#endregion
	}
}
