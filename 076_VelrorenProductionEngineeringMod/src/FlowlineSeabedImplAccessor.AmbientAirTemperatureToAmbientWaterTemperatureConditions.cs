/*
 * Supplies relationship priming and query predicates for flowline objects held in the Seabed data
 * store. PrimeRelationship matches a relationship name against five known names. Three of them
 * prime inverse relationships, where child objects point back at a flowline and the loaded
 * children are handed to that flowline's cache. Two prime forward relationships, and any other
 * name goes to the base implementation. The nested QueryProcessor turns one criterion for each of
 * five flowline attributes into a query conditional on one table reference. It appends each bound
 * value to a shared list whose current count gives the next parameter's position, so the order in
 * which the Get methods run fixes the order of the bindings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    ///<summary>
    ///<b>FlowlineSeabedImplAccessor</b> is the implementation accessor for IImplFlowline mapped to the Seabed data store.
    ///</summary>
    public partial class FlowlineSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplFlowline>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Compares relationshipName with five names in turn, using ordinary string equality, and
        /// returns the result of the first branch that matches. Because every matching branch
        /// returns at once, no name primes more than one relationship. A name that matches none of
        /// the five falls through to the base call at the end. Callers receive whatever collection
        /// the chosen base helper builds.
        /// </summary>
        public override System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl> PrimeRelationship(System.Collections.Generic.IEnumerable<IImplFlowline> objects, string relationshipName, string[] propertyNames)
        {
            // First inverse relationship. A flowline can own a sequence of simple geographic
            // surveys, each of which refers back to it.
            if (relationshipName == JetBrains.Annotations.dh17u8.mf5ztghr("æ6n3+npáÍ®", 33709))
            {
                // The getter reads each survey's Flowline back-reference. The action casts the
                // owning flowline to FlowlineSeabedImpl and stores the survey sequence in its
                // simple geographic survey cache. Every object passed in must therefore be a
                // FlowlineSeabedImpl at run time, or the cast throws InvalidCastException. The
                // third argument is the same one passed by the other two inverse branches.
                return base.PrimeSimpleInverseRelationship<IImplSimpleGeographicSurvey>(objects, JetBrains.Annotations.dh17u8.mf5ztghr(")ÅÉ¼ÆÍ·ÉÍ¾Ç½»¾Æ¼ÍÇ¿¸ÍºÌº»ÇÁ½ÁÆ¼¿¹Æ¼", 10349), JetBrains.Annotations.dh17u8.mf5ztghr("nxáÍ±", 3869), propertyNames, new System.Func<IImplSimpleGeographicSurvey, IImplFlowline>(delegate(IImplSimpleGeographicSurvey x) { return x.Flowline; }), new System.Action<IImplFlowline, System.Collections.Generic.IEnumerable<IImplSimpleGeographicSurvey>>(delegate(IImplFlowline x,System.Collections.Generic.IEnumerable<IImplSimpleGeographicSurvey> y) { ((FlowlineSeabedImpl)x).UpdateSimpleGeographicSurveysCache(y); }));
            }
            else
            {
                // Second inverse relationship, for basic deviation surveys that refer back to a
                // flowline.
                if (relationshipName == JetBrains.Annotations.dh17u8.mf5ztghr("f7+}|p{cá¹³¸¹ªµ»©", 49143))
                {
                    // Same shape as the geographic survey branch: the getter reads the survey's
                    // Flowline, and the action fills the deviation survey cache on the
                    // FlowlineSeabedImpl. The same cast precondition applies to every object in
                    // the input.
                    return base.PrimeSimpleInverseRelationship<IImplBasicDeviationSurvey>(objects, JetBrains.Annotations.dh17u8.mf5ztghr(")¹Íº;¿£µÉ¶Ç»¿ÇÅÍº»ÉÊ´È·¹ÉÎÌ¿ÍÏÈ»Ä¸¾ÇÁ½È»¿½¹Å¿¹Ìµº¿¹¿¹ÏÄÍÈ¿»»Ê·ÌÆÆÍǸÏ", 40652), JetBrains.Annotations.dh17u8.mf5ztghr("nxáÍ±", 3869), propertyNames, new System.Func<IImplBasicDeviationSurvey, IImplFlowline>(delegate(IImplBasicDeviationSurvey x) { return x.Flowline; }), new System.Action<IImplFlowline, System.Collections.Generic.IEnumerable<IImplBasicDeviationSurvey>>(delegate(IImplFlowline x,System.Collections.Generic.IEnumerable<IImplBasicDeviationSurvey> y) { ((FlowlineSeabedImpl)x).UpdateDeviationSurveysCache(y); }));
                }
                else
                {
                    // Third inverse relationship, for flowline geothermal surveys.
                    if (relationshipName == JetBrains.Annotations.dh17u8.mf5ztghr("a6s|W3ÍËÅÀÁÆº·ÉÆÑÉÊ¹ºÏÅÆÀÍÎÏÅÐÏ½¾ÎÏÐ¾¹µÌ¶»ÎÅ³·ÅÅÈÍÇ²·Å²ÉËÈ°³ÄÆÈÅÀË»·ÊË²º»", 13467))
                    {
                        // The getter reads the survey's Flowline, and the action stores the loaded
                        // surveys through UpdateGeoSurveysCache. As in the other inverse branches,
                        // each flowline must be a FlowlineSeabedImpl for the cast to succeed.
                        return base.PrimeSimpleInverseRelationship<IImplFlowlineGeothermalSurvey>(objects, JetBrains.Annotations.dh17u8.mf5ztghr("^86=kiç¦®£¡¨òûð÷ôó¥ôÝ÷²ÙéÔËÏèÔÏÛå³ÚÙéÔËÏèÔÏ±âÓäÒÑ¿ÞüÝýÅ¯", 28323), JetBrains.Annotations.dh17u8.mf5ztghr("nxáÍ±", 3869), propertyNames, new System.Func<IImplFlowlineGeothermalSurvey, IImplFlowline>(delegate(IImplFlowlineGeothermalSurvey x) { return x.Flowline; }), new System.Action<IImplFlowline, System.Collections.Generic.IEnumerable<IImplFlowlineGeothermalSurvey>>(delegate(IImplFlowline x,System.Collections.Generic.IEnumerable<IImplFlowlineGeothermalSurvey> y) { ((FlowlineSeabedImpl)x).UpdateGeoSurveysCache(y); }));
                    }
                    else
                    {
                        // First forward relationship, where the flowline itself refers to a pipe.
                        if (relationshipName == JetBrains.Annotations.dh17u8.mf5ztghr("", 52584))
                        {
                            // Forward priming passes no getter or cache-update delegates, only two
                            // name arguments and the requested property names. No flowline cache
                            // is filled by this call.
                            return base.PrimeSimpleForwardRelationship<IImplPipe>(objects, JetBrains.Annotations.dh17u8.mf5ztghr("j:~}xOÉ¦®", 4491), JetBrains.Annotations.dh17u8.mf5ztghr("vxiýæåôâåÌõäñùåÖìùæñß«Òëßïâ¶¬«", 12662), propertyNames);
                        }
                        else
                        {
                            // Second forward relationship, from a flowline to its heat transfer
                            // options object.
                            if (relationshipName == JetBrains.Annotations.dh17u8.mf5ztghr("", 44962))
                            {
                                // Like the pipe branch, this hands only names and property names
                                // to the forward priming helper, with no delegates.
                                return base.PrimeSimpleForwardRelationship<IImplHeatTransferOptions>(objects, JetBrains.Annotations.dh17u8.mf5ztghr("ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ", 393), JetBrains.Annotations.dh17u8.mf5ztghr("¥ªÁ«Á©ÁÂ£Á³´¯Â¯ªÂ¦¤Á¨¼ÁµªÂ³·¯", 25478), propertyNames);
                            }
                        }
                    }
                }
            }
            // Reached only when relationshipName matched none of the five names, so relationships
            // this accessor does not know are still served by the base accessor.
            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }

        /// <summary>
        /// Static, so a single instance is built when the type is first initialised and shared by
        /// all accessors. It is built from the same literal and key that RootEntityTypeName returns
        /// and that every Get method passes to Model.GetEntity, which keeps all three pointing at
        /// one entity type.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_DataModelType = new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(JetBrains.Annotations.dh17u8.mf5ztghr("·¶ç¹ÊÎÉÎÅÀÉÁãæ®¼ÆÌÍá×ÈÍÆÅËÉÇÅ", 4359));

        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Passes the query meta model to the equipment query processor base. The Get methods
            /// below reach that model through base.Model.
            /// </summary>
            public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) : base(metaModel) { }

            /// <summary>
            /// Must stay equal to the entity name looked up in each Get method and stored in
            /// ms_DataModelType. All of them use the same literal and key, so the root entity and
            /// the table reference describe one type.
            /// </summary>
            protected override System.String RootEntityTypeName
            {
                get
                {
                    return JetBrains.Annotations.dh17u8.mf5ztghr("·¶ç¹ÊÎÉÎÅÀÉÁãæ®¼ÆÌÍá×ÈÍÆÅËÉÇÅ", 4359);
                }
            }

            /// <summary>
            /// Builds the conditional for the ambient air temperature criterion in one of three
            /// ways, chosen by its operator. IS_NULL and IS_NOT_NULL give a unary predicate with no
            /// parameter. Every other operator except BETWEEN and NOT_BETWEEN gives a binary
            /// predicate against a DOUBLE parameter and appends one bound value. BETWEEN and
            /// NOT_BETWEEN return null and add no binding.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAmbientAirTemperature(FlowlineAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional returnValue = null;
                // Gets a table reference for a fixed table name and the root flowline entity. Each
                // Get method makes this call with the same arguments, and the attribute operand
                // below is built on this reference.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = base.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("ÌØÒ×Ê¶ÑÜ×ÏÊÑÔÖÇÁØ×ÑÄÅ°¨¯²µÆÀ¤²³¨·°", 1184), base.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("·¶ç¹ÊÎÉÎÅÀÉÁãæ®¼ÆÌÍá×ÈÍÆÅËÉÇÅ", 4359)));
                // A null test only checks whether the column holds a value, so there is nothing to
                // bind and parameterBindings is left unchanged.
                if ((criteria.AmbientAirTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) || (criteria.AmbientAirTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))
                {
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¥¡®¡ª´°ª­ª§¸°©³¯ª¬¯ª³®¬±±", 15543)), tableRef), criteria.AmbientAirTemperature.Operator);
                    return returnValue;

                }
                else if ((criteria.AmbientAirTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) && (criteria.AmbientAirTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter's index is parameterBindings.Count, read before the Add below,
                    // so the placeholder and its value land in the same slot. For example, with
                    // two bindings already in the list, the new parameter gets index 2 and the
                    // value added next becomes element 2. Swapping the order of these steps would
                    // shift the index by one.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¥¡®¡ª´°ª­ª§¸°©³¯ª¬¯ª³®¬±±", 15543)), tableRef), criteria.AmbientAirTemperature.Operator, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("¹¼´¯¿¦µ´¿ì¤¬¿©³°³¸ª°¯­´µªÀ¤ÉÁ¨½¨¼·É¸¨¸²ÂÉÂ¼º¿±¶³¦", 42544)));
                    // When a set of values is given, it is cast to double[] and bound as one array
                    // value. A set held in any other collection type throws InvalidCastException
                    // here.
                    if (criteria.AmbientAirTemperature.SetConstraintValues != null)
                    {
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.AmbientAirTemperature.SetConstraintValues)));

                    }
                    else
                    {
                        // When no set is given, the single constraint value is bound instead, so
                        // exactly one binding is added on this path in either case.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AmbientAirTemperature.SingletonConstraintValue)));

                    }
                    return returnValue;

                }
                // Reached only for BETWEEN and NOT_BETWEEN. The method returns null, and the
                // bindings list is left exactly as it was passed in.
                return returnValue;
            }

            /// <summary>
            /// Follows the same three-way choice as the air temperature method. Here the column
            /// holds ambient fluid type enum values stored as text, so the parameter is NVARCHAR.
            /// Every bound value passes through FlowlineSeabedImpl.ConvertToString, so queries
            /// compare against the stored string form.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAmbientFluidType(FlowlineAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional returnValue = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = base.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("ÌØÒ×Ê¶ÑÜ×ÏÊÑÔÖÇÁØ×ÑÄÅ°¨¯²µÆÀ¤²³¨·°", 1184), base.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("·¶ç¹ÊÎÉÎÅÀÉÁãæ®¼ÆÌÍá×ÈÍÆÅËÉÇÅ", 4359)));
                if ((criteria.AmbientFluidType.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) || (criteria.AmbientFluidType.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))
                {
                    // Null tests on the fluid type column build a unary predicate and bind
                    // nothing.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¤¥«¡¨¦±­¥¬¨¢²¦©ª±ª¦¼µ«²¢¹±©»¨¦²", 52107)), tableRef), criteria.AmbientFluidType.Operator);
                    return returnValue;

                }
                else if ((criteria.AmbientFluidType.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) && (criteria.AmbientFluidType.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is taken from parameterBindings.Count before one of the
                    // two Adds below runs, which matches the placeholder to its value's position.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¤¥«¡¨¦±­¥¬¨¢²¦©ª±ª¦¼µ«²¢¹±©»¨¦²", 52107)), tableRef), criteria.AmbientFluidType.Operator, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, JetBrains.Annotations.dh17u8.mf5ztghr("¡£«°±®¥¯±¦­²¶¥««±«±´¶­½·§½ªº«±¥½´", 56119)));
                    if (criteria.AmbientFluidType.SetConstraintValues != null)
                    {
                        // The string array is sized to the set's count, so an empty set produces
                        // and binds a zero-length array.
                        global::System.String[] setConstraintValues = new global::System.String[criteria.AmbientFluidType.SetConstraintValues.Count];

                        // The set must really be a List of AmbientFluidType for this cast to
                        // succeed. Indexed access into mytemp relies on that list type.
                        global::System.Collections.Generic.List<global::Velroren.Production.Engineering.Model.StandardDomain.AmbientFluidType> mytemp = (global::System.Collections.Generic.List<global::Velroren.Production.Engineering.Model.StandardDomain.AmbientFluidType>)criteria.AmbientFluidType.SetConstraintValues;
                        // Each enum value is converted in place by index, keeping the original
                        // order. For example, a set of two values gives a two-element string array
                        // with the converted first value at index 0.
                        for (int setIndex = 0; setIndex < criteria.AmbientFluidType.SetConstraintValues.Count; setIndex++)
                            setConstraintValues[setIndex] = Velroren.Production.Engineering.Model.StandardDomain.FlowlineSeabedImpl.ConvertToString(mytemp[setIndex]);
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setConstraintValues)));

                    }
                    else
                    {
                        // A single fluid type value is converted to its string form and bound as
                        // one value.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(Velroren.Production.Engineering.Model.StandardDomain.FlowlineSeabedImpl.ConvertToString(criteria.AmbientFluidType.SingletonConstraintValue))));

                    }
                    return returnValue;

                }
                // BETWEEN and NOT_BETWEEN reach this point and return null without adding a
                // binding.
                return returnValue;
            }

            /// <summary>
            /// Same logic as the air temperature method, but it reads a different column. The
            /// DOUBLE parameter name literal and key are the same ones used by the air and water
            /// temperature methods.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAmbientTemperature(FlowlineAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional returnValue = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = base.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("ÌØÒ×Ê¶ÑÜ×ÏÊÑÔÖÇÁØ×ÑÄÅ°¨¯²µÆÀ¤²³¨·°", 1184), base.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("·¶ç¹ÊÎÉÎÅÀÉÁãæ®¼ÆÌÍá×ÈÍÆÅËÉÇÅ", 4359)));
                if ((criteria.AmbientTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) || (criteria.AmbientTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))
                {
                    // Null tests on the ambient temperature column bind nothing.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(" ¢¥©¤¬¨¥¦¥¤¦§¡¥¬§¨¥", 11606)), tableRef), criteria.AmbientTemperature.Operator);
                    return returnValue;

                }
                else if ((criteria.AmbientTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) && (criteria.AmbientTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index comes from the current binding count, before the Add
                    // below puts the matching value at that position.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(" ¢¥©¤¬¨¥¦¥¤¦§¡¥¬§¨¥", 11606)), tableRef), criteria.AmbientTemperature.Operator, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("¹¼´¯¿¦µ´¿ì¤¬¿©³°³¸ª°¯­´µªÀ¤ÉÁ¨½¨¼·É¸¨¸²ÂÉÂ¼º¿±¶³¦", 42544)));
                    // A set is cast to double[] and bound as one array value. Any other runtime
                    // collection type makes the cast throw.
                    if (criteria.AmbientTemperature.SetConstraintValues != null)
                    {
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.AmbientTemperature.SetConstraintValues)));

                    }
                    else
                    {
                        // A single temperature value is bound as a double.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AmbientTemperature.SingletonConstraintValue)));

                    }
                    return returnValue;

                }
                // Returns null for BETWEEN and NOT_BETWEEN, with no binding added.
                return returnValue;
            }

            /// <summary>
            /// Follows the same pattern as the fluid type method: NVARCHAR, with enum values turned
            /// into strings by FlowlineSeabedImpl.ConvertToString. It uses the same parameter name
            /// literal and key as the fluid type method, and its own column name.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAmbientTemperatureOptions(FlowlineAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional returnValue = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = base.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("ÌØÒ×Ê¶ÑÜ×ÏÊÑÔÖÇÁØ×ÑÄÅ°¨¯²µÆÀ¤²³¨·°", 1184), base.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("·¶ç¹ÊÎÉÎÅÀÉÁãæ®¼ÆÌÍá×ÈÍÆÅËÉÇÅ", 4359)));
                if ((criteria.AmbientTemperatureOptions.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) || (criteria.AmbientTemperatureOptions.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))
                {
                    // Null tests on the temperature options column bind nothing.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ÇÂÐÊÎ¹ÕÏÄÌÕÆ·¼ÄÊÃÁ¾ÎÌÇ¾ÒÂÜÌÔÇÌ", 60254)), tableRef), criteria.AmbientTemperatureOptions.Operator);
                    return returnValue;

                }
                else if ((criteria.AmbientTemperatureOptions.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) && (criteria.AmbientTemperatureOptions.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder index equals the binding count before this call's Add, so
                    // the value appended below lines up with it.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ÇÂÐÊÎ¹ÕÏÄÌÕÆ·¼ÄÊÃÁ¾ÎÌÇ¾ÒÂÜÌÔÇÌ", 60254)), tableRef), criteria.AmbientTemperatureOptions.Operator, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, JetBrains.Annotations.dh17u8.mf5ztghr("¡£«°±®¥¯±¦­²¶¥««±«±´¶­½·§½ªº«±¥½´", 56119)));
                    if (criteria.AmbientTemperatureOptions.SetConstraintValues != null)
                    {
                        // The string array is sized to the set's count, so an empty set binds an
                        // empty array.
                        global::System.String[] setConstraintValues = new global::System.String[criteria.AmbientTemperatureOptions.SetConstraintValues.Count];

                        // The set must be a List of AmbientTemperatureOptions. A set of any other
                        // type makes this cast throw before any value is converted.
                        global::System.Collections.Generic.List<global::Velroren.Production.Engineering.Model.StandardDomain.AmbientTemperatureOptions> mytemp = (global::System.Collections.Generic.List<global::Velroren.Production.Engineering.Model.StandardDomain.AmbientTemperatureOptions>)criteria.AmbientTemperatureOptions.SetConstraintValues;
                        // Converts each option by index in the original order, so the bound array
                        // is parallel to the criterion's set.
                        for (int setIndex = 0; setIndex < criteria.AmbientTemperatureOptions.SetConstraintValues.Count; setIndex++)
                            setConstraintValues[setIndex] = Velroren.Production.Engineering.Model.StandardDomain.FlowlineSeabedImpl.ConvertToString(mytemp[setIndex]);
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setConstraintValues)));

                    }
                    else
                    {
                        // A single option value is converted to its string form and bound.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(Velroren.Production.Engineering.Model.StandardDomain.FlowlineSeabedImpl.ConvertToString(criteria.AmbientTemperatureOptions.SingletonConstraintValue))));

                    }
                    return returnValue;

                }
                // BETWEEN and NOT_BETWEEN return null here, and parameterBindings is unchanged.
                return returnValue;
            }

            /// <summary>
            /// Same logic as the other double-valued methods, applied to the ambient water
            /// temperature column: a unary predicate for null tests, a DOUBLE parameter with one
            /// binding for comparison operators, and null for range operators.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAmbientWaterTemperature(FlowlineAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional returnValue = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = base.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("ÌØÒ×Ê¶ÑÜ×ÏÊÑÔÖÇÁØ×ÑÄÅ°¨¯²µÆÀ¤²³¨·°", 1184), base.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("·¶ç¹ÊÎÉÎÅÀÉÁãæ®¼ÆÌÍá×ÈÍÆÅËÉÇÅ", 4359)));
                if ((criteria.AmbientWaterTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) || (criteria.AmbientWaterTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))
                {
                    // Null tests on the water temperature column build a unary predicate without a
                    // parameter.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¤§­©¦µªÂ¨¢¸±ª£°¨¥¶±«ª°ª£°²", 62180)), tableRef), criteria.AmbientWaterTemperature.Operator);
                    return returnValue;

                }
                else if ((criteria.AmbientWaterTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) && (criteria.AmbientWaterTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // appended below, keeping the index and the list position equal.
                    returnValue = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("¤§­©¦µªÂ¨¢¸±ª£°¨¥¶±«ª°ª£°²", 62180)), tableRef), criteria.AmbientWaterTemperature.Operator, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("¹¼´¯¿¦µ´¿ì¤¬¿©³°³¸ª°¯­´µªÀ¤ÉÁ¨½¨¼·É¸¨¸²ÂÉÂ¼º¿±¶³¦", 42544)));
                    // A set is cast to double[] and bound as a single array value. A set held in
                    // another collection type throws InvalidCastException.
                    if (criteria.AmbientWaterTemperature.SetConstraintValues != null)
                    {
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.AmbientWaterTemperature.SetConstraintValues)));

                    }
                    else
                    {
                        // A single water temperature value is bound as a double.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AmbientWaterTemperature.SingletonConstraintValue)));

                    }
                    return returnValue;

                }
                // Returns null for BETWEEN and NOT_BETWEEN, with the bindings untouched.
                return returnValue;
            }

            /// <summary>
            /// Returns the value held in ms_ConcreteSubtypeNames directly, without building a new
            /// array in this method.
            /// </summary>
            protected override global::System.String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
        }
    }
}
