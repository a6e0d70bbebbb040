using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Linq;
using JetBrains.Annotations;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class PerforationGunSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region QueryProcessor
		
		internal new partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			#region member variables
			#endregion member variables
	
			#region constructors
			#endregion constructors
	
			#region methods
			#region criteria processing methods
			
			/// <summary>
			/// Generate the qualification for the PositionType criteria
			/// </summary>		
			protected new IConditional GetPositionType(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional qualification = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(SeabedNames.TableNamePerfGun, Model.GetEntity(ImplPerforationGun.ENTITY_KEY));
				if( ((criteria.PositionType.Operator == PredicateOperator.IS_NULL) || (criteria.PositionType.Operator == PredicateOperator.IS_NOT_NULL)) )
				{
					/* criteria is of the form "PositionType IS NULL" */
					/* or "PositionType IS NOT NULL" */
					qualification = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_GunPos), tableReference),
						criteria.PositionType.Operator);
	
					return qualification;
				}
	
				if( (criteria.PositionType.Operator != PredicateOperator.BETWEEN) &&
					(criteria.PositionType.Operator != PredicateOperator.NOT_BETWEEN) )
				{
					/* set or singleton */
					/* criteria is of the form "PositionType Op (value)" */
					qualification = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_GunPos), tableReference),
						criteria.PositionType.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, SeabedNames.ColNamePerfGun_GunPos));
					if(criteria.PositionType.SetConstraintValues != null)
					{
						string[] convertedValues = new string[criteria.PositionType.SetConstraintValues.Count];
	
						List<GunPositionType> valuesArray = (List<GunPositionType>) criteria.PositionType.SetConstraintValues;
	
						for(int i = 0; i < criteria.PositionType.SetConstraintValues.Count; i++)
						{
							convertedValues[i] = PerforationGunSeabedImpl.ConvertToString(valuesArray[i]);
						}
	
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(PerforationGunSeabedImpl.ConvertToString(criteria.PositionType.SingletonConstraintValue))));
					}
					
					return qualification;
				}
				/* else it is a 'between' operator and this is being called from a place that doesn't support it */
				/* so just do nothing. */
				return qualification;
			}		
		
			/// <summary>
			/// Generate the qualification for the ReferenceAlpha criteria
			/// </summary>		
			protected new IConditional GetReferenceAlpha(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional qualification = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(SeabedNames.TableNamePerfGun, Model.GetEntity(ImplPerforationGun.ENTITY_KEY));
				if( ((criteria.ReferenceAlpha.Operator == PredicateOperator.IS_NULL) || (criteria.ReferenceAlpha.Operator == PredicateOperator.IS_NOT_NULL)) )
				{
					/* criteria is of the form "ReferenceAlpha IS NULL" */
					qualification = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_SORefAlpha), tableReference),
						criteria.ReferenceAlpha.Operator);
	
					return qualification;
				}
	
				if( (criteria.ReferenceAlpha.Operator != PredicateOperator.BETWEEN) &&
					(criteria.ReferenceAlpha.Operator != PredicateOperator.NOT_BETWEEN) )
				{
					/* set or singleton */
					/* criteria is of the form "ReferenceAlpha Op (value)" */
					qualification = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_SORefAlpha), tableReference),
						criteria.ReferenceAlpha.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedNames.ColNamePerfGun_SORefAlpha));
					if(criteria.ReferenceAlpha.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ReferenceAlpha.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReferenceAlpha.SingletonConstraintValue)));
					}
					
					return qualification;
				}
				/* else it is a 'between' operator and this is being called from a place that doesn't support it */
				/* so just do nothing. */
				return qualification;
			}		
		
			/// <summary>
			/// Generate the qualification for the ReferenceDOP criteria
			/// </summary>		
			protected new IConditional GetReferenceDOP(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional qualification = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(SeabedNames.TableNamePerfGun, Model.GetEntity(ImplPerforationGun.ENTITY_KEY));
				if( ((criteria.ReferenceDOP.Operator == PredicateOperator.IS_NULL) || (criteria.ReferenceDOP.Operator == PredicateOperator.IS_NOT_NULL)) )
				{
					/* criteria is of the form "ReferenceDOP IS NULL" */
					qualification = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_SORefDOP), tableReference),
						criteria.ReferenceDOP.Operator);
	
					return qualification;
				}
	
				if( (criteria.ReferenceDOP.Operator != PredicateOperator.BETWEEN) &&
					(criteria.ReferenceDOP.Operator != PredicateOperator.NOT_BETWEEN) )
				{
					/* set or singleton */
					/* criteria is of the form "ReferenceDOP Op (value)" */
					qualification = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_SORefDOP), tableReference),
						criteria.ReferenceDOP.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedNames.ColNamePerfGun_SORefDOP));
					if(criteria.ReferenceDOP.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ReferenceDOP.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReferenceDOP.SingletonConstraintValue)));
					}
					
					return qualification;
				}
				/* else it is a 'between' operator and this is being called from a place that doesn't support it */
				/* so just do nothing. */
				return qualification;
			}		
		
			/// <summary>
			/// Generate the qualification for the ScallopDepth criteria
			/// </summary>		
			protected new IConditional GetScallopDepth(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional qualification = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(SeabedNames.TableNamePerfGun, Model.GetEntity(ImplPerforationGun.ENTITY_KEY));
				if( ((criteria.ScallopDepth.Operator == PredicateOperator.IS_NULL) || (criteria.ScallopDepth.Operator == PredicateOperator.IS_NOT_NULL)) )
				{
					/* criteria is of the form "ScallopDepth IS NULL" */
					qualification = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_ScallopDepth), tableReference),
						criteria.ScallopDepth.Operator);
	
					return qualification;
				}
	
				if( (criteria.ScallopDepth.Operator != PredicateOperator.BETWEEN) &&
					(criteria.ScallopDepth.Operator != PredicateOperator.NOT_BETWEEN) )
				{
					/* set or singleton */
					/* criteria is of the form "ScallopDepth Op (value)" */
					qualification = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_ScallopDepth), tableReference),
						criteria.ScallopDepth.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedNames.ColNamePerfGun_ScallopDepth));
					if(criteria.ScallopDepth.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ScallopDepth.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ScallopDepth.SingletonConstraintValue)));
					}
					
					return qualification;
				}
				/* else it is a 'between' operator and this is being called from a place that doesn't support it */
				/* so just do nothing. */
				return qualification;
			}		
		
			/// <summary>
			/// Generate the qualification for the SectionICasingThickness criteria
			/// </summary>		
			protected new IConditional GetSectionICasingThickness(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional qualification = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(SeabedNames.TableNamePerfGun, Model.GetEntity(ImplPerforationGun.ENTITY_KEY));
				if( ((criteria.SectionICasingThickness.Operator == PredicateOperator.IS_NULL) || (criteria.SectionICasingThickness.Operator == PredicateOperator.IS_NOT_NULL)) )
				{
					/* criteria is of the form "SectionICasingThickness IS NULL" */
					qualification = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_IntervalACasingThickness), tableReference),
						criteria.SectionICasingThickness.Operator);
	
					return qualification;
				}
	
				if( (criteria.SectionICasingThickness.Operator != PredicateOperator.BETWEEN) &&
					(criteria.SectionICasingThickness.Operator != PredicateOperator.NOT_BETWEEN) )
				{
					/* set or singleton */
					/* criteria is of the form "SectionICasingThickness Op (value)" */
					qualification = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_IntervalACasingThickness), tableReference),
						criteria.SectionICasingThickness.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedNames.ColNamePerfGun_IntervalACasingThickness));
					if(criteria.SectionICasingThickness.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.SectionICasingThickness.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SectionICasingThickness.SingletonConstraintValue)));
					}
					
					return qualification;
				}
				/* else it is a 'between' operator and this is being called from a place that doesn't support it */
				/* so just do nothing. */
				return qualification;
			}		
		
			/// <summary>
			/// Generate the qualification for the SectionIEntranceHoleDiameter criteria
			/// </summary>		
			protected new IConditional GetSectionIEntranceHoleDiameter(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional qualification = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(SeabedNames.TableNamePerfGun, Model.GetEntity(ImplPerforationGun.ENTITY_KEY));
				if( ((criteria.SectionIEntranceHoleDiameter.Operator == PredicateOperator.IS_NULL) || (criteria.SectionIEntranceHoleDiameter.Operator == PredicateOperator.IS_NOT_NULL)) )
				{
					/* criteria is of the form "SectionIEntranceHoleDiameter IS NULL" */
					qualification = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_IntervalAEntranceHoleDiameter), tableReference),
						criteria.SectionIEntranceHoleDiameter.Operator);
	
					return qualification;
				}
	
				if( (criteria.SectionIEntranceHoleDiameter.Operator != PredicateOperator.BETWEEN) &&
					(criteria.SectionIEntranceHoleDiameter.Operator != PredicateOperator.NOT_BETWEEN) )
				{
					/* set or singleton */
					/* criteria is of the form "SectionIEntranceHoleDiameter Op (value)" */
					qualification = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedNames.ColNamePerfGun_IntervalAEntranceHoleDiameter), tableReference),
						criteria.SectionIEntranceHoleDiameter.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, SeabedNames.ColNamePerfGun_IntervalAEntranceHoleDiameter));
					if(criteria.SectionIEntranceHoleDiameter.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.SectionIEntranceHoleDiameter.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SectionIEntranceHoleDiameter.SingletonConstraintValue)));
					}
					
					return qualification;
				}
				/* else it is a 'between' operator and this is being called from a place that doesn't support it */
				/* so just do nothing. */
				return qualification;
			}		
		
			#endregion criteria processing methods
			#endregion methods
		}
		
		#endregion QueryProcessor
	}
}
