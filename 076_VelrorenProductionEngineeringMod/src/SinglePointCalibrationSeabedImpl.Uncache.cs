/*
 * Clears cached calibration values of a single-point calibration and builds parameterized select
 * queries for reading calibration rows. Three static builders each create a select query on first
 * use, filtered by an integer parameter at index 0. They keep it in a static field together with
 * the model it was built for, so later calls reuse it while the same model is passed. Each Uncache
 * method clears one cache object. The Changed handlers clear the matching cache only when the
 * sender reports the CALCULATED state, and OnUncache clears every point, factor and test cache
 * after the base class has cleared its own.
 */
using System;

using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class SinglePointCalibrationSeabedImpl: BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration {
        /// <summary>
        /// Builds, or returns from the static field, a query that selects two attributes of one
        /// entity for the rows whose filter attribute equals the integer bound at parameter index
        /// 0. The query is static, so every instance of this class shares it.
        /// </summary>
        private static ISelectQuery GetPairSelectQuery(IModel model, IStructuredQueryFactory queryFactory) {
            // Reuse needs both a built query and the same model reference as the one recorded in
            // jvboi1p6. Passing another model rebuilds the query. All three builders compare
            // against and write that one field.
            if (pl4e7mlrj_izlsh_hd8 != null && model == jvboi1p6) {
                return pl4e7mlrj_izlsh_hd8;
            }
            // Entity, table alias and attribute names are resolved from the model at build time.
            // The query therefore depends on the model it was built against.
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("֜ц\u05c4\u0604؍\u0609\u061bإڧ؇؅؛\u061aؙؚ؃؜؊؀؇؊؏؇\u062aءذؚؓؒ", 47504));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("ҚѸ҅ѻіҌіҗ҈ҔѣўҚҙҒҞҟҗққҔҍҋҜҌ", 52973));
            // The operands are listed in the order the two attributes come back in each result
            // row.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("؂׀؄؝ؙؔ\u0619؛٠آؠٚؗפ؝ئإ؉؜؟؞;", 60441)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("ҝӻ҈Ҏ҂҆҅ҋΓϿ΂μΟΝΜ΀ΓΘΐΐΚΟ|͓", 1541)), table) });
            // The predicate compares the filter attribute for equality with parameter 0, typed
            // INTEGER. Callers must bind an integer there before running the query. With no rows
            // matching that integer, the query simply returns nothing.
            pl4e7mlrj_izlsh_hd8 = queryFactory.CreateSelectQuery(attributes, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("Ϣ΂ϜͤϡͯϣϞϨϡϞϠϬ\u0378ϒ΍ϗϟ΢ΟΤ͊ͥ", 1541)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("һѫѣл\u047cѵѹџѮѝуѡљўѬυц҆Ӣҥ", 40227), 0)), null);
            // The model is recorded only after the query is assigned. An exception in any earlier
            // step leaves both the query field and the model unchanged.
            jvboi1p6 = model;
            return pl4e7mlrj_izlsh_hd8;
        }

        /// <summary>
        /// Same scheme as the pair query, but on its own entity and selecting a single attribute.
        /// The result is kept in its own static field.
        /// </summary>
        private static ISelectQuery GetSingleSelectQuery(IModel model, IStructuredQueryFactory queryFactory) {
            if (plj7vif9gd8bz_6t59a != null && model == jvboi1p6) {
                return plj7vif9gd8bz_6t59a;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("ҕ҅Ҏ҄ҘҏҊҍҁӛӡҘҖҌҋҦҙҕ\u04c6Ҏҏқҕ\u04d2\u04c6ҐҖҦӕҘҚ;", 12635));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("пϻ\u037f\u038eϿϾό܍ݝںܼܰۮܸ܌\u0761ۤۤۥۮ܋۩۷۵ݏݫ", 8622));
            // The expression holds one operand, so each result row carries one value.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("ܣݏޗݡݘ݂݃ݑ۵ۻݡۆۑێۘۚۂ۔ہܥۡ۷<", 1541)), table) });
            plj7vif9gd8bz_6t59a = queryFactory.CreateSelectQuery(attributes, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("΅υǁύ̀λ\u038b̺ϙϮϋϿ\u03a4кɵϚ΍΂΀;", 1541)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("һѫѣл\u047cѵѹџѮѝуѡљўѬυц҆Ӣҥ", 40227), 0)), null);
            jvboi1p6 = model;
            return plj7vif9gd8bz_6t59a;
        }

        /// <summary>
        /// Third variant, on another entity, selecting two attributes and filtering on an integer
        /// key at parameter index 0. It follows the same reuse rule against the shared model field.
        /// </summary>
        private static ISelectQuery GetKeyedPairSelectQuery(IModel model, IStructuredQueryFactory queryFactory) {
            if (tuhzjo_v8exjg7uqrc2 != null && model == jvboi1p6) {
                return tuhzjo_v8exjg7uqrc2;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("\u082f\u081f࠰\u081d\u0828\u081b\u083d࠯࠯\u083e\u0829\u081b\u083f\u0835࠴\u082a࠻\u082b\u0844ࡧ", 31465));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("׫ىߝ\u05ed\u05f8\u05f4ק\u05f9׀\ufadf׊ُّٔىٕٛ؆؃؇", 1445));
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("ٹڅٕړږْٱؙٕآٶؕؐيٕز؄ححퟩཫྺ\u1cf2\ue261\u2006℔↚㑣䖉咪姲榤騬ꖰﺰ\U000808f0툈ᤘ\u2df8㵘涐", 42574)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("؟ث؛؍،؜ا\u0600؃؈؂،؁ثؘ\u0601ئإ؉؜؟؞϶ϸϮϤ\u03ed϶Ϭϲ\u03c8Ϻϭϥ", 1541)), table) });
            tuhzjo_v8exjg7uqrc2 = queryFactory.CreateSelectQuery(attributes, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("檛朩誷敱䰧嫭婙橍頧邇ᷡ᥃㭡堏嬶儎儣䒔ɞƊ", 42574)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("҄ҞҖҀᦋ᥀㴌崉婭塣ꦍ嶍骸團駒⡊≚怂⓲㶚弃ᙵ᭗Ṝ⡐ⴂ✚Წ㹏嶇", 40227), 0)), null);
            jvboi1p6 = model;
            return tuhzjo_v8exjg7uqrc2;
        }

        /// <summary>
        /// Converts through System.Convert.ToBoolean, so 0 gives false and any non-zero value, for
        /// example 5 or -1, gives true.
        /// </summary>
        public static bool ConvertToBooleanInternal(int originalValue) {
            if (originalValue.GetType() == typeof (int)) {
                return System.Convert.ToBoolean(originalValue);
            }
            return ConvertToBoolean(originalValue);
        }

        /// <summary>
        /// Converts through System.Convert.ToInt32, so true gives 1 and false gives 0.
        /// </summary>
        public static int ConvertToInt32Internal(bool originalValue) {
            if (originalValue.GetType() == typeof (bool)) {
                return System.Convert.ToInt32(originalValue);
            }
            return ConvertToInt32(originalValue);
        }

        /// <summary>
        /// Clears one cached calibration-point value so it is not served again from the cache.
        /// OnUncache calls this and the other point methods with notify set to false.
        /// </summary>
        internal void UncachePoint1(bool notify) {
            aboveBBPCompressibilityCache.Uncache();
        }

        internal void UncachePoint2(bool notify) {
            aboveBBPDensityCache.Uncache();
        }

        internal void UncachePoint3(bool notify) {
            aboveBBPOFVFCache.Uncache();
        }

        internal void UncachePoint4(bool notify) {
            aboveBBPUndersatOilViscosityCache.Uncache();
        }

        internal void UncachePoint5(bool notify) {
            belowBBPDensityCache.Uncache();
        }

        internal void UncachePoint6(bool notify) {
            calibrationPointCache6.Uncache();
        }

        internal void UncachePoint7(bool notify) {
            calibrationPointCache7.Uncache();
        }

        internal void UncachePoint8(bool notify) {
            belowBBPLiveOilViscosityCache.Uncache();
        }

        internal void UncachePoint9(bool notify) {
            calibrationPointCache9.Uncache();
        }

        internal void UncachePoint10(bool notify) {
            calibrationPointCache10.Uncache();
        }

        /// <summary>
        /// Factor data 1 has no Changed handler here. Its cache is cleared through this method or
        /// through OnUncache.
        /// </summary>
        internal void UncacheFactorData1(bool notify) {
            factorDataCache1.Uncache();
        }

        /// <summary>
        /// The sender is cast to IDictionaryObjectEx, so a sender of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private void OnFactorData2Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            // CALCULATED is tested as a bit flag. The cache is dropped only when that bit is set,
            // whatever other state bits are also set. Without the bit, the cached value is kept.
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData2(true);
            }
        }

        internal void UncacheFactorData2(bool notify) {
            factorDataCache2.Uncache();
        }

        private void OnFactorData3Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData3(true);
            }
        }

        internal void UncacheFactorData3(bool notify) {
            factorDataCache3.Uncache();
        }

        private void OnFactorData4Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData4(true);
            }
        }

        internal void UncacheFactorData4(bool notify) {
            factorDataCache4.Uncache();
        }

        private void OnFactorData5Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData5(true);
            }
        }

        internal void UncacheFactorData5(bool notify) {
            factorDataCache5.Uncache();
        }

        private void OnFactorData6Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData6(true);
            }
        }

        internal void UncacheFactorData6(bool notify) {
            factorDataCache6.Uncache();
        }

        /// <summary>
        /// Clears factor data 7 with notify set to true once the sender is calculated. The clearing
        /// method itself appears further down.
        /// </summary>
        private void OnFactorData7Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData7(true);
            }
        }

        private void OnFactorData8Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData8(true);
            }
        }

        /// <summary>
        /// Clears every cache this class owns, passing notify as false, which distinguishes these
        /// calls from the Changed handlers that pass true.
        /// </summary>
        protected override void OnUncache() {
            // The base class clears its caches first, then the point caches are cleared, followed
            // by the factor and test data caches.
            base.OnUncache();
            UncachePoint10(false);
            UncachePoint2(false);
            UncachePoint3(false);
            UncachePoint4(false);
            UncachePoint1(false);
            UncachePoint5(false);
            UncachePoint9(false);
            UncachePoint8(false);
            UncachePoint6(false);
            UncachePoint7(false);
            UncacheFactorData4(false);
            UncacheFactorData5(false);
            UncacheFactorData6(false);
            UncacheFactorData7(false);
            UncacheFactorData8(false);
            UncacheFactorData1(false);
            UncacheFactorData3(false);
            UncacheFactorData2(false);
            UncacheFactorData9(false);
            UncacheFactorData10(false);
            UncacheTestData(false);
        }

        /// <summary>
        /// Accepts no part by name. The override returns false for every name and part, including
        /// null.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) {
            return false;
        }

        internal void UncacheFactorData7(bool notify) {
            factorDataCache7.Uncache();
        }

        internal void UncacheFactorData8(bool notify) {
            factorDataCache8.Uncache();
        }

        /// <summary>
        /// Drops the cached test data only once the sender carries the CALCULATED flag. Any other
        /// change leaves the cache as is.
        /// </summary>
        private void OnTestDataChanged(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheTestData(true);
            }
        }

        /// <summary>
        /// OnUncache clears the test data cache last.
        /// </summary>
        internal void UncacheTestData(bool notify) {
            testDataCache.Uncache();
        }

        internal void UncacheFactorData9(bool notify) {
            factorDataCache9.Uncache();
        }

        /// <summary>
        /// Follows the same CALCULATED check as the other handlers, for factor data 9.
        /// </summary>
        private void OnFactorData9Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData9(true);
            }
        }

        internal void UncacheFactorData10(bool notify) {
            factorDataCache10.Uncache();
        }

        /// <summary>
        /// Last handler, for factor data 10. It uses the same cast, which throws on a sender of
        /// another type, and the same flag test before clearing the cache.
        /// </summary>
        private void OnFactorData10Changed(object sender, System.EventArgs e) {
            IDictionaryObjectEx dataObject = (IDictionaryObjectEx)sender;
            if ((dataObject.State & DataObjectState.CALCULATED) == DataObjectState.CALCULATED) {
                UncacheFactorData10(true);
            }
        }
    }
}
