/*
 * Wraps one stored row as a domain object exposing a double Value and a reference to a sensitivity
 * variable. Value reads and writes the root part's "Value" column directly. Variable is resolved
 * lazily from the "VariableID" column through a select query that is shared by all instances and
 * cached in Variable_. That cache is cleared on uncache, on reassignment, or when the referenced
 * object is deleted. Cloning copies the Variable reference by a per-field rule, and versioning
 * copies the remaining columns into a new instance in a destination data source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using IImplSensitivityVariable = Velroren.Production.Engineering.Model.StandardDomain.IImplSensitivityVariable;
using SensitivityVariableSeabedImpl = Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl;
using IImplModelItem = Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem;
using DoubleValueSeabedImpl = Velroren.Production.Engineering.Model.StandardDomain.DoubleValueSeabedImpl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class DoubleValueSeabedImpl : ModelItemSeabedImpl, IImplDoubleValue, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplDoubleValue>
	{
		/// <summary>
		/// Together with queryVariable_Query, this caches one query for one meta model; the query
		/// is rebuilt whenever a different model instance is passed.
		/// </summary>
		private static IModel queryVariable_Model;

		/// <summary>
		/// Built on the first call to GetPartToAttributePropertyPairsMap and then shared by every
		/// instance.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> PartToAttributePropertyPairsMap;

		private static ISelectQuery queryVariable_Query;

		internal DoubleValueSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		internal DoubleValueSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

        public override Type InterfaceType
        {
            get { return typeof (IImplDoubleValue); }
        }

        public override IDataModelType RootModelType
        {
            // A new StringDataModelType is returned on each access.
            get { return new StringDataModelType("dbo.DoubleValueSeabed"); }
        }

        #region Properties

        #region Value
		
        public double Value
        {
            get
            {
                return GetDouble(GetRootPart(), "Value");
            }

            set
            {
                // The Create option makes sure a root part exists before the column is written.
                PutDouble(GetRootPart(EntityCreateOption.Create), "Value", value, false);
            }
        }
		
        #endregion Value

        #region Variable
	
        /// <summary>
        /// Holds the resolved variable until Uncache is called by the setter, OnUncache,
        /// Variable_RFCCache or value_Part_Changed.
        /// </summary>
        private readonly CacheReference<IImplSensitivityVariable> Variable_ = new CacheReference<IImplSensitivityVariable>();
		
		[Cached]
        public IImplSensitivityVariable Variable
        {
			get
			{
				// The delegate computes the reference that Variable_ caches.
				return Variable_.Get(delegate
				{
					IImplSensitivityVariable value = null;
					// DBNull.Value is the default, so a missing root part is handled like an empty
					// column: no query runs and the result stays null.
					object innerReferenceValue = DBNull.Value;

                    IDictionaryObjectEx rootPart = GetRootPart();
                    if (rootPart != null)
                    {
                    	innerReferenceValue = rootPart.Get("VariableID");
                    }

                    if (!(innerReferenceValue == DBNull.Value))
                    {
						ISelectQuery query = null;
						query = queryVariable (OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
						// value is still null at this point, so this branch always runs.
						if (value == null)
                        {
                            // The column value is bound as integer parameter @P1, which matches
                            // the predicate in queryVariable. For example, VariableID 42 selects
                            // the SensitivityVariableSeabed row whose StcVariableID is 42.
                            value = QueryEntity<IImplSensitivityVariable>((ISimpleTableReference)query.TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(innerReferenceValue, QueryDataTypes.INTEGER, "@P1")));
                        }
                    }

                    // Deleting the referenced object calls OnVariableObjectDeleted, which can drop
                    // this cache.
                    SubscribeToObjectDeleted(value, this, OnVariableObjectDeleted);

					return value;
				}
				);
			}
			set
			{
				// Reading Variable here may run the lazy query. A null value never short-circuits,
				// so clearing the reference always rewrites the column.
				if (value != null && (object)value == (object)Variable)
				{
					return;
				}

				// The old reference is captured before the cache is cleared so that it can be
				// notified after the key changes.
				IImplSensitivityVariable oldReferencedValue = Variable;
				SubscribeToObjectDeleted(value, this, OnVariableObjectDeleted);
				Variable_.Uncache();

				// Only a good variable that has a root part supplies a key; for example, a
				// variable whose StcVariableID is 7 stores VariableID 7. In every other case the
				// column is set to null.
				if (value != null && value.IsGood && ((SensitivityVariableSeabedImpl)value).GetRootPart() != null)
					{
					    PutColumn(GetRootPart(EntityCreateOption.Create), "VariableID", ((SensitivityVariableSeabedImpl) value).GetRootPart().GetInt("StcVariableID"));
					}
					else
					{
					    PutColumn(GetRootPart(EntityCreateOption.Create), "VariableID", null);
					}

				// The old and new variables both drop their cached value lists and raise a "Value"
				// collection change, so each reflects this item moving between them.
				if( oldReferencedValue != null )
				{
					((SensitivityVariableSeabedImpl)oldReferencedValue).UncacheValuesList(false);
					((SensitivityVariableSeabedImpl)oldReferencedValue).RaiseCollectionChanged("Value");
				}

				if (value != null)
				{
					((SensitivityVariableSeabedImpl)value).UncacheValuesList(false);
					((SensitivityVariableSeabedImpl)value).RaiseCollectionChanged("Value");
				}

				// The new reference is stored directly, so the next get does not run the query
				// again.
				Variable_.Update(value);
			}
		}
		
		/// <summary>
		/// The handler is static: it recovers the owning instance from TargetObject and passes the
		/// deleted object, which must be an IDictionaryObjectEx, as the source.
		/// </summary>
		private static void OnVariableObjectDeleted(object source, ObjectDeletedDispatchedEventArgs args)
        {
            ((DoubleValueSeabedImpl)args.TargetObject).value_Part_Changed(args.DeletedObject, null);
        }
			
		#endregion Variable

#region Equals

#region Equals Overloads

		/// <summary>
		/// Equality is delegated to Equals(object), so both comparisons give the same result.
		/// </summary>
		bool IEquatable<IImplDoubleValue>.Equals(IImplDoubleValue other)
		{
			return Equals((object)other);
		}

#endregion Equals Overloads

#endregion Equals

        #endregion Properties

		#region Binding Members

		/// <summary>
		/// The accessor's TestOnImplRemoving can veto the deletion before the base checks run.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deletedObjectsSoFar)
		{
			if (!((DoubleValueSeabedImplAccessor) GetImplAccessor<IImplDoubleValue>(this.DataSource)).TestOnImplRemoving(this))
			{
				return false;
			}

			return base.CanDelete(deletedObjectsSoFar);
		}

		internal override bool Delete()
		{
			// CanDelete fills this collection, and the same collection is then passed to
			// base.Delete.
			DomainObjectCollection<AbstractDOGObject> removeObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

			if (!CanDelete(removeObjects))
			{
				return false;
			}

			return base.Delete(removeObjects);
		}

		#endregion

	    /// <summary>
	    /// Each column maps to the property names that it feeds. Most map to the same name;
	    /// VariableID maps to the Variable property.
	    /// </summary>
	    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
            if(PartToAttributePropertyPairsMap == null)
            {
            	PartToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

				Dictionary<string, IList<string>> subMap = new Dictionary<string, IList<string>>(7);
				subMap.Add("Value", new string[]{"Value"});
				subMap.Add("StcVariableID", new string[]{"StcVariableID"});
				subMap.Add("PVTSampleGUID", new string[]{"PVTSampleGUID"});
				subMap.Add("SeabedVsFileConfigID", new string[]{"SeabedVsFileConfigID"});
				subMap.Add("RunGUID", new string[]{"RunGUID"});
				subMap.Add("ModelBinaryData", new string[]{"ModelBinaryData"});
				subMap.Add("VariableID", new string[]{"Variable"});

				// The single entry is registered under string.Empty.
				PartToAttributePropertyPairsMap.Add(string.Empty, subMap);
			}

			return PartToAttributePropertyPairsMap;
		}

		protected override void OnUncache()
		{
			base.OnUncache();
			// The flag passed to Variable_RFCCache is ignored; that method only clears the
			// Variable cache.
			Variable_RFCCache(false);
		}

		private static ISelectQuery queryVariable(IModel metaModel, IStructuredQueryFactory factory)
        {
			// The model is compared by reference; a different model instance causes a rebuild that
			// replaces the shared query.
			if (queryVariable_Query != null && metaModel == queryVariable_Model)
            {
                return queryVariable_Query;
            }

			IEntityDefinition entitySensitivityVariableSeabed = metaModel.GetEntity("SensitivityVariableSeabed");
			ISimpleTableReference sensitivityVariableSeabed = factory.CreateSimpleTableReference(entitySensitivityVariableSeabed, "SensitivityVariableSeabed");
			
			// The query selects four attributes: Comment, ExecutionID, Name and StcVariableID.
			IAttributeExpression projection = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entitySensitivityVariableSeabed.GetAttribute("Comment"), sensitivityVariableSeabed), factory.CreateAttributeOperand(entitySensitivityVariableSeabed.GetAttribute("ExecutionID"), sensitivityVariableSeabed), factory.CreateAttributeOperand(entitySensitivityVariableSeabed.GetAttribute("Name"), sensitivityVariableSeabed), factory.CreateAttributeOperand(entitySensitivityVariableSeabed.GetAttribute("StcVariableID"), sensitivityVariableSeabed));
			
			// The filter is StcVariableID = @P1, defined as integer parameter 0 with a default of
			// 0. The Variable getter binds the value of the VariableID column to it.
			queryVariable_Query = factory.CreateSelectQuery(
				projection, 
				sensitivityVariableSeabed, 
				factory.CreateBinaryPredicate(
					factory.CreateAttributeOperand(entitySensitivityVariableSeabed.GetAttribute("StcVariableID"), sensitivityVariableSeabed),
					 PredicateOperator.EQUAL_TO, 
					factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "@P1", 0)),
				null);
			
			queryVariable_Model = metaModel;
			return queryVariable_Query;
		}

		/// <summary>
		/// Returns false for every part name, so no named parts are attached here.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{

			return false;
		}
		
		internal void Variable_RFCCache (bool p)
        {
			Variable_.Uncache();
        }
		

		private void value_Part_Changed(Object source, EventArgs args)
        {
            IDictionaryObjectEx thePart = (IDictionaryObjectEx)source;
            // The cache is cleared only when the COLUMN_CHANGED bit is set in the part's state.
            if ((thePart.State & ImplState.COLUMN_CHANGED) == ImplState.COLUMN_CHANGED)
            {
				Variable_.Uncache();
			}
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null target returns null before any field is visited.
            DoubleValueSeabedImpl implVersionDoubleValue = (DoubleValueSeabedImpl)implVersion;
            if (implVersionDoubleValue == null)
            {
                return null;
            }
            if (Variable != null)
            {
                // The cloning rule for "Variable" decides what happens. Clone assigns a copy made
                // by the visitor, ResolveTo assigns through a callback, and Preserve sets the
                // reference to null. Any other rule leaves the target's Variable unchanged.
                var chasingTechnique = implVersion.GetCloningRule("Variable", cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    SensitivityVariableSeabedImpl referencedVariable = (SensitivityVariableSeabedImpl) Variable;
                    implVersionDoubleValue.Variable = (IImplSensitivityVariable) visitor.Execute(referencedVariable, destinationDataSource);
                }
                if (chasingTechnique == ChasingTechnique.ResolveTo)
                {
                    SensitivityVariableSeabedImpl referencedVariable = (SensitivityVariableSeabedImpl) Variable;
                    // The assignment is deferred to the callback that the visitor invokes with the
                    // resolved object.
                    visitor.Resolve(referencedVariable, destinationDataSource, obj => implVersionDoubleValue.Variable = (SensitivityVariableSeabedImpl) obj);
                }
                if (chasingTechnique == ChasingTechnique.Preserve)
                {
                    implVersionDoubleValue.Variable = null;
                }
            }
            
            return implVersionDoubleValue;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            DoubleValueSeabedImpl impl = null;
            // Creates a new facade object in the destination data source with no initial values,
            // then converts it to its implementation.
            IDomainObject result = ((DoubleValueAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            impl = (DoubleValueSeabedImpl)Accessor.Host.Admin.ToImpl<IImplDoubleValue>(result);

            // Columns are copied only when this instance has a root part. VariableID is not copied
            // here; ExecuteOnDomainObjectFields is where this class sets Variable on another
            // instance.
            if (GetRootPart() != null)
            {
                IDictionaryObjectEx newRootPart = impl.GetRootPart(EntityCreateOption.Create);
                // The new version records versionInfo alongside the copied columns.
                newRootPart.Set("VersionInfo", versionInfo);
                newRootPart.Set("Value", GetRootPart().Get("Value"));
                newRootPart.Set("RunGUID", GetRootPart().Get("RunGUID"));
                newRootPart.Set("ModelBinaryData", GetRootPart().Get("ModelBinaryData"));
                newRootPart.Set("InterstitialPtA", GetRootPart().Get("InterstitialPtA"));
                newRootPart.Set("PVTSampleGUID", GetRootPart().Get("PVTSampleGUID"));
                newRootPart.Set("SeabedVsFileConfigID", GetRootPart().Get("SeabedVsFileConfigID"));
            }

            return impl;
        }
    }
}
