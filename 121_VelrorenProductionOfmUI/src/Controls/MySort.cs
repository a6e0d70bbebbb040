/*
 * Builds a comparison for one grid column in one direction and exposes it through the non-generic
 * IComparer. The constructor reads the column's eGridHeadersEnum and a row mode flag, then stores
 * one lambda in either the calculated-row delegate or the parameter-row delegate. Compare later
 * runs whichever delegate the same flag selects. Nothing changes the delegates after construction,
 * so a new MySort is needed whenever the column, direction or row mode changes. Three helpers turn
 * missing facets, parameters and field wrappers into empty strings; other properties are compared
 * as they are, with no null guard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.ComponentModel;

namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// The following class implements the IComparer interface
    /// This enanles user to sort the data in the tables using the sorting
    /// arrows in the column headers.
    /// </summary>
    public class MySort : IComparer
    {
        /// <summary>
        /// Comparison over two calculated-variable rows. Like IComparer it returns a negative, zero
        /// or positive number, and every lambda assigned to it has already applied the direction
        /// sign, so Compare can return its result unchanged.
        /// </summary>
        public delegate int TwoArgDelegate(CalculatedVariable arg1, CalculatedVariable arg2);
        /// <summary>
        /// Counterpart for parameter rows. The switch assigns it only in the DefineName branch and
        /// the seven Dictionary branches, and only when _isCalcVar is false.
        /// </summary>
        public delegate int TwoArgDelegateParameter(ParameterVariable arg1, ParameterVariable arg2);

        // Columns with no case below, such as UnitsMultiplier and the Catalog columns, and columns
        // that are no IOfmColumn report every pair as equal and keep the current order.
        TwoArgDelegate myCompare = (CalculatedVariable a, CalculatedVariable b) => 0;
        /// <summary>
        /// In parameter mode every column outside DefineName and the Dictionary group leaves this
        /// default in place, even where the column's case assigned myCompare, because Compare never
        /// calls myCompare when _isCalcVar is false; those columns keep their current order.
        /// </summary>
        TwoArgDelegateParameter myCompareParameter = (ParameterVariable a, ParameterVariable b) => 0;

        /// <summary>
        /// Read in two places that must agree: the DefineName and Dictionary cases use it to choose
        /// which delegate to fill, and Compare uses it to choose which delegate to call and which
        /// type to cast the items to. Only the constructor sets it.
        /// </summary>
        bool _isCalcVar = true;

        /// <summary>
        /// Builds the comparison once per sort.
        /// </summary>
        public MySort(ListSortDirection direction, DataGridColumn column, Boolean isCalc)
        {
            // Stored before the switch because the DefineName and Dictionary cases branch on it
            // while they build the lambdas.
            _isCalcVar = isCalc;
            if (column is IOfmColumn)
            {
                IOfmColumn ofmColumn = column as IOfmColumn;
                // Every lambda multiplies its raw CompareTo result by this sign. For example, if
                // a's value sorts before b's, the raw result is negative, say -1. Ascending keeps
                // -1, so a comes first; descending turns it into 1, so b comes first. Each lambda
                // captures this local, so each MySort keeps its own direction.
                int dir = direction == ListSortDirection.Ascending ? 1 : -1;
                // Each case overwrites exactly one delegate. Cases without an _isCalcVar test fill
                // only myCompare, so they order calculated rows only.
                switch (ofmColumn.ColumnType)
                {
                    // These single-property cases call CompareTo on a's value directly, so for a
                    // reference-type property a's value must be set. Only the Dictionary columns
                    // and the parameter-row DefineName go through the null-tolerant helpers.
                    case eGridHeadersEnum.DefineClass:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Class.CompareTo(b.Class) * dir;
                        };
                        break;
                    case eGridHeadersEnum.DefineUser:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.User.CompareTo(b.User) * dir;
                        };
                        break;
                    case eGridHeadersEnum.DefineDisplayName:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.DisplayName.CompareTo(b.DisplayName) * dir;
                        };
                        break;
                    case eGridHeadersEnum.DefineEquation:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Equation.CompareTo(b.Equation) * dir;
                        };
                        break;
                    case eGridHeadersEnum.DefineName:
                        // The one Define column that serves both row types: calculated rows
                        // compare their Name, and parameter rows compare the VariableName of their
                        // Field wrapper.
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                return a.Name.CompareTo(b.Name) * dir;
                            };
                        }
                        else
                        {
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                // GetVariableName returns strings, so this is the
                                // culture-sensitive string CompareTo. Names "b" and "A" give a
                                // positive raw result, so ascending puts "A" first and descending
                                // puts "b" first. A row with no Field compares as "" and sorts
                                // ahead of both when ascending.
                                return GetVariableName(a.Field).CompareTo(GetVariableName(b.Field)) * dir;
                            };
                        }
                        break;
                    case eGridHeadersEnum.DefineShowInList:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.ShowInVariableList.CompareTo(b.ShowInVariableList) * dir;
                        };
                        break;
                    case eGridHeadersEnum.DefineIsShared:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.IsShared.CompareTo(b.IsShared) * dir;
                        };
                        break;
                    case eGridHeadersEnum.UnitsUnit:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            // Sorts by the unit's Name rather than by the unit object, and reads
                            // through Unit on both rows, so each row needs a Unit set. The
                            // multiplier, grouping option, decimal and plot style cases below
                            // follow the same pattern.
                            return a.Unit.Name.CompareTo(b.Unit.Name) * dir;
                        };
                        break;

                    // DisplayUnit and InputUnit are compared directly with their own CompareTo,
                    // unlike UnitsUnit, which goes through Name.
                    case eGridHeadersEnum.UnitsDisplay:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.DisplayUnit.CompareTo(b.DisplayUnit) * dir;
                        };
                        break;
                    case eGridHeadersEnum.UnitsInput:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.InputUnit.CompareTo(b.InputUnit) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathCarryForwardValue:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.CarryForward.CompareTo(b.CarryForward) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathCarryForwardTimes:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.CarryForwardTimes.CompareTo(b.CarryForwardTimes) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathInputMultiplier:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.InputMultiplier.Name.CompareTo(b.InputMultiplier.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathOutputMultiplier:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Multiplier.Name.CompareTo(b.Multiplier.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathGroupingOption:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Sum.Name.CompareTo(b.Sum.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathGroupingFactor:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.MultiplyByFactor.CompareTo(b.MultiplyByFactor) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathValidateValueOnImport:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.UseAttributes.CompareTo(b.UseAttributes) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathValidateMinValue:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.MinAttribute.CompareTo(b.MinAttribute) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathValidateMaxValue:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.MaxAttribute.CompareTo(b.MaxAttribute) * dir;
                        };
                        break;
                    case eGridHeadersEnum.MathValidateDefaultValue:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.DefaultAttribute.CompareTo(b.DefaultAttribute) * dir;
                        };
                        break;
                    case eGridHeadersEnum.ReportWidth:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.ReportWidth.CompareTo(b.ReportWidth) * dir;
                        };
                        break;
                    case eGridHeadersEnum.ReportDecimal:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Decimal.Name.CompareTo(b.Decimal.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.ReportAlignment:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Justification.CompareTo(b.Justification) * dir;
                        };
                        break;
                    case eGridHeadersEnum.ReportCase:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Case.CompareTo(b.Case) * dir;
                        };
                        break;
                    case eGridHeadersEnum.ReportHeader1:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Header1.CompareTo(b.Header1) * dir;
                        };
                        break;
                    case eGridHeadersEnum.ReportHeader2:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Header2.CompareTo(b.Header2) * dir;
                        };
                        break;
                    case eGridHeadersEnum.ReportHeader3:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.Header3.CompareTo(b.Header3) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotName:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.CurveName.CompareTo(b.CurveName) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotLineColor:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            // Colours are ordered by their ColorName rather than by any colour
                            // value, so the order follows the names.
                            return a.LineColor.ColorName.CompareTo(b.LineColor.ColorName) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotLineType:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.LineStyle.Name.CompareTo(b.LineStyle.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotPointType:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.PointType.Name.CompareTo(b.PointType.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotLineWidth:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.LineWidth.Name.CompareTo(b.LineWidth.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotPointSize:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.PointSize.Name.CompareTo(b.PointSize.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotFillInterior:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.FillInterior.Name.CompareTo(b.FillInterior.Name) * dir;
                        };
                        break;
                    case eGridHeadersEnum.PlotFillStyle:
                        myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                        {
                            return a.FillStyle.Name.CompareTo(b.FillStyle.Name) * dir;
                        };
                        break;
                    // The calculated and parameter lambdas have identical bodies but must be
                    // written twice, since TwoArgDelegate and TwoArgDelegateParameter take
                    // different row types.
                    case eGridHeadersEnum.DictionaryName:
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                // A row whose Parameter is null compares as "". Against a display
                                // name such as "Oil" the raw result is negative, so that row sorts
                                // first ascending and last descending.
                                return GetParameterDisplayName(a.Parameter).CompareTo(GetParameterDisplayName(b.Parameter)) * dir;
                            };
                        }
                        else
                        {
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                return GetParameterDisplayName(a.Parameter).CompareTo(GetParameterDisplayName(b.Parameter)) * dir;
                            };
                        }
                        break;
                    // The six facet columns from here to DictionaryMeasure share one pattern: each
                    // reads a different facet from the row and compares the GetFacetDisplayName
                    // results, so a missing facet sorts like an empty name.
                    case eGridHeadersEnum.DictionaryAggregation:
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                return GetFacetDisplayName(a.Aggregation).CompareTo(GetFacetDisplayName(b.Aggregation)) * dir;
                            };
                        }
                        else
                        {
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                return GetFacetDisplayName(a.Aggregation).CompareTo(GetFacetDisplayName(b.Aggregation)) * dir;
                            };
                        }
                        break;
                    case eGridHeadersEnum.DictionaryFrequency:
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                return GetFacetDisplayName(a.Frequency).CompareTo(GetFacetDisplayName(b.Frequency)) * dir;
                            };
                        }
                        else
                        {
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                return GetFacetDisplayName(a.Frequency).CompareTo(GetFacetDisplayName(b.Frequency)) * dir;
                            };
                        }
                        break;
                    // Unlike its neighbours, this case's else branch has no braces. The single
                    // assignment is the whole branch, so a second statement added after it would
                    // run in both row modes.
                    case eGridHeadersEnum.DictionaryProperty:
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                return GetFacetDisplayName(a.Property).CompareTo(GetFacetDisplayName(b.Property)) * dir;
                            };
                        }
                        else
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                return GetFacetDisplayName(a.Property).CompareTo(GetFacetDisplayName(b.Property)) * dir;
                            };
                        break;
                    case eGridHeadersEnum.DictionaryCondition:
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                return GetFacetDisplayName(a.Condition).CompareTo(GetFacetDisplayName(b.Condition)) * dir;
                            };
                        }
                        else
                        {
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                return GetFacetDisplayName(a.Condition).CompareTo(GetFacetDisplayName(b.Condition)) * dir;
                            };
                        }
                        break;
                    case eGridHeadersEnum.DictionaryProduct:
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                return GetFacetDisplayName(a.Product).CompareTo(GetFacetDisplayName(b.Product)) * dir;
                            };
                        }
                        else
                        {
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                return GetFacetDisplayName(a.Product).CompareTo(GetFacetDisplayName(b.Product)) * dir;
                            };
                        }
                        break;
                    case eGridHeadersEnum.DictionaryMeasure:
                        if (_isCalcVar)
                        {
                            myCompare = (CalculatedVariable a, CalculatedVariable b) =>
                            {
                                return GetFacetDisplayName(a.Meassurement).CompareTo(GetFacetDisplayName(b.Meassurement)) * dir;
                            };
                        }
                        else
                        {
                            myCompareParameter = (ParameterVariable a, ParameterVariable b) =>
                            {
                                return GetFacetDisplayName(a.Meassurement).CompareTo(GetFacetDisplayName(b.Meassurement)) * dir;
                            };
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// A null facet becomes "", which orders before any non-empty name; a non-null facet
        /// contributes its DisplayName unchanged.
        /// </summary>
        private string GetFacetDisplayName(Velroren.Production.Types.IFacet f)
        {
            if (f == null) return "";
            return f.DisplayName;
        }

        /// <summary>
        /// Same mapping for parameters. Only the DictionaryName column uses it, in both row modes.
        /// </summary>
        private string GetParameterDisplayName(Velroren.Production.Types.IParameter p)
        {
            if (p == null) return "";
            return p.DisplayName;
        }

        /// <summary>
        /// Used only by the parameter-row DefineName comparison. The null test is written the other
        /// way round from the two helpers above but gives the same result: "" for a missing
        /// wrapper.
        /// </summary>
        private string GetVariableName(OfmFieldWrapper w)
        {
            if (w != null) return w.VariableName;
            return "";
        }

        /// <summary>
        /// Explicit implementation, so callers reach it through an IComparer reference. Both items
        /// are cast to the row type that _isCalcVar selects, and an item of any other type throws
        /// InvalidCastException. For columns with a real comparison, a null item fails when its
        /// property is read; a delegate still at its default returns 0 for any pair.
        /// </summary>
        int IComparer.Compare(object X, object Y)
        {
            if (_isCalcVar)
                return myCompare((CalculatedVariable)X, (CalculatedVariable)Y);
            else
                return myCompareParameter((ParameterVariable)X, (ParameterVariable)Y);
        }
    }
}
