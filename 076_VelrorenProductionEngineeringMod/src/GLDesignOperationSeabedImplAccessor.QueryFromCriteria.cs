/*
 * Turns a GL design operation query criteria object into query conditions, parameter bindings and
 * result ordering, then passes the same inputs to the single-branch operation query processor it
 * derives from so that the inherited criteria are handled as well. Criterion properties are
 * visited in a fixed order. When a property is set and has an operator, its Get builder produces a
 * conditional that is handed to AddIfNonNull. Single-attribute properties also build an attribute
 * operand over one table reference and pass it, with their Ordering and OrderRank, to
 * AddOrderingIfNotNone. Every builder and the base call share the conditions and parameterBindings
 * lists, and the method returns the base call's result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
#region ImplAccessor

        public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
		/// <summary><c>QueryProcessor</c> constructs an SQL query from an AbstractQueryCriteria instance.</summary>
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            
            /// <summary><c>MakeQueryFromCriteria</c> adds field selections and conditions details to the query, injects field semantics and any necessary outer joins to model entities in other tables, and computes result-set ordering.  <c>MakeQueryFromCriteria</c> is used internally by the accessor.</summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
            #region Query Construction from Query Criteria
            
              IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
              // The cast has no type check, so criteria of any other type throw
              // InvalidCastException here. A null xcriteria casts to null, and then the first
              // property read below throws NullReferenceException, before any condition or
              // ordering is recorded.
              GLDesignOperationAccessor.QueryCriteria criteria = (GLDesignOperationAccessor.QueryCriteria)xcriteria;
              
              bool top = true;
            
              #region Non inherited semantics
              
              #region Field OutletPressure [single attribute data]
              // A null criterion skips the whole block, so neither a condition nor an ordering is
              // recorded for OutletPressure. Sorting for this field is done on attribute a.aLOWP_
              // of the table reference looked up with key G.sbiIID_ and the entity from
              // Model.GetEntity(d.dcIID).
              if(criteria.OutletPressure != null) {
                // The filter and the ordering are independent of each other. A null Operator skips
                // only the condition, while the ordering call after this if still runs, so a
                // caller can sort by OutletPressure without filtering on it.
                if(criteria.OutletPressure.Operator != null) {
                    // GetOutletPressure gets the same parameterBindings list that every other
                    // field builder and the base call get. Whatever bindings the builders record
                    // therefore collect in one list, in the order the fields are visited here.
                    AddIfNonNull(conditions, GetOutletPressure(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aLOWP_), tblReference), criteria.OutletPressure.Ordering, criteria.OutletPressure.OrderRank);
                }
              #endregion
              #region Field MaxInjectonTVD [single attribute data]
              // MaxInjectonTVD follows the same steps as OutletPressure, ordering on attribute
              // a.aLVD_. Every single-attribute block calls GetSimpleTableReference with the same
              // key and entity, so all orderings built in this class refer to one table reference.
              if(criteria.MaxInjectonTVD != null) {
                if(criteria.MaxInjectonTVD.Operator != null) {
                    AddIfNonNull(conditions, GetMaxInjectonTVD(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aLVD_), tblReference), criteria.MaxInjectonTVD.Ordering, criteria.MaxInjectonTVD.OrderRank);
                }
              #endregion
              #region Field LiquidLevelTop [single attribute data]
              // LiquidLevelTop orders on attribute a.aLCC_. Its ordering call runs whenever the
              // criterion is non-null, whether or not it also filters.
              if(criteria.LiquidLevelTop != null) {
                if(criteria.LiquidLevelTop.Operator != null) {
                    // The conditional is built from the whole criteria object, not only from
                    // LiquidLevelTop, and the builder returns it. AddIfNonNull decides what
                    // reaches the conditions list.
                    AddIfNonNull(conditions, GetLiquidLevelTop(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aLCC_), tblReference), criteria.LiquidLevelTop.Ordering, criteria.LiquidLevelTop.OrderRank);
                }
              #endregion
              #region Field KickoffPressure [single attribute data]
              // KickoffPressure maps to attribute a.aKBHP_ for ordering. Set with an Operator and
              // Ordering.None, it only filters. Set with a null Operator, it only passes its
              // Ordering and OrderRank on.
              if(criteria.KickoffPressure != null) {
                if(criteria.KickoffPressure.Operator != null) {
                    AddIfNonNull(conditions, GetKickoffPressure(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aKBHP_), tblReference), criteria.KickoffPressure.Ordering, criteria.KickoffPressure.OrderRank);
                }
              #endregion
              #region Field OperatingInjPressure [single attribute data]
              // OperatingInjPressure orders on attribute a.aOPP_ and filters through
              // GetOperatingInjPressure when an operator is present.
              if(criteria.OperatingInjPressure != null) {
                if(criteria.OperatingInjPressure.Operator != null) {
                    AddIfNonNull(conditions, GetOperatingInjPressure(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aOPP_), tblReference), criteria.OperatingInjPressure.Ordering, criteria.OperatingInjPressure.OrderRank);
                }
              #endregion
              #region Field UnloadingProdPressure [single attribute data]
              // UnloadingProdPressure uses attribute a.aTHPV_ for its ordering operand.
              if(criteria.UnloadingProdPressure != null) {
                if(criteria.UnloadingProdPressure.Operator != null) {
                    AddIfNonNull(conditions, GetUnloadingProdPressure(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aTHPV_), tblReference), criteria.UnloadingProdPressure.Ordering, criteria.UnloadingProdPressure.OrderRank);
                }
              #endregion
              #region Field OperatingProdPressure [single attribute data]
              // OperatingProdPressure uses attribute a.aOTHP_. Its condition is handed to
              // AddIfNonNull before its ordering is built, the same order every block here uses.
              if(criteria.OperatingProdPressure != null) {
                if(criteria.OperatingProdPressure.Operator != null) {
                    AddIfNonNull(conditions, GetOperatingProdPressure(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aOTHP_), tblReference), criteria.OperatingProdPressure.Ordering, criteria.OperatingProdPressure.OrderRank);
                }
              #endregion
              #region Field TargetInjectionRate [single attribute data]
              // TargetInjectionRate orders on attribute a.aTINJFLT_ of the shared table reference.
              if(criteria.TargetInjectionRate != null) {
                if(criteria.TargetInjectionRate.Operator != null) {
                    AddIfNonNull(conditions, GetTargetInjectionRate(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aTINJFLT_), tblReference), criteria.TargetInjectionRate.Ordering, criteria.TargetInjectionRate.OrderRank);
                }
              #endregion
              #region Field SurfaceGasTemperature [single attribute data]
              // SurfaceGasTemperature orders on attribute a.aTGSF_.
              if(criteria.SurfaceGasTemperature != null) {
                if(criteria.SurfaceGasTemperature.Operator != null) {
                    AddIfNonNull(conditions, GetSurfaceGasTemperature(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aTGSF_), tblReference), criteria.SurfaceGasTemperature.Ordering, criteria.SurfaceGasTemperature.OrderRank);
                }
              #endregion
              #region Field GasSpecificGravity [single attribute data]
              // GasSpecificGravity orders on attribute a.aSGG_. It is handled by the same three
              // steps: skip when null, filter when an operator is set, then pass the ordering.
              if(criteria.GasSpecificGravity != null) {
                if(criteria.GasSpecificGravity.Operator != null) {
                    AddIfNonNull(conditions, GetGasSpecificGravity(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aSGG_), tblReference), criteria.GasSpecificGravity.Ordering, criteria.GasSpecificGravity.OrderRank);
                }
              #endregion
              #region Field UnloadingGradient [single attribute data]
              // UnloadingGradient orders on attribute a.aUNLDGRAD_.
              if(criteria.UnloadingGradient != null) {
                if(criteria.UnloadingGradient.Operator != null) {
                    AddIfNonNull(conditions, GetUnloadingGradient(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aUNLDGRAD_), tblReference), criteria.UnloadingGradient.Ordering, criteria.UnloadingGradient.OrderRank);
                }
              #endregion
              #region Field MinValveSpacing [single attribute data]
              // MinValveSpacing orders on attribute a.aVSPC_. BracketingSpacing further down uses
              // a different attribute, a.aVSPCBRCF_, so the two are sorted independently.
              if(criteria.MinValveSpacing != null) {
                if(criteria.MinValveSpacing.Operator != null) {
                    AddIfNonNull(conditions, GetMinValveSpacing(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aVSPC_), tblReference), criteria.MinValveSpacing.Ordering, criteria.MinValveSpacing.OrderRank);
                }
              #endregion
              #region Field MinValveInjectionDP [single attribute data]
              // MinValveInjectionDP orders on attribute a.aVDP_.
              if(criteria.MinValveInjectionDP != null) {
                if(criteria.MinValveInjectionDP.Operator != null) {
                    AddIfNonNull(conditions, GetMinValveInjectionDP(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aVDP_), tblReference), criteria.MinValveInjectionDP.Ordering, criteria.MinValveInjectionDP.OrderRank);
                }
              #endregion
              #region Field MinUnloadingLiqRate [single attribute data]
              // MinUnloadingLiqRate orders on attribute a.aMINLQ_.
              if(criteria.MinUnloadingLiqRate != null) {
                if(criteria.MinUnloadingLiqRate.Operator != null) {
                    AddIfNonNull(conditions, GetMinUnloadingLiqRate(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aMINLQ_), tblReference), criteria.MinUnloadingLiqRate.Ordering, criteria.MinUnloadingLiqRate.OrderRank);
                }
              #endregion
              #region Field BracketingSpacing [single attribute data]
              // BracketingSpacing orders on attribute a.aVSPCBRCF_.
              if(criteria.BracketingSpacing != null) {
                if(criteria.BracketingSpacing.Operator != null) {
                    AddIfNonNull(conditions, GetBracketingSpacing(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aVSPCBRCF_), tblReference), criteria.BracketingSpacing.Ordering, criteria.BracketingSpacing.OrderRank);
                }
              #endregion
              #region Field UseBracketingOption [single attribute data]
              // UseBracketingOption goes through the same single-attribute path, with attribute
              // a.aUBRA_ as its ordering operand.
              if(criteria.UseBracketingOption != null) {
                if(criteria.UseBracketingOption.Operator != null) {
                    AddIfNonNull(conditions, GetUseBracketingOption(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aUBRA_), tblReference), criteria.UseBracketingOption.Ordering, criteria.UseBracketingOption.OrderRank);
                }
              #endregion
              #region Field LiquidProdRate [single attribute data]
              // LiquidProdRate orders on attribute a.aLR_.
              if(criteria.LiquidProdRate != null) {
                if(criteria.LiquidProdRate.Operator != null) {
                    AddIfNonNull(conditions, GetLiquidProdRate(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aLR_), tblReference), criteria.LiquidProdRate.Ordering, criteria.LiquidProdRate.OrderRank);
                }
              #endregion
              #region Field PressureDrop [single attribute data]
              // PressureDrop orders on attribute a.aPD_.
              if(criteria.PressureDrop != null) {
                if(criteria.PressureDrop.Operator != null) {
                    AddIfNonNull(conditions, GetPressureDrop(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aPD_), tblReference), criteria.PressureDrop.Ordering, criteria.PressureDrop.OrderRank);
                }
              #endregion
              #region Field LoadingDP [single attribute data]
              // LoadingDP orders on attribute a.aLADP_.
              if(criteria.LoadingDP != null) {
                if(criteria.LoadingDP.Operator != null) {
                    AddIfNonNull(conditions, GetLoadingDP(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aLADP_), tblReference), criteria.LoadingDP.Ordering, criteria.LoadingDP.OrderRank);
                }
              #endregion
              #region Field SurfaceClosePD [single attribute data]
              // SurfaceClosePD orders on attribute a.aSCLPD_. MinSurfaceClosePD, next, sorts on a
              // separate attribute.
              if(criteria.SurfaceClosePD != null) {
                if(criteria.SurfaceClosePD.Operator != null) {
                    AddIfNonNull(conditions, GetSurfaceClosePD(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aSCLPD_), tblReference), criteria.SurfaceClosePD.Ordering, criteria.SurfaceClosePD.OrderRank);
                }
              #endregion
              #region Field MinSurfaceClosePD [single attribute data]
              // MinSurfaceClosePD orders on attribute a.aHTP78_.
              if(criteria.MinSurfaceClosePD != null) {
                if(criteria.MinSurfaceClosePD.Operator != null) {
                    AddIfNonNull(conditions, GetMinSurfaceClosePD(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aHTP78_), tblReference), criteria.MinSurfaceClosePD.Ordering, criteria.MinSurfaceClosePD.OrderRank);
                }
              #endregion
              #region Field LocatingDpValve [single attribute data]
              // LocatingDpValve orders on attribute a.aLROFFS_.
              if(criteria.LocatingDpValve != null) {
                if(criteria.LocatingDpValve.Operator != null) {
                    AddIfNonNull(conditions, GetLocatingDpValve(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aLROFFS_), tblReference), criteria.LocatingDpValve.Ordering, criteria.LocatingDpValve.OrderRank);
                }
              #endregion
              #region Field TransferFactorpProd [single attribute data]
              // TransferFactorpProd orders on attribute a.aTRANF_. The similarly named
              // TransferFactorpProdpInj, next, uses attribute a.aCF_ instead.
              if(criteria.TransferFactorpProd != null) {
                if(criteria.TransferFactorpProd.Operator != null) {
                    AddIfNonNull(conditions, GetTransferFactorpProd(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aTRANF_), tblReference), criteria.TransferFactorpProd.Ordering, criteria.TransferFactorpProd.OrderRank);
                }
              #endregion
              #region Field TransferFactorpProdpInj [single attribute data]
              // TransferFactorpProdpInj orders on attribute a.aCF_.
              if(criteria.TransferFactorpProdpInj != null) {
                if(criteria.TransferFactorpProdpInj.Operator != null) {
                    AddIfNonNull(conditions, GetTransferFactorpProdpInj(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aCF_), tblReference), criteria.TransferFactorpProdpInj.Ordering, criteria.TransferFactorpProdpInj.OrderRank);
                }
              #endregion
              #region Field SubtractPFromPtro [single attribute data]
              // SubtractPFromPtro orders on attribute a.aPTOP_.
              if(criteria.SubtractPFromPtro != null) {
                if(criteria.SubtractPFromPtro.Operator != null) {
                    AddIfNonNull(conditions, GetSubtractPFromPtro(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aPTOP_), tblReference), criteria.SubtractPFromPtro.Ordering, criteria.SubtractPFromPtro.OrderRank);
                }
              #endregion
              #region Field TestRackTemperature [single attribute data]
              // TestRackTemperature orders on attribute a.aTTT_.
              if(criteria.TestRackTemperature != null) {
                if(criteria.TestRackTemperature.Operator != null) {
                    AddIfNonNull(conditions, GetTestRackTemperature(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aTTT_), tblReference), criteria.TestRackTemperature.Ordering, criteria.TestRackTemperature.OrderRank);
                }
              #endregion
              #region Field OperatingValveDP [single attribute data]
              // OperatingValveDP orders on attribute a.aVO_.
              if(criteria.OperatingValveDP != null) {
                if(criteria.OperatingValveDP.Operator != null) {
                    AddIfNonNull(conditions, GetOperatingValveDP(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aVO_), tblReference), criteria.OperatingValveDP.Ordering, criteria.OperatingValveDP.OrderRank);
                }
              #endregion
              #region Field SurfaceOffsetDP [single attribute data]
              // SurfaceOffsetDP orders on attribute a.aSPDOF_. SurfaceOffset, next, sorts on
              // attribute a.aSOFF_.
              if(criteria.SurfaceOffsetDP != null) {
                if(criteria.SurfaceOffsetDP.Operator != null) {
                    AddIfNonNull(conditions, GetSurfaceOffsetDP(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aSPDOF_), tblReference), criteria.SurfaceOffsetDP.Ordering, criteria.SurfaceOffsetDP.OrderRank);
                }
              #endregion
              #region Field SurfaceOffset [single attribute data]
              // SurfaceOffset orders on attribute a.aSOFF_.
              if(criteria.SurfaceOffset != null) {
                if(criteria.SurfaceOffset.Operator != null) {
                    AddIfNonNull(conditions, GetSurfaceOffset(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aSOFF_), tblReference), criteria.SurfaceOffset.Ordering, criteria.SurfaceOffset.OrderRank);
                }
              #endregion
              #region Field DischargeCoefficient [single attribute data]
              // DischargeCoefficient orders on attribute a.aCD_. It is the last single-attribute
              // block before the enumeration-typed criteria.
              if(criteria.DischargeCoefficient != null) {
                if(criteria.DischargeCoefficient.Operator != null) {
                    AddIfNonNull(conditions, GetDischargeCoefficient(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aCD_), tblReference), criteria.DischargeCoefficient.Ordering, criteria.DischargeCoefficient.OrderRank);
                }
              #endregion
              #region Field TransferFactorType [enumeration data]
              // Enumeration-typed criteria build their condition the same way, through
              // GetTransferFactorType when an operator is set. Unlike the single-attribute blocks,
              // no table reference or attribute operand is built for them here.
              if(criteria.TransferFactorType != null) {
                // A null Operator means TransferFactorType adds no condition. Then only its
                // Ordering value is checked.
                if(criteria.TransferFactorType.Operator != null) {
                    AddIfNonNull(conditions, GetTransferFactorType(criteria, parameterBindings));
                }
                if (criteria.TransferFactorType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field TransferGradientType [enumeration data]
              // TransferGradientType is handled as an enumeration criterion: its condition comes
              // from GetTransferGradientType, and no attribute operand is built for it.
              if(criteria.TransferGradientType != null) {
                if(criteria.TransferGradientType.Operator != null) {
                    AddIfNonNull(conditions, GetTransferGradientType(criteria, parameterBindings));
                }
                if (criteria.TransferGradientType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field DesignSpacingType [enumeration data]
              // DesignSpacingType filters through GetDesignSpacingType when it has an operator.
              if(criteria.DesignSpacingType != null) {
                if(criteria.DesignSpacingType.Operator != null) {
                    AddIfNonNull(conditions, GetDesignSpacingType(criteria, parameterBindings));
                }
                if (criteria.DesignSpacingType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field DesignMethodType [enumeration data]
              // DesignMethodType filters through GetDesignMethodType. It shares the conditions and
              // parameterBindings lists with every other block.
              if(criteria.DesignMethodType != null) {
                if(criteria.DesignMethodType.Operator != null) {
                    AddIfNonNull(conditions, GetDesignMethodType(criteria, parameterBindings));
                }
                if (criteria.DesignMethodType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field TopUnloadingTempType [enumeration data]
              // TopUnloadingTempType filters through GetTopUnloadingTempType.
              // OtherUnloadingTempType, next, has its own builder.
              if(criteria.TopUnloadingTempType != null) {
                if(criteria.TopUnloadingTempType.Operator != null) {
                    AddIfNonNull(conditions, GetTopUnloadingTempType(criteria, parameterBindings));
                }
                if (criteria.TopUnloadingTempType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field OtherUnloadingTempType [enumeration data]
              // OtherUnloadingTempType filters through GetOtherUnloadingTempType.
              if(criteria.OtherUnloadingTempType != null) {
                if(criteria.OtherUnloadingTempType.Operator != null) {
                    AddIfNonNull(conditions, GetOtherUnloadingTempType(criteria, parameterBindings));
                }
                if (criteria.OtherUnloadingTempType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field PressureGradientType [enumeration data]
              // PressureGradientType filters through GetPressureGradientType when an operator is
              // set.
              if(criteria.PressureGradientType != null) {
                if(criteria.PressureGradientType.Operator != null) {
                    AddIfNonNull(conditions, GetPressureGradientType(criteria, parameterBindings));
                }
                if (criteria.PressureGradientType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field ProdPressCurveType [enumeration data]
              // ProdPressCurveType filters through GetProdPressCurveType.
              if(criteria.ProdPressCurveType != null) {
                if(criteria.ProdPressCurveType.Operator != null) {
                    AddIfNonNull(conditions, GetProdPressCurveType(criteria, parameterBindings));
                }
                if (criteria.ProdPressCurveType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field SolutionPointType [enumeration data]
              // SolutionPointType filters through GetSolutionPointType.
              if(criteria.SolutionPointType != null) {
                if(criteria.SolutionPointType.Operator != null) {
                    AddIfNonNull(conditions, GetSolutionPointType(criteria, parameterBindings));
                }
                if (criteria.SolutionPointType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field TopValveLocationType [enumeration data]
              // TopValveLocationType filters through GetTopValveLocationType.
              if(criteria.TopValveLocationType != null) {
                if(criteria.TopValveLocationType.Operator != null) {
                    AddIfNonNull(conditions, GetTopValveLocationType(criteria, parameterBindings));
                }
                if (criteria.TopValveLocationType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field OperatingValvesType [enumeration data]
              // OperatingValvesType filters through GetOperatingValvesType.
              if(criteria.OperatingValvesType != null) {
                if(criteria.OperatingValvesType.Operator != null) {
                    AddIfNonNull(conditions, GetOperatingValvesType(criteria, parameterBindings));
                }
                if (criteria.OperatingValvesType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field NitrogenCorrectionType [enumeration data]
              // NitrogenCorrectionType filters through GetNitrogenCorrectionType.
              if(criteria.NitrogenCorrectionType != null) {
                if(criteria.NitrogenCorrectionType.Operator != null) {
                    AddIfNonNull(conditions, GetNitrogenCorrectionType(criteria, parameterBindings));
                }
                if (criteria.NitrogenCorrectionType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field TreatTransferGradientType [enumeration data]
              // TreatTransferGradientType filters through GetTreatTransferGradientType.
              if(criteria.TreatTransferGradientType != null) {
                if(criteria.TreatTransferGradientType.Operator != null) {
                    AddIfNonNull(conditions, GetTreatTransferGradientType(criteria, parameterBindings));
                }
                if (criteria.TreatTransferGradientType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field TransferGradientDPType [enumeration data]
              // TransferGradientDPType is the last enumeration criterion. After it, the
              // single-attribute pattern with orderings resumes.
              if(criteria.TransferGradientDPType != null) {
                if(criteria.TransferGradientDPType.Operator != null) {
                    AddIfNonNull(conditions, GetTransferGradientDPType(criteria, parameterBindings));
                }
                if (criteria.TransferGradientDPType.Ordering != Ordering.None) {
                    throw new NotImplementedException();
                    }
                }
              #endregion
              #region Field Manufacturer [single attribute data]
              // Manufacturer orders on attribute a.aMNFCOD_, again on the table reference keyed by
              // G.sbiIID_.
              if(criteria.Manufacturer != null) {
                if(criteria.Manufacturer.Operator != null) {
                    AddIfNonNull(conditions, GetManufacturer(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aMNFCOD_), tblReference), criteria.Manufacturer.Ordering, criteria.Manufacturer.OrderRank);
                }
              #endregion
              #region Field Series [single attribute data]
              // Series orders on attribute a.aCATG_. OperatingValveSeries, next, uses attribute
              // a.aCATO_, so the two series criteria stay independent.
              if(criteria.Series != null) {
                if(criteria.Series.Operator != null) {
                    AddIfNonNull(conditions, GetSeries(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aCATG_), tblReference), criteria.Series.Ordering, criteria.Series.OrderRank);
                }
              #endregion
              #region Field OperatingValveSeries [single attribute data]
              // OperatingValveSeries orders on attribute a.aCATO_.
              if(criteria.OperatingValveSeries != null) {
                if(criteria.OperatingValveSeries.Operator != null) {
                    AddIfNonNull(conditions, GetOperatingValveSeries(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aCATO_), tblReference), criteria.OperatingValveSeries.Ordering, criteria.OperatingValveSeries.OrderRank);
                }
              #endregion
              #region Field ValveType [single attribute data]
              // ValveType is treated as single-attribute data here, not as an enumeration, so it
              // gets an ordering operand on attribute a.aVTC_.
              if(criteria.ValveType != null) {
                if(criteria.ValveType.Operator != null) {
                    AddIfNonNull(conditions, GetValveType(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aVTC_), tblReference), criteria.ValveType.Ordering, criteria.ValveType.OrderRank);
                }
              #endregion
              #region Field ValveSize [single attribute data]
              // ValveSize orders on attribute a.aVSZ_.
              if(criteria.ValveSize != null) {
                if(criteria.ValveSize.Operator != null) {
                    AddIfNonNull(conditions, GetValveSize(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aVSZ_), tblReference), criteria.ValveSize.Ordering, criteria.ValveSize.OrderRank);
                }
              #endregion
              #region Field PortSize [single attribute data]
              // PortSize orders on attribute a.aPTSI_. MinPortDiamaeter, next, uses attribute
              // a.aMINPTD_.
              if(criteria.PortSize != null) {
                if(criteria.PortSize.Operator != null) {
                    AddIfNonNull(conditions, GetPortSize(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aPTSI_), tblReference), criteria.PortSize.Ordering, criteria.PortSize.OrderRank);
                }
              #endregion
              #region Field MinPortDiamaeter [single attribute data]
              // MinPortDiamaeter orders on attribute a.aMINPTD_.
              if(criteria.MinPortDiamaeter != null) {
                if(criteria.MinPortDiamaeter.Operator != null) {
                    AddIfNonNull(conditions, GetMinPortDiamaeter(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aMINPTD_), tblReference), criteria.MinPortDiamaeter.Ordering, criteria.MinPortDiamaeter.OrderRank);
                }
              #endregion
              #region Field WellAbsorbsFluid [single attribute data]
              // WellAbsorbsFluid orders on attribute a.aWAB_.
              if(criteria.WellAbsorbsFluid != null) {
                if(criteria.WellAbsorbsFluid.Operator != null) {
                    AddIfNonNull(conditions, GetWellAbsorbsFluid(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aWAB_), tblReference), criteria.WellAbsorbsFluid.Ordering, criteria.WellAbsorbsFluid.OrderRank);
                }
              #endregion
              #region Field OverrideOrificeCd [single attribute data]
              // OverrideOrificeCd orders on attribute a.aORFOVR_.
              if(criteria.OverrideOrificeCd != null) {
                if(criteria.OverrideOrificeCd.Operator != null) {
                    AddIfNonNull(conditions, GetOverrideOrificeCd(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aORFOVR_), tblReference), criteria.OverrideOrificeCd.Ordering, criteria.OverrideOrificeCd.OrderRank);
                }
              #endregion
              #region Field OrificeAtOpValveLoc [single attribute data]
              // OrificeAtOpValveLoc orders on attribute a.aORFOPV_.
              if(criteria.OrificeAtOpValveLoc != null) {
                if(criteria.OrificeAtOpValveLoc.Operator != null) {
                    AddIfNonNull(conditions, GetOrificeAtOpValveLoc(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aORFOPV_), tblReference), criteria.OrificeAtOpValveLoc.Ordering, criteria.OrificeAtOpValveLoc.OrderRank);
                }
              #endregion
              #region Field Company [single attribute data]
              // Company orders on attribute a.aCPN_. Like the other descriptive fields that
              // follow, it is handled exactly like the numeric criteria.
              if(criteria.Company != null) {
                if(criteria.Company.Operator != null) {
                    AddIfNonNull(conditions, GetCompany(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aCPN_), tblReference), criteria.Company.Ordering, criteria.Company.OrderRank);
                }
              #endregion
              #region Field Department [single attribute data]
              // Department orders on attribute a.aDPT_.
              if(criteria.Department != null) {
                if(criteria.Department.Operator != null) {
                    AddIfNonNull(conditions, GetDepartment(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aDPT_), tblReference), criteria.Department.Ordering, criteria.Department.OrderRank);
                }
              #endregion
              #region Field Field [single attribute data]
              // The criterion property here is itself named Field. It orders on attribute a.aFLD_
              // and filters through GetField.
              if(criteria.Field != null) {
                if(criteria.Field.Operator != null) {
                    AddIfNonNull(conditions, GetField(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aFLD_), tblReference), criteria.Field.Ordering, criteria.Field.OrderRank);
                }
              #endregion
              #region Field WellName [single attribute data]
              // WellName orders on attribute a.aWEL_.
              if(criteria.WellName != null) {
                if(criteria.WellName.Operator != null) {
                    AddIfNonNull(conditions, GetWellName(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aWEL_), tblReference), criteria.WellName.Ordering, criteria.WellName.OrderRank);
                }
              #endregion
              #region Field DesignEngineer [single attribute data]
              // DesignEngineer orders on attribute a.aDES_.
              if(criteria.DesignEngineer != null) {
                if(criteria.DesignEngineer.Operator != null) {
                    AddIfNonNull(conditions, GetDesignEngineer(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aDES_), tblReference), criteria.DesignEngineer.Ordering, criteria.DesignEngineer.OrderRank);
                }
              #endregion
              #region Field ReportDate [single attribute data]
              // ReportDate orders on attribute a.aDAT_. It is the last criterion handled by this
              // class before control passes to the base processor.
              if(criteria.ReportDate != null) {
                if(criteria.ReportDate.Operator != null) {
                    AddIfNonNull(conditions, GetReportDate(criteria, parameterBindings));
                }
                // find the right table reference
                ISimpleTableReference tblReference = GetSimpleTableReference(G.sbiIID_, Model.GetEntity(d.dcIID));
                // add the ordering
                AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblReference.QueryEntity.GetAttribute(a.aDAT_), tblReference), criteria.ReportDate.Ordering, criteria.ReportDate.OrderRank);
                }
              #endregion
              #endregion
              
              // The base processor gets the original xcriteria and the same two lists, so its
              // conditions and bindings are handled after all of this class's fields. Its bool
              // result replaces the earlier value of top and is returned unchanged.
              top = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            
              #region Most Derived Table Reference
            // This assignment runs after the base call, so when the method returns, the
            // TableReferences entry for key G.sbiIID_ is a new simple table reference over the
            // entity from Model.GetEntity(d.dcIID), whatever the base call stored under that key.
            TableReferences[G.sbiIID_] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(d.dcIID), G.sbiIID_);
              #endregion
              #region Assert we have at least one target
            IEntityDefinition entity = Model.GetEntity(d.dcIID);
            ISimpleTableReference reference = GetSimpleTableReference(G.sbiIID_, entity);
            #endregion
              
              // This method never changes the value it returns; only the base call decides it.
              return top;
            #endregion
            }
            
        }


        #endregion
    }

}
