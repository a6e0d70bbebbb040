/*
 * Base for generators that package results as one tabular data item. Subclasses supply the item
 * key, a units manager and the column arrays. The helpers build each column as a double vector,
 * reading its unit information from PerforationAnalysisResultsConstants.InformationDeclaration by
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public abstract class TabularResultGenerator : IImplResultItemGenerator
    {
        #region [ Properties ]
        protected abstract String ItemKey { get; }
        protected abstract IPipesimUnitsM PipesimUnitsManaged { get; }
        #endregion

        #region [ Abstract Methods ]
        public abstract IEnumerable<ArrayDimension> GenerateArrays(IResultService resultService);
        
        #endregion
        #region Methods
        /// <summary>
        /// Always returns a list with exactly one item. GenerateArrays is read fully into a list
        /// before the item is created.
        /// </summary>
        public IEnumerable<DataItem> Generate(IResultService resultService)
        {
            List<DataItem> result = new List<DataItem>();
            result.Add((DataItem)resultService.CreateTabularDataItem(
                                ItemKey
                                , null
                                , null
                                , null
                                , GenerateArrays(resultService).ToList()));

            return result;
        }
      
        protected ArrayDimension CreateArrayDimensionWithMeasurement(IResultService resultService, String key, IEnumerable<double> val)
        {
            UnitInfomrationMap info = PerforationAnalysisResultsConstants.InformationDeclaration[key];
            // An empty declared unit means the values are passed through unchanged. Otherwise they
            // are converted from the declared unit to SI before the column is tagged with
            // UnitMeasurement.
            var values = info.Unit == String.Empty ? val.ToArray() : PipesimUnitsManaged.ConvertUnitToSi(info.Unit, val.ToArray());
            var columnArray = resultService.CreateDoubleVector(key, null, key, info.UnitMeasurement, values);
            return columnArray;
        }
        /// <summary>
        /// The unit metadata is still attached, so the values passed in must already be in the
        /// units that UnitMeasurement describes.
        /// </summary>
        protected ArrayDimension CreateArrayDimensionWithoutUnitConversion(IResultService resultService, String key, IEnumerable<double> val)
        {
            UnitInfomrationMap info = PerforationAnalysisResultsConstants.InformationDeclaration[key];
            var columnArray = resultService.CreateDoubleVector(key, null, key, info.UnitMeasurement, val);
            return columnArray;
        }
        #endregion

    }
}
