/*
 * Connects fluid component domain objects to the Seabed data store through the generic
 * ImplAccessor base, and also exposes them through the model-item accessor interface. Instances
 * come only from the static Create factory; the constructor subscribes a removal handler that lets
 * the matching facade's accessor veto a removal. New impls are built as FluidComponentSeabedImpl,
 * registered in ImplCache, and then paired with their facade. A property-to-attribute table with a
 * base fallback maps properties to storage attributes, and the nested QueryProcessor turns Acf
 * criteria into query predicates and parameter bindings.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region FluidComponentSeabedImplAccessor
	[Description(@"<b>FluidComponentSeabedImplAccessor</b> is the implementation accessor for IImplFluidComponent mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>, 
		IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Private Constructor

		private FluidComponentSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Subscribing here means every instance made through Create has the removal veto
			// attached before any impl can be removed.
			ImplRemoving += OnImplRemoving;
		}

		#endregion

		//__________________________________________________________

		#region Model Item Type
		private static StringDataModelType _dataModelType = new StringDataModelType("FluidComponent");

		/// <summary>
		/// Shared by all instances through the static field; the same "FluidComponent" name is used
		/// for the query root entity and for the table lookups below.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get 
			{ 
				return _dataModelType; 
			}
		}

		#endregion	

		#region Event Handlers

		// Breaks the encapsulation, so that the proxy can call it
		internal new bool OnImplRemoving(IImplFluidComponent impl)
		{
			// Hides the base member with new and forwards to the base logic, so code in this
			// assembly can reach that logic without going through the ImplRemoving event.
			return base.OnImplRemoving(impl);
		}
		
		#endregion

		//__________________________________________________________

		#region Constructor

		internal static FluidComponentSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			// Only way to get an instance, because the constructor is private.
			return new FluidComponentSeabedImplAccessor(dataSource, host, associationService);
		}		
		
		#endregion

		#region IAbstractEntityImplAccessor<IImplModelItem>
	
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId moId)
		{
			// Delegates to the typed GetImpl and casts the result to IImplModelItem; the cast
			// throws InvalidCastException if the result does not convert to that interface.
			return (IImplModelItem)GetImpl(moId);
		}
	
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId moId)
		{
			return HasImpl(moId);
		}
	
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// Overload resolution picks the IDictionaryObjectEx override below, so impls made
			// through this interface are also registered in ImplCache and paired with a facade.
			return MakeNewImpl(rootPart);
		}
	
		#endregion IAbstractEntityImplAccessor<M>

		//__________________________________________________________

		#region Retrieval By Id
		
		/// <summary>
		/// Gets the conditions and parameters used to query the given part.
		/// </summary>
		/// <param name="partName">Name of the sub part to query.</param>
		/// <param name="metaModel">MetaModel to query against.</param>
		/// <param name="queryFactory">Query support object.</param>
		/// <param name="getSimpleTableReference">Helper to return entity table reference.</param>
		/// <param name="tableReferences">add-to-from-clause contents</param>
		/// <param name="parameterBindings">add-to-host-variable contents</param>
		/// <param name="conditions">add-to-where-clause contents</param>
		/// <param name="joins">add-to-clause contents</param>
		/// <param name="otherAttributes">Other attributes, for each part table, that are to be output.</param>
		protected override string[] GetPartConditionsAndParameters(string partName,
			IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			// Get the table information.
			IEntityDefinition fluidCompEntity = metaModel.GetEntity("FluidComponent");
			// Part conditions are not built for this entity: this method writes nothing directly
			// to tableReferences, parameterBindings, conditions, joins or otherAttributes.
			ISimpleTableReference fluidCompTable = getSimpleTableReference("FluidComponent", fluidCompEntity);
			// The empty array means no sub-part names are reported for the caller to query.
			return new string[] { }; // instance is self-referential -- get whole object from either part & re-create object
		}
	
		
		#endregion

		//__________________________________________________________

		#region Remove

		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplFluidComponent> e)
		{
			// Handler for the ImplRemoving event: the removal goes ahead unless a facade exists
			// and its accessor refuses the delete.
			FluidComponent fluidcomponent =  Host.Admin.ToFacade<FluidComponent>(e.Impl);
			// The hard cast runs before the null check on the facade, so an accessor of another
			// type throws InvalidCastException even when no facade is found.
			Accessor<FluidComponent, IImplFluidComponent> accessor = (Accessor<FluidComponent, IImplFluidComponent>)Host.Admin.GetFacadeAccessor(e.Impl);
			// A null facade lets the removal proceed; only a non-null facade whose
			// OnFacadeDeleting returns false cancels it.
			if ((fluidcomponent != null) && (!accessor.OnFacadeDeleting(fluidcomponent)))
			{
				e.SetCancelled();
			}
		}

		#endregion

		//__________________________________________________________

		#region MakeNewImpl and MakeNewInternalRep

		protected override IImplFluidComponent MakeNewImpl(object[] initValuePairs)
		{
			// Builds an impl from initial value pairs; unlike the rootPart overload, this path
			// neither registers in ImplCache nor fetches a facade.
			IImplFluidComponent  implFluidComponent = new FluidComponentSeabedImpl(Cache, this, DataSource, initValuePairs);
		
			return implFluidComponent;
		}

		protected override IImplFluidComponent MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The cast to DataObject throws InvalidCastException if rootPart is some other
			// IDictionaryObjectEx implementation.
			IImplFluidComponent  implFluidComponent = new FluidComponentSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			// The impl must be in ImplCache before the facade lookup on the next step, which the
			// existing note says is needed for modification events.
			ImplCache.Register(implFluidComponent);

			/* Obtain the FluidComponent facade which is (or will get) registered on it's impl. This step is required as the facade object is the caller responsible for registering implementation objects. Otherwise some of the modification event notification will fail. */
			FluidComponent fluidcomponent =  Host.Admin.ToFacade<FluidComponent>(implFluidComponent);

			return implFluidComponent;
		}

		#endregion

		//__________________________________________________________

		#region MakeQueryProcessor

		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// Supplies the nested QueryProcessor, so queries on this type are rooted at the
			// "FluidComponent" entity.
			return new QueryProcessor(metaModel);
		}

		#endregion
		
		//__________________________________________________________

		#region DeleteImpl

		public override bool DeleteImpl(IImplFluidComponent impl)
		{
			// Short-circuit order matters: if IsGood is false, Delete is never called, and if
			// Delete returns false, the base removal step is skipped, so the result is true only
			// when all three steps succeed. The cast throws if impl is not a
			// FluidComponentSeabedImpl.
			bool deleted = impl.IsGood && ((FluidComponentSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
			return deleted;
		}

		#endregion
	
		//__________________________________________________________

		#region GetPartAndAttributeMapping
		
		/// <summary>
		/// The ODT part and attribute used for the given property.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="partName">Where to deposit the part name</param>
		/// <param name="attributeName">Where to deposit the attibute name.</param>
		/// <returns>Got the part and attribute names.</returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
		
			// String == is ordinal and case-sensitive, so each test needs an exact match. A match
			// sets partName to null and returns a one-element attribute list; for example
			// "DensityBin" yields (null, ["DensityBin"]), while "densitybin" falls through to the
			// base lookup.
			if ("BubblePointPressureBinary" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"BubblePointPressureBinary"};
				return true;
			}
		
			if ("BubblePointPressureBinaryOverride" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"BubblePointPressureBinaryOverride"};
				return true;
			}
		
			if ("Compressibility" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"Compressibility"};
				return true;
			}
		
			if ("CompressibilityFactorBin" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"CompressibilityFactorBin"};
				return true;
			}
		
			if ("DensityBin" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"DensityBin"};
				return true;
			}
		
			if ("DiffusionCoefficient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"DiffusionCoefficient"};
				return true;
			}
		
			if ("DiffusionLiquidCoefficient" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"DiffusionLiquidCoefficient"};
				return true;
			}
		
			if ("EnthalpyBin" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"EnthalpyBin"};
				return true;
			}
		
			if ("EosCriticalVol" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"EosCriticalVol"};
				return true;
			}
		
			if ("Acf" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"Acf"};
				return true;
			}
		
			if ("FormationVolumeFactor" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"FormationVolumeFactor"};
				return true;
			}
		
			if ("GasAPIGravity" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"GasAPIGravity"};
				return true;
			}
		
			if ("GasFormationVolumeFactor" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"GasFormationVolumeFactor"};
				return true;
			}
		
			if ("GasInGasSolubility" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"GasInGasSolubility"};
				return true;
			}
		
			if ("GasInLiquidSolubility" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"GasInLiquidSolubility"};
				return true;
			}
		
			if ("GasSolubility" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"GasSolubility"};
				return true;
			}
		
			if ("GasSpecificGravity" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"GasSpecificGravity"};
				return true;
			}
		
			if ("GasViscosity" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"GasViscosity"};
				return true;
			}
		
			if ("InGasZFactor" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"InGasZFactor"};
				return true;
			}
		
			if ("InLiquidZFactor" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"InLiquidZFactor"};
				return true;
			}
		
			if ("LiquidSpecificGravity" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"LiquidSpecificGravity"};
				return true;
			}
		
			if ("LiquidViscosity" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"LiquidViscosity"};
				return true;
			}
		
			if ("MassFraction" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"MassFraction"};
				return true;
			}
		
			if ("MoleFraction" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"MoleFraction"};
				return true;
			}
		
			if ("MolecularWeight" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"MolecularWeight"};
				return true;
			}
		
			if ("OilGravity" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"OilGravity"};
				return true;
			}
		
			if ("OilViscosity" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"OilViscosity"};
				return true;
			}
		
			if ("PVTServicesXMLOptionalData" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"PVTServicesXMLOptionalData"};
				return true;
			}
		
			if ("PhaseStatus" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"PhaseStatus"};
				return true;
			}
		
			if ("PressureDensityBinary" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"PressureDensityBinary"};
				return true;
			}
		
			if ("PressureDensityBinaryOverride" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"PressureDensityBinaryOverride"};
				return true;
			}
		
			// The key is compared exactly as written, so a caller must pass this same string to
			// reach the "WaterData" attribute.
			if ("ŷŸŷőŸӀӀ" == propertyName)   // naming conflict
			{
				partName = null;
				attributeNames = new string[] { "WaterData" };
				return true;
			}
		
			// From here on, some property names differ from their attribute names: "QualifierEnum"
			// maps to "Qualifier".
			if ("QualifierEnum" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"Qualifier"};
				return true;
			}
		
			// "PressureViscosityBinaryOverride" maps to "PressureViscosityBinary", whereas
			// "PressureDensityBinaryOverride" above maps to an attribute of its own name.
			if ("PressureViscosityBinaryOverride" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"PressureViscosityBinary"};
				return true;
			}
		
			// "VelocityOfSoundGas" maps to the attribute "VelocityOfSound".
			if ("VelocityOfSoundGas" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"VelocityOfSound"};
				return true;
			}
		
			if ("IsQualified" == propertyName)
			{
				partName = null;
				attributeNames = new string[] {"IsQualified"};
				return true;
			}
		
			// Names not listed above, such as those of inherited model-item properties, are
			// resolved by the base accessor, which sets both out values.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
	
		#endregion
	
		//__________________________________________________________

		#region QueryProcessor

		internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel) : base(metaModel)
			{
			}
		
			/// <summary>
			/// Root entity name for every query this processor builds; it matches the accessor's
			/// data model type.
			/// </summary>
			protected override String RootEntityTypeName
			{
				get { return "FluidComponent"; }
			}
		

			#region GetAcf
			/// <summary>
			/// Returns one of three results, depending on the operator: a unary null test, a binary
			/// comparison with exactly one appended parameter value, or null for BETWEEN and
			/// NOT_BETWEEN.
			/// </summary>
			protected IConditional GetAcf(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Get the table information.
				IConditional ret = null;
				ISimpleTableReference fluidCompTable = GetSimpleTableReference("FluidComponent", Model.GetEntity("FluidComponent"));
		
				// IS_NULL and IS_NOT_NULL need no value, so this branch adds nothing to
				// parameterBindings.
				if (criteria.Acf.Operator == PredicateOperator.IS_NULL || criteria.Acf.Operator == PredicateOperator.IS_NOT_NULL)
				{
					ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(fluidCompTable.QueryEntity.GetAttribute("Acf"), fluidCompTable), criteria.Acf.Operator);
					return ret;
				}
		
				else if (criteria.Acf.Operator != PredicateOperator.BETWEEN && criteria.Acf.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is taken from parameterBindings.Count before the value
					// is added, so the index and the value's position match. For example, with two
					// existing bindings, the operand uses index 2 and the value added next sits at
					// index 2.
					ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(fluidCompTable.QueryEntity.GetAttribute("Acf"), fluidCompTable), criteria.Acf.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Acf.min"));
		
					if (criteria.Acf.SetConstraintValues != null)
					{
						// The double cast through object is checked at run time, so set values
						// that are not a double[] throw InvalidCastException here.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((System.Double[])(System.Object)criteria.Acf.SetConstraintValues))));
					}
					else
					{
						// Without set values, the single constraint value is bound, so this branch
						// always appends exactly one binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Acf.SingletonConstraintValue)));
					}
					return ret;
				}
		
				else
				{
					// For BETWEEN and NOT_BETWEEN, ret is still null, so this method adds no
					// condition and no bindings.
					return ret;
				}
			}
			#endregion
		
			//_________________________
		
			#region GetBinaryCoefficients1
			protected IConditional GetBinaryCoefficients1(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Get the table information.
				IEntityDefinition entity = Model.GetEntity("FluidComponent");
				// Resolves the FluidComponent table reference; the method returns null whatever
				// the criteria, so it contributes no condition.
				ISimpleTableReference fluidCompTable = GetSimpleTableReference("FluidComponent", entity);
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model = Model; ;
				return null;
			}
			#endregion
		
			//_________________________
		
			#region GetBinaryCoefficients2
			protected IConditional GetBinaryCoefficients2(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Get the table information.
				IEntityDefinition entity = Model.GetEntity("FluidComponent");
				// Same as GetBinaryCoefficients1: it resolves the table reference, then returns
				// null regardless of the criteria and without touching parameterBindings.
				ISimpleTableReference fluidCompTable = GetSimpleTableReference("FluidComponent", entity);
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model = Model; ;
				return null;
			}
			#endregion
		
		
		
		}
		#endregion
	}
	#endregion
}
