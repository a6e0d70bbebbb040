/*
 * Sends binary output items named "rate_table" and "temperature_table" to the matching queue on
 * every open stream. Any other output file goes to the base handling. This result builds no
 * profile objects or profile variables.
 */
using JetBrains.Annotations;
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class VFPResult : OperationResult<VFPResultStream>
    {
        #region ctor
        public VFPResult(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams) : base(task, resultService, outputVariableCatalogService, maxStreams)
        {
        }

        protected override void ProcessOutputFileResultItem(BinaryDataItem dataItem)
        {
            // string.Equals here is an ordinal, case-sensitive comparison, so only these exact
            // names match; for example, "Rate_Table" goes to the base. Each stream gets its own
            // ResultFile wrapping the same item.
            if (string.Equals(dataItem.Name, "rate_table"))
            {
                foreach(var stream in GetStreams())
                {
                    stream.EnqueueVFPTable(new ResultFile(dataItem));                    
                }               
            }
            else if (string.Equals(dataItem.Name, "temperature_table"))
            {
                foreach(var stream in GetStreams())
                {
                    stream.EnqueueVFPTemperatureTable(new ResultFile(dataItem));
                }                
            }
            else
            {
                base.ProcessOutputFileResultItem(dataItem);
            }
        }


        protected override ResultProfile ProcessProfile(String profileKey, String profileName, ProfileTopology profileTopology, Boolean isUpdating)
        {
            // Returns null whatever the arguments are.
            return null;
        }

        protected override string ProcessProfileVariable(ArrayDimension arrayDimension)
        {
            return null;
        }
        #endregion
    }
}
