/*
 * Abstract implementation of pipe-base domain objects that stores each scalar property in a column
 * of a root dictionary part. Getters read the part with OnlyIfCached, while setters use
 * ForcePartCreation so that a write can create the part. HeatTransfer is a cached association
 * resolved by foreign key: the setter writes the related object's CT_FKey into HeatTransfer_fk,
 * and the getter loads through heatTransferCache and QueryHeatTransfer, which runs the static
 * query built by GetHeatTransferQuery. Deletion checks cascade to the heat-transfer object, which
 * is locked in the current transaction and gathered into the collection that the base Delete
 * receives.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Implementation class for <see cref="PipeBase"/> domain objects, backed by the data source.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract partial class PipeBaseSeabedImpl : NamedItemSeabedImpl, IImplPipeBase, IEquatable<IImplPipeBase>
    {
        /// <summary>
        /// Wraps an existing root part, passing everything through to the base class.
        /// </summary>
        internal PipeBaseSeabedImpl(
            OdtCacheApi cacheApiInstance,
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor,
            INuDataSource dataSource,
            IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the object from initial value pairs, passing everything through to the base
        /// class.
        /// </summary>
        internal PipeBaseSeabedImpl(
            OdtCacheApi cacheApiInstance,
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor,
            INuDataSource dataSource,
            object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// The value or attribute with name PipeBase.AnnulusFlow
        /// </summary>
        public bool AnnulusFlow
        {
            get
            {
                // The flag is stored as an integer, and any nonzero value reads as true, e.g. a
                // stored 2 gives true; the setter only ever writes 1 or 0.
                int value = GetInt(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Annulus_Flow");
                bool returnValue = false;
                if ((value != 0))
                {
                    returnValue = true;
                }

                return returnValue;
            }

            set
            {
                int valueTemp = 0;
                if (value)
                {
                    valueTemp = 1;
                }

                PutInt(
                    GetRootPart(EntityCreateOption.ForcePartCreation),
                    "CT_Annulus_Flow",
                    valueTemp,
                    false);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.CatalogLabel
        /// </summary>
        public string CatalogLabel
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Catalog_Label");
            }

            set
            {
                PutString(GetRootPart(EntityCreateOption.ForcePartCreation), "CT_Catalog_Label", value, false, 255);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.CatalogName
        /// </summary>
        public string CatalogName
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Catalog_Name");
            }

            set
            {
                PutString(GetRootPart(EntityCreateOption.ForcePartCreation), "CT_Catalog_Name", value, false, 255);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.HeatTransfer
        /// </summary>
        [Cached]
        public IImplPipeHeatTransfer HeatTransfer
        {
            get
            {
                // Passes QueryHeatTransfer to the cache as its loader for the heat-transfer
                // object.
                return heatTransferCache.Get(QueryHeatTransfer);
            }

            set
            {
                // Continues when the new value is null or differs from the current one, so
                // assigning null always rewrites the column; reading this.HeatTransfer here may
                // itself run the query.
                if ((value == null) || (!(value == this.HeatTransfer)))
                {
                    IImplPipeHeatTransfer oldValue = this.HeatTransfer;
                    // Subscribes the new value so that its later deletion clears this object's
                    // cache.
                    this.
                         SubscribeToObjectDeleted(value, this, HeatTransferDeleted);
                    heatTransferCache.Uncache();
                    if (value != null && value.IsGood
                        && ((PipeHeatTransferSeabedImpl)value).GetRootPart(EntityCreateOption.OnlyIfCached) != null)
                    {
                        // The stored link is the related object's CT_FKey integer, which the
                        // getter's query later matches against.
                        PutColumn(
                            GetRootPart(EntityCreateOption.ForcePartCreation),
                            "HeatTransfer_fk",
                            ((PipeHeatTransferSeabedImpl)value).GetRootPart(EntityCreateOption.OnlyIfCached). GetInt("CT_FKey"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.ForcePartCreation), "HeatTransfer_fk", null);
                    }

                    heatTransferCache.Update(value);
                }
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.InnerDiameter
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double InnerDiameter
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Diameter");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.ForcePartCreation), "CT_Diameter", value, false);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.InnerPipeOutsideDiameter
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double InnerPipeOutsideDiameter
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Inside_Pipe_Outside_Diameter");
            }

            set
            {
                PutDouble(
                    GetRootPart(EntityCreateOption.ForcePartCreation),
                    "CT_Inside_Pipe_Outside_Diameter",
                    value,
                    false);
            }
        }

        /// <summary>
        /// Gets the .Net interface type corresponding to the domain object type.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplPipeBase);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.Length
        /// </summary>
        [UnitMeasurement("Length")]
        public double Length
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Section_Length");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.ForcePartCreation), "CT_Section_Length", value, false);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.OuterPipeInsideDiameter
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double OuterPipeInsideDiameter
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Outside_Pipe_Inside_Diameter");
            }

            set
            {
                PutDouble(
                    GetRootPart(EntityCreateOption.ForcePartCreation),
                    "CT_Outside_Pipe_Inside_Diameter",
                    value,
                    false);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.OuterPipeWallThickness
        /// </summary>
        [UnitMeasurement("Tube_Wall_Thickness")]
        public double OuterPipeWallThickness
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Outside_Wall_Thickness");
            }

            set
            {
                PutDouble(
                    GetRootPart(EntityCreateOption.ForcePartCreation),
                    "CT_Outside_Wall_Thickness",
                    value,
                    false);
            }
        }

        /// <summary>
        /// Gets the root part type name of type PipeBase
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                // Builds the type name from DurableId on each read, so the name reflects the
                // concrete object rather than a fixed string.
                return
                    new StringDataModelType(ObjectId.TypeNameOf(this.DurableId));
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.Roughness
        /// </summary>
        [UnitMeasurement("Absolute_Roughness")]
        public double Roughness
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Roughness");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.ForcePartCreation), "CT_Roughness", value, false);
            }
        }

        /// <summary>
        /// The value or attribute with name PipeBase.WallThickness
        /// </summary>
        [UnitMeasurement("Tube_Wall_Thickness")]
        public double WallThickness
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.OnlyIfCached), "CT_Wall_Thickness");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.ForcePartCreation), "CT_Wall_Thickness", value, false);
            }
        }

        /// <summary>
        /// Static handler that routes the deletion notice to the subscribing instance held in
        /// e.TargetObject, passing the deleted object as sender.
        /// </summary>
        private static void HeatTransferDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((PipeBaseSeabedImpl)e.TargetObject).DeletedObjectDispatched(e.DeletedObject, null);
        }

        /// <summary>
        /// Builds a select on PipeBase, aliased t0, that returns HeatTransfer_fk and CT_FKey for
        /// rows whose CT_FKey equals integer parameter 0. The statement is built once and kept in
        /// static fields, and it is rebuilt only when a different model instance is passed.
        /// </summary>
        private static ISelectQuery GetHeatTransferQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (heatTransferQuery != null && model == heatTransferQueryModel)
            {
                return heatTransferQuery;
            }

            IEntityDefinition entityPipeBase = model.GetEntity("PipeBase");

            ISimpleTableReference table0 = queryFactory.CreateSimpleTableReference(entityPipeBase, "t0");

            // The two attribute operands form the selected columns of the query.
            IAttributeExpression expr = queryFactory.CreateAttributeExpression(
                false, 
                false, 
                new IOperand[]
                    {
                        queryFactory.CreateAttributeOperand(
                            entityPipeBase.GetAttribute("HeatTransfer_fk"), 
                            table0),
                        queryFactory.CreateAttributeOperand(
                            entityPipeBase.GetAttribute("CT_FKey"), 
                            table0)
                    });
            // Parameter index 0 is filled by the value operand that QueryHeatTransfer supplies
            // when it runs the query.
            heatTransferQuery = queryFactory.CreateSelectQuery(
                expr, 
                table0, 
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(
                        entityPipeBase.GetAttribute("CT_FKey"), 
                        table0), 
                    PredicateOperator.EQUAL_TO, 
                    queryFactory.CreateParameterOperand(
                        0, 
                        QueryDataTypes.INTEGER, 
                        "Model_Application_Root", 
                        0)), 
                null);
            heatTransferQueryModel = model;
            return heatTransferQuery;
        }

        /// <summary>
        /// It indicates whether this object can be deleted or not.
        /// </summary>
        /// <returns>
        /// True if this object can be deleted.
        /// </returns>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> acc)
        {
            // The accessor's own check runs first; if it refuses, nothing is locked or collected.
            if (!((PipeBaseSeabedImplAccessor)this.GetImplAccessor<IImplPipeBase>(this.DataSource)).CanDelete(this))
            {
                return false;
            }
            else
            {
                // The transaction for the default context is used below to lock the dependent
                // heat-transfer object.
                INuTransaction transaction = NuDataManager.TransactionManager.GetCurrent((object)OdtTransactionManager.DefaultCurrentContext);
                // A linked heat-transfer object must itself be deletable; if it is, it is locked
                // and added to acc, and if not, the whole deletion is refused.
                if (this.HeatTransfer != null)
                {
                    if (((PipeHeatTransferSeabedImpl)this.HeatTransfer).CanDelete(acc))
                    {
                        transaction.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(this.HeatTransfer) });
                        acc.Add((AbstractDOGObject)this.HeatTransfer);

                    }
                    else
                    {
                        return false;
                    }
                }

                // The base checks run last, after acc already holds the dependent heat-transfer
                // object.
                return base.CanDelete(acc);
            }
        }

        /// <summary>
        /// Deletes this object together with its dependent objects, if they can all be deleted.
        /// </summary>
        /// <returns>
        /// True if the object is deleted.
        /// </returns>
        internal override bool Delete()
        {
            // A fresh collection is used for each call; CanDelete fills it with dependents, and
            // base.Delete receives it.
            DomainObjectCollection<AbstractDOGObject> acc = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(acc))
            {
                return false;
            }
            else
            {
                return base.Delete(acc);
            }
        }

        /// <summary>
        /// Delegates to object equality, so both equality paths give the same result.
        /// </summary>
        bool IEquatable<IImplPipeBase>.Equals(IImplPipeBase other)
        {
            return this.Equals((object)other);
        }
    }
}
