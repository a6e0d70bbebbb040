/*
 * Builds query conditions for four model criteria (the user profile reference, the gas-lift VPC
 * flag, the well-curves choice and the viscosity correlation) as predicates over the main root
 * entity's table. Each method reads its criterion's operator from ModelAccessor.QueryCriteria and
 * creates an attribute operand for one column. For operators that compare against values, it also
 * creates a parameter operand whose index is the current count of parameterBindings and then
 * appends the matching value to that list. Because the index is taken from the list's count, a
 * list passed through several of these methods keeps its parameters numbered in call order.
 * Null-check operators bind nothing, and operators a method does not handle yield null.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <para><b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.</para>
    /// </summary>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor

        internal new partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Handles six operators: IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN.
            /// Values are bound as integers read from each referenced user profile's Seabed
            /// implementation, not as the profile objects themselves.
            /// </summary>
            protected IConditional GetUserProfileObject(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // This one entity definition serves both the table reference lookup below and
                // every attribute lookup in the branches, so all predicates point at the same
                // entity's column.
                IEntityDefinition entityDefinition = Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᖳᖂᖀᖍᖀᖁᖰᖆᖋᖏᖋᖌᖱᖬᖔᖖᖸᖷᖱᖬᖘᖑᖶᖷᖨᖸ", 23221));
                // The table reference ties the attribute operand to a specific table in the
                // generated query; every branch uses the same reference.
                ISimpleTableReference simpleTableReferenceMainRootEntity = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᖪᖋᖍᖮᖍᖲᖅᖥᖴᖎᖬᖲᖐᖔᖲ", 1184), entityDefinition);

                IModel model = Model;
                // The null checks build a unary predicate with no parameter operand, so
                // parameterBindings is left unchanged on these paths.
                if (criteria.UserProfileObject.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕧᕦᕼᕤᕬᕫᕪᕧᕹᕺᕩᕹᕻᖷᖼᖴᖰ", 27372)), simpleTableReferenceMainRootEntity), PredicateOperator.IS_NULL);
                }
                if (criteria.UserProfileObject.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕧᕦᕼᕤᕬᕫᕪᕧᕹᕺᕩᕹᕻᖷᖼᖴᖰ", 27372)), simpleTableReferenceMainRootEntity), PredicateOperator.IS_NOT_NULL);
                }
                // The parameter index is read before the value is added. With two existing
                // bindings the operand gets index 2, and the value then lands at position 2.
                // Adding first would shift the index by one.
                if (criteria.UserProfileObject.Operator == PredicateOperator.EQUAL_TO)
                {
                    var equal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕧᕦᕼᕤᕬᕫᕪᕧᕹᕺᕩᕹᕻᖷᖼᖴᖰ", 27372)), simpleTableReferenceMainRootEntity), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕩᕸᕼᕪᕹ", 40227), 0));
                    // ToImpl converts the domain profile to its Seabed implementation. The integer
                    // is read from the root part of that implementation and becomes the single
                    // bound value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserProfileSeabedImpl>(criteria.UserProfileObject.SingletonConstraintValue).GetRootPart(EntityCreateOption.ForceExisting).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕬᕫᕩᕩᕰᕯᕨᕬᕴᕬᕫᕱᕩᕰᕪᕱᕪᕭᕴᕦᕬ", 1541)))));
                    return equal;

                }
                // Same shape as EQUAL_TO; only the operator differs, and exactly one integer is
                // bound.
                if (criteria.UserProfileObject.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var notEqual = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕧᕦᕼᕤᕬᕫᕪᕧᕹᕺᕩᕹᕻᖷᖼᖴᖰ", 27372)), simpleTableReferenceMainRootEntity), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕩᕸᕼᕪᕹ", 40227), 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserProfileSeabedImpl>(criteria.UserProfileObject.SingletonConstraintValue).GetRootPart(EntityCreateOption.ForceExisting).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕬᕫᕩᕩᕰᕯᕨᕬᕴᕬᕫᕱᕩᕰᕪᕱᕪᕭᕴᕦᕬ", 1541)))));
                    return notEqual;
                }
                // IN binds either an integer array or one integer, but always as a single entry in
                // parameterBindings, so the parameter operand count grows by one either way.
                if (criteria.UserProfileObject.Operator == PredicateOperator.IN)
                {
                    var @in = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕧᕦᕼᕤᕬᕫᕪᕧᕹᕺᕩᕹᕻᖷᖼᖴᖰ", 27372)), simpleTableReferenceMainRootEntity), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕩᕸᕼᕪᕹ", 40227), 0));

                    // A non-null SetConstraintValues takes priority. SingletonConstraintValue is
                    // only read when no set is supplied.
                    if (criteria.UserProfileObject.SetConstraintValues != null)
                    {
                        // The array has one slot per set member, and the order of the array
                        // follows the order of SetConstraintValues. A set with zero members yields
                        // an empty array that is still bound.
                        int[] valueArray = new int[criteria.UserProfileObject.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.UserProfileObject.SetConstraintValues.Count; i++)
                        {
                            valueArray[i] = ToImpl<UserProfileSeabedImpl>(criteria.UserProfileObject.SetConstraintValues[i]).GetRootPart(EntityCreateOption.ForceExisting).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕬᕫᕩᕩᕰᕯᕨᕬᕴᕬᕫᕱᕩᕰᕪᕱᕪᕭᕴᕦᕬ", 1541));
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        // With no set, IN is still used as the operator, but the bound value is a
                        // single integer from the singleton profile.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserProfileSeabedImpl>(criteria.UserProfileObject.SingletonConstraintValue).GetRootPart(EntityCreateOption.ForceExisting).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕬᕫᕩᕩᕰᕯᕨᕬᕴᕬᕫᕱᕩᕰᕪᕱᕪᕭᕴᕦᕬ", 1541)))));
                    }
                    return @in;

                }

                // Mirrors the IN branch exactly, differing only in the operator passed to the
                // predicate.
                if (criteria.UserProfileObject.Operator == PredicateOperator.NOT_IN)
                {
                    var notIn = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕧᕦᕼᕤᕬᕫᕪᕧᕹᕺᕩᕹᕻᖷᖼᖴᖰ", 27372)), simpleTableReferenceMainRootEntity), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕩᕸᕼᕪᕹ", 40227), 0));

                    if (criteria.UserProfileObject.SetConstraintValues != null)
                    {
                        int[] valueArray = new int[criteria.UserProfileObject.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.UserProfileObject.SetConstraintValues.Count; i++)
                        {
                            valueArray[i] = ToImpl<UserProfileSeabedImpl>(criteria.UserProfileObject.SetConstraintValues[i]).GetRootPart(EntityCreateOption.ForceExisting).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕬᕫᕩᕩᕰᕯᕨᕬᕴᕬᕫᕱᕩᕰᕪᕱᕪᕭᕴᕦᕬ", 1541));
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<UserProfileSeabedImpl>(criteria.UserProfileObject.SingletonConstraintValue).GetRootPart(EntityCreateOption.ForceExisting).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕬᕫᕩᕩᕰᕯᕨᕬᕴᕬᕫᕱᕩᕰᕪᕱᕪᕭᕴᕦᕬ", 1541)))));
                    }
                    return notIn;

                }
                // Any other operator, for example BETWEEN, produces no condition and adds no
                // binding.
                return null;

            }
            /// <summary>
            /// Unlike the user profile method, this one handles every operator except BETWEEN and
            /// NOT_BETWEEN. The boolean flag is stored as an integer parameter.
            /// </summary>
            protected IConditional GetUseVPCForGasLift(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // The attribute is looked up later through this reference's QueryEntity rather
                // than through a separately held entity definition.
                ISimpleTableReference simpleTableReferenceMainRootEntity = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕎᕝᕟᕞᕟᕣᕔᕝᕙ", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕞᕅᕝᕝᕆᕢᕅᕝᕕᕙᕡᕅ", 23221)));
                // Both null-check operators share one branch because the criterion's operator is
                // passed straight through to CreatePredicate.
                if (criteria.UseVPCForGasLift.Operator == PredicateOperator.IS_NULL || criteria.UseVPCForGasLift.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReferenceMainRootEntity.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ", 466)), simpleTableReferenceMainRootEntity), criteria.UseVPCForGasLift.Operator);
                    return conditional;
                }
                else if (criteria.UseVPCForGasLift.Operator != PredicateOperator.BETWEEN && criteria.UseVPCForGasLift.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Every remaining operator, such as EQUAL_TO or IN, reaches this branch, and
                    // the criterion's operator is passed through unchanged. This parameter operand
                    // is created without the trailing 0 argument used in the user profile method.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReferenceMainRootEntity.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ", 466)), simpleTableReferenceMainRootEntity), criteria.UseVPCForGasLift.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕩᕸᕼᕪᕹ", 40227)));

                    // Whether an array or a single value is bound depends only on whether
                    // SetConstraintValues is non-null, not on which operator was chosen.
                    if (criteria.UseVPCForGasLift.SetConstraintValues != null)
                    {
                        int[] valueArray = new int[criteria.UseVPCForGasLift.SetConstraintValues.Count];
                        // The set is read as a List<bool>, and each flag goes through
                        // ModelSeabedImpl.ConvertToInt32Internal, matching the INTEGER type
                        // declared on the parameter.
                        List<bool> listValueData = (List<bool>)criteria.UseVPCForGasLift.SetConstraintValues;
                        for (int i = 0; i < criteria.UseVPCForGasLift.SetConstraintValues.Count; i++)
                        {
                            valueArray[i] = ModelSeabedImpl.ConvertToInt32Internal(listValueData[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        // A single flag is converted with the same helper, so set and singleton
                        // values are encoded the same way.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToInt32Internal(criteria.UseVPCForGasLift.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                // Only BETWEEN and NOT_BETWEEN reach this point, with conditional still null and
                // no binding added.
                return conditional;
            }

            /// <summary>
            /// Follows the same operator split as the gas-lift method. The difference is that
            /// UseWellCurves values are bound as strings under an NVARCHAR parameter.
            /// </summary>
            protected IConditional GetUseWellCurves(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference simpleTableReferenceMainRootEntity = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕎᕝᕟᕞᕟᕣᕔᕝᕙ", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕞᕅᕝᕝᕆᕢᕅᕝᕕᕙᕡᕅ", 23221)));
                if (criteria.UseWellCurves.Operator == PredicateOperator.IS_NULL || criteria.UseWellCurves.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReferenceMainRootEntity.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕍᕜᕞᕍᕛᕚᕓᕐᕘᕍᕜᕔᕺᕳᕥᕱᕳ", 18442)), simpleTableReferenceMainRootEntity), criteria.UseWellCurves.Operator);
                    return conditional;
                }
                else if (criteria.UseWellCurves.Operator != PredicateOperator.BETWEEN && criteria.UseWellCurves.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is declared NVARCHAR, so the values bound below are the string
                    // forms produced by ModelSeabedImpl.ConvertToString.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReferenceMainRootEntity.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕍᕜᕞᕍᕛᕚᕓᕐᕘᕍᕜᕔᕺᕳᕥᕱᕳ", 18442)), simpleTableReferenceMainRootEntity), criteria.UseWellCurves.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, JetBrains.Annotations.dh17u8.mf5ztghr(@"ᗻᗹᗽᗼᗽᘁᘀᘅᘒᗿᗼᗽᘁ", 56119)));

                    if (criteria.UseWellCurves.SetConstraintValues != null)
                    {
                        string[] valueArray = new string[criteria.UseWellCurves.SetConstraintValues.Count];
                        // Set members are read as a List<UseWellCurves>, and each is converted to
                        // a string in list order to fill the array.
                        List<UseWellCurves> listValueData = (List<UseWellCurves>)criteria.UseWellCurves.SetConstraintValues;
                        for (int i = 0; i < criteria.UseWellCurves.SetConstraintValues.Count; i++)
                        {
                            valueArray[i] = ModelSeabedImpl.ConvertToString(listValueData[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        // A lone value is converted with the same ConvertToString helper, so it
                        // matches the strings that the set form binds.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.UseWellCurves.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                // Reached only for BETWEEN and NOT_BETWEEN. The result is null, and
                // parameterBindings is unchanged.
                return conditional;
            }

            /// <summary>
            /// Same structure as GetUseWellCurves, applied to the viscosity correlation column. Its
            /// ViscosityMethod values are bound as strings.
            /// </summary>
            protected IConditional GetViscosityCorrelation(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference simpleTableReferenceMainRootEntity = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕎᕝᕟᕞᕟᕣᕔᕝᕙ", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕞᕅᕝᕝᕆᕢᕅᕝᕕᕙᕡᕅ", 23221)));
                if (criteria.ViscosityCorrelation.Operator == PredicateOperator.IS_NULL || criteria.ViscosityCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReferenceMainRootEntity.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕆᕯᕡᕄᕭᕦᕯᕦᕖᕱᕯᕚᕳᕩᕨᕱᕯ", 38274)), simpleTableReferenceMainRootEntity), criteria.ViscosityCorrelation.Operator);
                    return conditional;
                }
                else if (criteria.ViscosityCorrelation.Operator != PredicateOperator.BETWEEN && criteria.ViscosityCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The criterion's operator is forwarded as is. The NVARCHAR parameter gets its
                    // index from the current binding count, before the value is appended.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReferenceMainRootEntity.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr(@"ᕆᕯᕡᕄᕭᕦᕯᕦᕖᕱᕯᕚᕳᕩᕨᕱᕯ", 38274)), simpleTableReferenceMainRootEntity), criteria.ViscosityCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, JetBrains.Annotations.dh17u8.mf5ztghr(@"ᗻᗹᗽᗼᗽᘁᘀᘅᘒᗿᗼᗽᘁ", 56119)));

                    if (criteria.ViscosityCorrelation.SetConstraintValues != null)
                    {
                        string[] valueArray = new string[criteria.ViscosityCorrelation.SetConstraintValues.Count];
                        // The set is read as a List<ViscosityMethod>, and each member is converted
                        // with ConvertToString into the matching array slot.
                        List<ViscosityMethod> listValueData = (List<ViscosityMethod>)criteria.ViscosityCorrelation.SetConstraintValues;
                        for (int i = 0; i < criteria.ViscosityCorrelation.SetConstraintValues.Count; i++)
                        {
                            valueArray[i] = ModelSeabedImpl.ConvertToString(listValueData[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        // A single ViscosityMethod is converted the same way and bound as one
                        // string value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.ViscosityCorrelation.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                // BETWEEN and NOT_BETWEEN end here with a null condition and no parameter added.
                return conditional;
            }

        } //QueryProcessor

        #endregion QueryProcessor

    } //class ModelSeabedImplAccessor
} // namespace
