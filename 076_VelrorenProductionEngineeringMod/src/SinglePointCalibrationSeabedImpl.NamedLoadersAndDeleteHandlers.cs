using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The loaders and deletion handlers of the calibration's references: each reference reads
    /// the key that its setter writes and is dropped from its cache when the referenced object
    /// is deleted.
    /// </summary>
    public partial class SinglePointCalibrationSeabedImpl
    {
        private IImplCalibrationPoint LoadAboveBBPCompressibility() => LoadReference<IImplCalibrationPoint>("CalibrationPointSeabed_@AbvBBP_Corr_Id", CreateCalibrationPointQuery, OnAboveBBPCompressibilityDeleted);
        private IImplCalibrationPoint LoadAboveBBPDensity() => LoadReference<IImplCalibrationPoint>("CalibrationPointSeabed_@AbvBBP_Dens_Id", CreateCalibrationPointQuery, OnAboveBBPDensityDeleted);
        private IImplCalibrationPoint LoadAboveBBPOFVF() => LoadReference<IImplCalibrationPoint>("CalibrationPointSeabed_@AbvBBP_OFVF_Id", CreateCalibrationPointQuery, OnAboveBBPOFVFDeleted);
        private IImplCalibrationPoint LoadAboveBBPUndersatOilViscosity() => LoadReference<IImplCalibrationPoint>("CalibrationPointSeabed_@AbvBBP_OUV_Id", CreateCalibrationPointQuery, OnAboveBBPUndersatOilViscosityDeleted);
        private IImplCalibrationPoint LoadBelowBBPDensity() => LoadReference<IImplCalibrationPoint>("CalibrationPointSeabed_@BBP_Dens_Id", CreateCalibrationPointQuery, OnBelowBBPDensityDeleted);
        private IImplCalibrationPoint LoadBelowBBPGasViscosity() => LoadReference<IImplCalibrationPoint>("BelowBBPGasViscosity$$", CreateCalibrationPointQuery, OnBelowBBPGasViscosityDeleted);
        private IImplCalibrationPoint LoadBelowBBPGasZ() => LoadReference<IImplCalibrationPoint>("BelowBBPGasZ$$", CreateCalibrationPointQuery, OnBelowBBPGasZDeleted);
        private IImplCalibrationPoint LoadBelowBBPLiveOilViscosity() => LoadReference<IImplCalibrationPoint>("CalibrationPointSeabed_@TP_Id", CreateCalibrationPointQuery, OnBelowBBPLiveOilViscosityDeleted);
        private IImplCalibrationPoint LoadBelowBBPOFVF() => LoadReference<IImplCalibrationPoint>("BelowBBPOFVF$$", CreateCalibrationPointQuery, OnBelowBBPOFVFDeleted);
        private IImplCalibrationPoint LoadBubblepointSatGas() => LoadReference<IImplCalibrationPoint>("BubblepointSatGas$$", CreateCalibrationPointQuery, OnBubblepointSatGasDeleted);
        private IImplCalibrationFactorData LoadDeadOilViscosityCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("DeadOilViscCalibrationFactorData$$", CreateCalibrationFactorDataQuery, OnDeadOilViscosityCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadGasViscosityCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("GasViscosityCalibrationFactorData$$", CreateCalibrationFactorDataQuery, OnGasViscosityCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadGasZCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("GasZCalibrationFactorData$$", CreateCalibrationFactorDataQuery, OnGasZCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadGorCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("GORCalibrationFactorData$$", CreateCalibrationFactorDataQuery, OnGorCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadOilFvfAboveBpCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("QL.Fvf.AboveBpCalibrationFactorData", CreateCalibrationFactorDataQuery, OnOilFvfAboveBpCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadOilFvfAtOrBelowBpCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("QL.Fvf.AtOrBelowBpCalibrationFactorData", CreateCalibrationFactorDataQuery, OnOilFvfAtOrBelowBpCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadOilViscosityAboveBpCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("QL.Viscosity.AboveBpCalibrationFactorData", CreateCalibrationFactorDataQuery, OnOilViscosityAboveBpCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadOilViscosityAtOrBelowBpCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("QL.Viscosity.AtOrBelowBpCalibrationFactorData", CreateCalibrationFactorDataQuery, OnOilViscosityAtOrBelowBpCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadWaterFvfCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("QL.Water.FvfCalibrationFactorData", CreateCalibrationFactorDataQuery, OnWaterFvfCalibrationFactorDataDeleted);
        private IImplCalibrationFactorData LoadWaterViscosityCalibrationFactorData() => LoadReference<IImplCalibrationFactorData>("QL.Water.ViscosityCalibrationFactorData", CreateCalibrationFactorDataQuery, OnWaterViscosityCalibrationFactorDataDeleted);

        private void OnAboveBBPCompressibilityDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint1(true);
        private void OnAboveBBPDensityDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint2(true);
        private void OnAboveBBPOFVFDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint3(true);
        private void OnAboveBBPUndersatOilViscosityDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint4(true);
        private void OnBelowBBPDensityDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint5(true);
        private void OnBelowBBPGasViscosityDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint6(true);
        private void OnBelowBBPGasZDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint7(true);
        private void OnBelowBBPLiveOilViscosityDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint8(true);
        private void OnBelowBBPOFVFDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint9(true);
        private void OnBubblepointSatGasDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint10(true);
        private void OnDeadOilViscosityCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData1(true);
        private void OnGasViscosityCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData2(true);
        private void OnGasZCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData3(true);
        private void OnGorCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData4(true);
        private void OnOilFvfAboveBpCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData5(true);
        private void OnOilFvfAtOrBelowBpCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData6(true);
        private void OnOilViscosityAboveBpCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData7(true);
        private void OnOilViscosityAtOrBelowBpCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData8(true);
        private void OnWaterFvfCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData9(true);
        private void OnWaterViscosityCalibrationFactorDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData10(true);
        private void OnCalibrationPoint1Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint1(true);
        private void OnCalibrationPoint2Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint2(true);
        private void OnCalibrationPoint3Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint3(true);
        private void OnCalibrationPoint4Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint4(true);
        private void OnCalibrationPoint5Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint5(true);
        private void OnCalibrationPoint6Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint6(true);
        private void OnCalibrationPoint7Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint7(true);
        private void OnCalibrationPoint8Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint8(true);
        private void OnCalibrationPoint9Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncachePoint9(true);
        private void OnCalibrationFactorData1Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData1(true);
        private void OnCalibrationFactorData2Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData2(true);
        private void OnCalibrationFactorData3Deleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheFactorData3(true);
        private void HandleDeletedObject1(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData1(true);
        private void HandleDeletedObject2(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData2(true);
        private void HandleDeletedObject3(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData3(true);
        private void HandleDeletedObject4(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData4(true);
        private void HandleDeletedObject5(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData5(true);
        private void HandleDeletedObject6(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData6(true);
        private void HandleDeletedObject7(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData7(true);
        private void HandleDeletedObject8(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData8(true);
        private void HandleDeletedObject9(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData9(true);
        private void HandleDeletedObject10(object deletedObject, INuIdentifiable subscriber) => UncacheFactorData10(true);
        private void HandleDeletedObject11(object deletedObject, INuIdentifiable subscriber) => UncacheTestData(true);
        private void OnInputModelDataCollectionItemDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => UncacheTestData(true);
        private void OnInputModelDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => OnReferenceDeleted(sender, e);
        private void OnOutputModelDataDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => OnReferenceDeleted(sender, e);

        /// <summary>
        /// A referenced object that no cache of its own holds was deleted: every cached reference
        /// is dropped and read again.
        /// </summary>
        private void OnReferenceDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            OnUncache();
        }

        private T LoadReference<T>(string keyColumn, Func<IModel, IStructuredQueryFactory, ISelectQuery> createQuery, ObjectDeletedDispatchedHandler onDeleted)
            where T : class, IDomainObjectImpl, INuIdentifiable
        {
            T result = null;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
            object key = rootPart == null ? DBNull.Value : rootPart.Get(keyColumn);
            if (key != null && key != DBNull.Value)
            {
                ISelectQuery query = createQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                result = QueryEntity<T>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(key, QueryDataTypes.INTEGER, keyColumn)));
            }
            SubscribeToObjectDeleted(result, this, onDeleted);
            return result;
        }

        private static ISelectQuery CreateCalibrationPointQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateSelectByKeyQuery(model, queryFactory, "CalibrationPoint", "Id");
        }

        private static ISelectQuery CreateCalibrationFactorDataQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateSelectByKeyQuery(model, queryFactory, "CalibrationFactorData", "Id");
        }

        private static ISelectQuery CreateTestDataQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            return CreateSelectByKeyQuery(model, queryFactory, "CalibrationTestData", "Attribute_Ref_SinglePointCalibrat");
        }

        /// <summary>
        /// Selects the stored attributes of the rows of an entity whose key attribute equals the
        /// first parameter.
        /// </summary>
        private static ISelectQuery CreateSelectByKeyQuery(IModel model, IStructuredQueryFactory queryFactory, string entityName, string keyAttribute)
        {
            IEntityDefinition entity = model.GetEntity(entityName);
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, entityName);
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, entity.Attributes.Where(x => !x.IsBulk).Select(x => (IOperand)queryFactory.CreateAttributeOperand(x, table)).ToArray());
            return queryFactory.CreateSelectQuery(attributes, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(keyAttribute), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, keyAttribute, 0)), null);
        }
    }
}
