using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>RodPumpSeabedImplAccessor</b> is the implementation accessor for IImplRodPump mapped to the Seabed data store.
    /// </summary>
    [Description("<b>RodPumpSeabedImplAccessor</b> is the implementation accessor for IImplRodPump mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class RodPumpSeabedImplAccessor : ImplAccessor< IImplRodPump >, 
        IAbstractEntityImplAccessor<IImplEquipment>
        , IAbstractEntityImplAccessor<IImplNamedItem>
        , IAbstractEntityImplAccessor<IImplModelItem>
    {
        private static StringDataModelType s_dataModelType = new StringDataModelType( "RodPump" );

        private RodPumpSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService< AbstractDOGObject > associationService) : base( dataSource, host, associationService )
        {
            ImplRemoving += OnRodPumpbedImplRemoving;
        }

        protected override StringDataModelType  DataModelType { get { return s_dataModelType; } }

        internal bool OnRodPumpImplRemoving(IImplRodPump impl)
        {
            return OnImplRemoving(impl);
        }

        #region RodPumpSeabedImplAccessor Factory

        internal static RodPumpSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService< AbstractDOGObject > associationService)
        {
            return new RodPumpSeabedImplAccessor( dataSource, host, associationService);
        }

        #endregion RodPumpSeabedImplAccessor Factory

        #region RodPumpSeabedImplAccessor Methods

        #region  IAbstractEntityImplAccessor Members

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        #endregion  IAbstractEntityImplAccessor Members

        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("ApiGravity" == propertyName) { partName = null; attributeNames = new string[] { "ApiGravity" }; return true; }
            if ("BasisType" == propertyName) { partName = null; attributeNames = new string[] { "BasisType" }; return true; }
            if ("FreeGasToDischarge" == propertyName) {
                partName = null; attributeNames = new string[] { "FreeGasToDischarge" }; return true; }
            if ("GasOilRatio" == propertyName) {
                partName = null; attributeNames = new string[] { "GasOilRatio" }; return true; }
            if ("GasSeparatorEfficiency" == propertyName) {
                partName = null; attributeNames = new string[] { "GasSeparatorEfficiency" }; return true; }
            if ("GasSpecificGravity" == propertyName) {
                partName = null; attributeNames = new string[] { "GasSpecificGravity" }; return true; }
            if ("HasGasRecombinedAtWellHead" == propertyName) {
                partName = null; attributeNames = new string[] { "HasGasRecombinedAtWellHead" }; return true; }
            if ("HasGasSeparator" == propertyName) {
                partName = null; attributeNames = new string[] { "HasGasSeparator" }; return true; }
            if ("MaxDP" == propertyName) {
                partName = null; attributeNames = new string[] { "MaxDP" }; return true; }
            if ("MaxPower" == propertyName) {
                partName = null; attributeNames = new string[] { "MaxPower" }; return true; }
            if ("NominalFlowRate" == propertyName) {
                partName = null; attributeNames = new string[] { "NominalFlowRate" }; return true; }
            if ("PlungerDiameter" == propertyName) {
                partName = null; attributeNames = new string[] { "PlungerDiameter" }; return true; }
            if ("PumpEfficiency" == propertyName) {
                partName = null; attributeNames = new string[] { "PumpEfficiency" }; return true; }
            if ("RodDiameter" == propertyName) {
                partName = null; attributeNames = new string[] { "RodDiameter" }; return true; }
            if ("SlipCoefficient" == propertyName) {
                partName = null; attributeNames = new string[] { "SlipCoefficient" }; return true; }
            if ("StrokeLength" == propertyName) {
                partName = null; attributeNames = new string[] { "StrokeLength" }; return true; }
            if ("StrokesPerMinute" == propertyName) {
                partName = null; attributeNames = new string[] { "StrokesPerMinute" }; return true; }
            if ("UseViscosityCorrection" == propertyName) {
                partName = null; attributeNames = new string[] { "UseViscosityCorrection" }; return true; }
            if ("DurableId" == propertyName) {
                partName = null; attributeNames = new string[] { "DurableId" }; return true; }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDefinition = metaModel.GetEntity("RodPump");
ISimpleTableReference rootTableReference = getSimpleTableReference("root", entityDefinition);
return new string[] { };
        }

        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        private void OnRodPumpbedImplRemoving(object sender, ImplDeletingEventArgs<IImplRodPump> e)
        {
    RodPump facade = Host.Admin.ToFacade<RodPump>(e.Impl);
var accessor = (Accessor<RodPump, IImplRodPump>) Host.Admin.GetFacadeAccessor( e.Impl );
            if ((facade != null) && ( !accessor.OnFacadeDeleting( facade ) ))
                e.SetCancelled();
        }

        protected override IImplRodPump MakeNewImpl( IDictionaryObjectEx rootPart)
        {
            IImplRodPump impl = new RodPumpSeabedImpl( Cache, this, DataSource, ( DataObject )rootPart );
            ImplCache.Register( impl );
            Host.Admin.ToFacade<RodPump>(impl);
            return impl;
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl( IDictionaryObjectEx initValues )
        {
            return MakeNewImpl( initValues );
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl( IDictionaryObjectEx initValues )
        {
            return MakeNewImpl( initValues );
        }

        protected override IImplRodPump MakeNewImpl(object[] initValuePairs)
        {
            return new RodPumpSeabedImpl( Cache, this, DataSource, initValuePairs );

        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx initValues )
        {
            return MakeNewImpl( initValues );
        }

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        public override bool DeleteImpl(IImplRodPump impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((RodPumpSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            protected override string RootEntityTypeName
            {
                get { return "RodPump"; }
            }

            protected  IConditional GetBasisType( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.BasisType.Operator == PredicateOperator.IS_NULL || criteria.BasisType.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("BasisType"),rootTableReference), criteria.BasisType.Operator);
        return condition;
    }
    else if (criteria.BasisType.Operator != PredicateOperator.BETWEEN && criteria.BasisType.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("BasisType"),rootTableReference), criteria.BasisType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "RodPumpPerformanceDataBasisType"));
        if (criteria.BasisType.SetConstraintValues != null)
        {
            string[] enumValues = new string[criteria.BasisType.SetConstraintValues.Count];
            int i = 0;
           
            foreach (object o in criteria.BasisType.SetConstraintValues)
            {
                enumValues[i++] = RodPumpSeabedImpl.ConvertToString((RodPumpPerformanceDataBasisType)o);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(enumValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(RodPumpSeabedImpl.ConvertToString(criteria.BasisType.SingletonConstraintValue))));
        }
        return condition;
    }
    return condition;
}

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            private static string[] ms_ConcreteSubtypeNames = { "RodPump" };

            protected  IConditional GetGasSeparatorEfficiency( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NULL || criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("GasSeparatorEfficiency"),rootTableReference), criteria.GasSeparatorEfficiency.Operator);
        return condition;
    }
    else if (criteria.GasSeparatorEfficiency.Operator != PredicateOperator.BETWEEN && criteria.GasSeparatorEfficiency.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("GasSeparatorEfficiency"),rootTableReference), criteria.GasSeparatorEfficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.GasSeparatorEfficiency.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasSeparatorEfficiency.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasSeparatorEfficiency.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetHasGasRecombinedAtWellHead( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.HasGasRecombinedAtWellHead.Operator == PredicateOperator.IS_NULL || criteria.HasGasRecombinedAtWellHead.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("HasGasRecombinedAtWellHead"),rootTableReference), criteria.HasGasRecombinedAtWellHead.Operator);
        return condition;
    }
    else if (criteria.HasGasRecombinedAtWellHead.Operator != PredicateOperator.BETWEEN && criteria.HasGasRecombinedAtWellHead.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("HasGasRecombinedAtWellHead"),rootTableReference), criteria.HasGasRecombinedAtWellHead.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "NamedItemBoolean"));
        if (criteria.HasGasRecombinedAtWellHead.SetConstraintValues != null)
        {
            int[] enumValues = new int[criteria.HasGasRecombinedAtWellHead.SetConstraintValues.Count];
            int i = 0;
           
            foreach (object o in criteria.HasGasRecombinedAtWellHead.SetConstraintValues)
            {
                enumValues[i++] = NamedItemSeabedImpl.ConvertToInt32Internal((bool)o);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(enumValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.HasGasRecombinedAtWellHead.SingletonConstraintValue))));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetHasGasSeparator( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.HasGasSeparator.Operator == PredicateOperator.IS_NULL || criteria.HasGasSeparator.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("HasGasSeparator"),rootTableReference), criteria.HasGasSeparator.Operator);
        return condition;
    }
    else if (criteria.HasGasSeparator.Operator != PredicateOperator.BETWEEN && criteria.HasGasSeparator.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("HasGasSeparator"),rootTableReference), criteria.HasGasSeparator.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "NamedItemBoolean"));
        if (criteria.HasGasSeparator.SetConstraintValues != null)
        {
            int[] enumValues = new int[criteria.HasGasSeparator.SetConstraintValues.Count];
            int i = 0;
           
            foreach (object o in criteria.HasGasSeparator.SetConstraintValues)
            {
                enumValues[i++] = NamedItemSeabedImpl.ConvertToInt32Internal((bool)o);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(enumValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.HasGasSeparator.SingletonConstraintValue))));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetMaxDP( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.MaxDP.Operator == PredicateOperator.IS_NULL || criteria.MaxDP.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("MaxDP"),rootTableReference), criteria.MaxDP.Operator);
        return condition;
    }
    else if (criteria.MaxDP.Operator != PredicateOperator.BETWEEN && criteria.MaxDP.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("MaxDP"),rootTableReference), criteria.MaxDP.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.MaxDP.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxDP.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxDP.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetMaxPower( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.MaxPower.Operator == PredicateOperator.IS_NULL || criteria.MaxPower.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("MaxPower"),rootTableReference), criteria.MaxPower.Operator);
        return condition;
    }
    else if (criteria.MaxPower.Operator != PredicateOperator.BETWEEN && criteria.MaxPower.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("MaxPower"),rootTableReference), criteria.MaxPower.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.MaxPower.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxPower.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxPower.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetNominalFlowRate( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.NominalFlowRate.Operator == PredicateOperator.IS_NULL || criteria.NominalFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("NominalFlowRate"),rootTableReference), criteria.NominalFlowRate.Operator);
        return condition;
    }
    else if (criteria.NominalFlowRate.Operator != PredicateOperator.BETWEEN && criteria.NominalFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("NominalFlowRate"),rootTableReference), criteria.NominalFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.NominalFlowRate.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.NominalFlowRate.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NominalFlowRate.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetPlungerDiameter( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.PlungerDiameter.Operator == PredicateOperator.IS_NULL || criteria.PlungerDiameter.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("PlungerDiameter"),rootTableReference), criteria.PlungerDiameter.Operator);
        return condition;
    }
    else if (criteria.PlungerDiameter.Operator != PredicateOperator.BETWEEN && criteria.PlungerDiameter.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("PlungerDiameter"),rootTableReference), criteria.PlungerDiameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.PlungerDiameter.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PlungerDiameter.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PlungerDiameter.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetPumpEfficiency( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.PumpEfficiency.Operator == PredicateOperator.IS_NULL || criteria.PumpEfficiency.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("PumpEfficiency"),rootTableReference), criteria.PumpEfficiency.Operator);
        return condition;
    }
    else if (criteria.PumpEfficiency.Operator != PredicateOperator.BETWEEN && criteria.PumpEfficiency.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("PumpEfficiency"),rootTableReference), criteria.PumpEfficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.PumpEfficiency.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PumpEfficiency.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PumpEfficiency.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetRodDiameter( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.RodDiameter.Operator == PredicateOperator.IS_NULL || criteria.RodDiameter.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("RodDiameter"),rootTableReference), criteria.RodDiameter.Operator);
        return condition;
    }
    else if (criteria.RodDiameter.Operator != PredicateOperator.BETWEEN && criteria.RodDiameter.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("RodDiameter"),rootTableReference), criteria.RodDiameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.RodDiameter.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.RodDiameter.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.RodDiameter.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetSlipCoefficient( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.SlipCoefficient.Operator == PredicateOperator.IS_NULL || criteria.SlipCoefficient.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("SlipCoefficient"),rootTableReference), criteria.SlipCoefficient.Operator);
        return condition;
    }
    else if (criteria.SlipCoefficient.Operator != PredicateOperator.BETWEEN && criteria.SlipCoefficient.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("SlipCoefficient"),rootTableReference), criteria.SlipCoefficient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.SlipCoefficient.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SlipCoefficient.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SlipCoefficient.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetStrokeLength( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.StrokeLength.Operator == PredicateOperator.IS_NULL || criteria.StrokeLength.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("StrokeLength"),rootTableReference), criteria.StrokeLength.Operator);
        return condition;
    }
    else if (criteria.StrokeLength.Operator != PredicateOperator.BETWEEN && criteria.StrokeLength.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("StrokeLength"),rootTableReference), criteria.StrokeLength.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.StrokeLength.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.StrokeLength.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StrokeLength.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetStrokesPerMinute( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.StrokesPerMinute.Operator == PredicateOperator.IS_NULL || criteria.StrokesPerMinute.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("StrokesPerMinute"),rootTableReference), criteria.StrokesPerMinute.Operator);
        return condition;
    }
    else if (criteria.StrokesPerMinute.Operator != PredicateOperator.BETWEEN && criteria.StrokesPerMinute.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("StrokesPerMinute"),rootTableReference), criteria.StrokesPerMinute.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoublePrecisionFloatingPointNumber"));
        if (criteria.StrokesPerMinute.SetConstraintValues != null)
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.StrokesPerMinute.SetConstraintValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StrokesPerMinute.SingletonConstraintValue)));
        }
        return condition;
    }
    return condition;
}

            protected  IConditional GetUseViscosityCorrection( RodPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
{
     IConditional condition = null;
     ISimpleTableReference rootTableReference = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    if (criteria.UseViscosityCorrection.Operator == PredicateOperator.IS_NULL || criteria.UseViscosityCorrection.Operator == PredicateOperator.IS_NOT_NULL)
    {
        condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("UseViscosityCorrection"),rootTableReference), criteria.UseViscosityCorrection.Operator);
        return condition;
    }
    else if (criteria.UseViscosityCorrection.Operator != PredicateOperator.BETWEEN && criteria.UseViscosityCorrection.Operator != PredicateOperator.NOT_BETWEEN)
    {
        condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("UseViscosityCorrection"),rootTableReference), criteria.UseViscosityCorrection.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "NamedItemBoolean"));
        if (criteria.UseViscosityCorrection.SetConstraintValues != null)
        {
            int[] enumValues = new int[criteria.UseViscosityCorrection.SetConstraintValues.Count];
            int i = 0;
           
            foreach (object o in criteria.UseViscosityCorrection.SetConstraintValues)
            {
                enumValues[i++] = NamedItemSeabedImpl.ConvertToInt32Internal((bool)o);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(enumValues)));
        }
        else
        {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseViscosityCorrection.SingletonConstraintValue))));
        }
        return condition;
    }
    return condition;
}

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDefinition = Model.GetEntity( "RodPump" );
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand( entityDefinition.GetAttribute("DurableId"), GetSimpleTableReference("root", entityDefinition) ) }; ;
            }

            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
{
     IStructuredQueryFactory structuredQueryFactory = new StructuredQueryFactory();

     RodPumpAccessor.QueryCriteria criteria = (RodPumpAccessor.QueryCriteria)xcriteria;
     bool useFrozenSet = true;
     if (((RodPumpAccessor.QueryCriteria) criteria).GasSeparatorEfficiency != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).GasSeparatorEfficiency.Operator != null
)
        {
            AddIfNonNull(conditions, GetGasSeparatorEfficiency(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference1 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference1.QueryEntity.GetAttribute("GasSeparatorEfficiency"),attributeTableReference1), ((RodPumpAccessor.QueryCriteria) criteria).GasSeparatorEfficiency.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).GasSeparatorEfficiency.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).HasGasSeparator != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).HasGasSeparator.Operator != null
)
        {
            AddIfNonNull(conditions, GetHasGasSeparator(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference2 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference2.QueryEntity.GetAttribute("HasGasSeparator"),attributeTableReference2), ((RodPumpAccessor.QueryCriteria) criteria).HasGasSeparator.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).HasGasSeparator.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).HasGasRecombinedAtWellHead != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).HasGasRecombinedAtWellHead.Operator != null
)
        {
            AddIfNonNull(conditions, GetHasGasRecombinedAtWellHead(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference3 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference3.QueryEntity.GetAttribute("HasGasRecombinedAtWellHead"),attributeTableReference3), ((RodPumpAccessor.QueryCriteria) criteria).HasGasRecombinedAtWellHead.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).HasGasRecombinedAtWellHead.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).NominalFlowRate != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).NominalFlowRate.Operator != null
)
        {
            AddIfNonNull(conditions, GetNominalFlowRate(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference4 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference4.QueryEntity.GetAttribute("NominalFlowRate"),attributeTableReference4), ((RodPumpAccessor.QueryCriteria) criteria).NominalFlowRate.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).NominalFlowRate.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).UseViscosityCorrection != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).UseViscosityCorrection.Operator != null
)
        {
            AddIfNonNull(conditions, GetUseViscosityCorrection(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference5 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference5.QueryEntity.GetAttribute("UseViscosityCorrection"),attributeTableReference5), ((RodPumpAccessor.QueryCriteria) criteria).UseViscosityCorrection.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).UseViscosityCorrection.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).MaxDP != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).MaxDP.Operator != null
)
        {
            AddIfNonNull(conditions, GetMaxDP(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference6 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference6.QueryEntity.GetAttribute("MaxDP"),attributeTableReference6), ((RodPumpAccessor.QueryCriteria) criteria).MaxDP.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).MaxDP.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).MaxPower != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).MaxPower.Operator != null
)
        {
            AddIfNonNull(conditions, GetMaxPower(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference7 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference7.QueryEntity.GetAttribute("MaxPower"),attributeTableReference7), ((RodPumpAccessor.QueryCriteria) criteria).MaxPower.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).MaxPower.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).RodDiameter != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).RodDiameter.Operator != null
)
        {
            AddIfNonNull(conditions, GetRodDiameter(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference8 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference8.QueryEntity.GetAttribute("RodDiameter"),attributeTableReference8), ((RodPumpAccessor.QueryCriteria) criteria).RodDiameter.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).RodDiameter.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).BasisType != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).BasisType.Operator != null
)
        {
            AddIfNonNull(conditions, GetBasisType(criteria, parameterBindings));
        }
            if (((RodPumpAccessor.QueryCriteria) criteria).BasisType.Ordering != Ordering.None
)
                throw new NotSupportedException();
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).SlipCoefficient != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).SlipCoefficient.Operator != null
)
        {
            AddIfNonNull(conditions, GetSlipCoefficient(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference10 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference10.QueryEntity.GetAttribute("SlipCoefficient"),attributeTableReference10), ((RodPumpAccessor.QueryCriteria) criteria).SlipCoefficient.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).SlipCoefficient.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).PumpEfficiency != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).PumpEfficiency.Operator != null
)
        {
            AddIfNonNull(conditions, GetPumpEfficiency(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference11 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference11.QueryEntity.GetAttribute("PumpEfficiency"),attributeTableReference11), ((RodPumpAccessor.QueryCriteria) criteria).PumpEfficiency.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).PumpEfficiency.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).StrokesPerMinute != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).StrokesPerMinute.Operator != null
)
        {
            AddIfNonNull(conditions, GetStrokesPerMinute(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference12 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference12.QueryEntity.GetAttribute("StrokesPerMinute"),attributeTableReference12), ((RodPumpAccessor.QueryCriteria) criteria).StrokesPerMinute.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).StrokesPerMinute.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).StrokeLength != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).StrokeLength.Operator != null
)
        {
            AddIfNonNull(conditions, GetStrokeLength(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference13 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference13.QueryEntity.GetAttribute("StrokeLength"),attributeTableReference13), ((RodPumpAccessor.QueryCriteria) criteria).StrokeLength.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).StrokeLength.OrderRank);
    }
     if (((RodPumpAccessor.QueryCriteria) criteria).PlungerDiameter != null
)
    {
            if (((RodPumpAccessor.QueryCriteria) criteria).PlungerDiameter.Operator != null
)
        {
            AddIfNonNull(conditions, GetPlungerDiameter(criteria, parameterBindings));
        }
    ISimpleTableReference attributeTableReference14 = GetSimpleTableReference( "root", Model.GetEntity( "RodPump" ) );
    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(attributeTableReference14.QueryEntity.GetAttribute("PlungerDiameter"),attributeTableReference14), ((RodPumpAccessor.QueryCriteria) criteria).PlungerDiameter.Ordering, ((RodPumpAccessor.QueryCriteria) criteria).PlungerDiameter.OrderRank);
    }
     useFrozenSet = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
     this.TableReferences["root"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("RodPump"), "root");
     IEntityDefinition attributeEntity = Model.GetEntity("RodPump");
     ISimpleTableReference attributeTableReference = GetSimpleTableReference("root", attributeEntity);
     return useFrozenSet;

}
        }
        #endregion RodPumpSeabedImplAccessor Methods
    }
}
