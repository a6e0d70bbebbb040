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
        public IEnumerable<DataItem> Generate(IResultService resultService)
        {
            List<DataItem> result = new List<DataItem>();
            result.Add((DataItem)resultService.CreateTabularDataItem(
                                groupKey: null
                                , itemKey: ItemKey
                                , distributionKey: null
                                , caseKey: null
                                , arrayDimensions: GenerateArrays(resultService).ToList()));

            return result;
        }
      
        protected ArrayDimension CreateArrayDimensionWithMeasurement(IResultService resultService, String key, IEnumerable<double> val)
        {
            UnitInfomrationMap info = PerforationAnalysisResultsConstants.mapResultObj[key];
            var values = info.Unit == String.Empty ? val.ToArray() : PipesimUnitsManaged.ConvertUnitToSi(info.Unit, val.ToArray());
            var columnArray = resultService.CreateDoubleVector(groupKey: null, caseKey: null, key: key, measurement: info.UnitMeasurement, values: values);
            return columnArray;
        }
        protected ArrayDimension CreateArrayDimensionWithoutUnitConversion(IResultService resultService, String key, IEnumerable<double> val)
        {
            UnitInfomrationMap info = PerforationAnalysisResultsConstants.mapResultObj[key];
            var columnArray = resultService.CreateDoubleVector(groupKey: null, caseKey: null, key: key, measurement: info.UnitMeasurement, values: val);
            return columnArray;
        }
        #endregion

    }
}
