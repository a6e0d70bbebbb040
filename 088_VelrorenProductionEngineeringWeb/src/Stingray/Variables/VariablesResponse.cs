/*
 * Serves the web API's variable catalog, which is filled in the background once units are loaded.
 * The constructor chains PopulateVariables after the unit response's population task and stores
 * that follow-up task on the variables facade. PopulateVariables asks the facade to fill its
 * variable lists from the loaded units and measurements, times the work, and reports failures
 * through a status scope instead of throwing. Get and the properties read the facade's current
 * lists, so their contents depend on whether population has finished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    public class VariablesResponse : IVariablesResponse
    {
        [NotNull] private readonly IProductionUnitsService _productionUnitsService;
        [NotNull] readonly IVariablesApiFacade _variablesApiFacade;
        readonly IUnitsApiFacade _unitsApiFacade;
        private readonly UnitResponse _unitResponse;
      
        public VariablesResponse([NotNull] IProductionUnitsService productionUnitsService,
                                 [NotNull] IVariablesApiFacade variablesApiFacade,
                                 IUnitsApiFacade unitsApiFacade,
                                 UnitResponse unitResponse)
        {
            this._productionUnitsService = productionUnitsService;
            this._variablesApiFacade = variablesApiFacade;
            this._unitsApiFacade = unitsApiFacade;
            this._unitResponse = unitResponse;

            // ContinueWith with no options runs even if the unit task faulted or was cancelled.
            // Storing the task on the facade lets other code wait for variables to be ready.
            _variablesApiFacade.PopulateVariablesTask = unitResponse.PopulateUnitsTask.ContinueWith(
                (Task<int> t) => PopulateVariables()
            );
        }
        
        public IFallibleOption<VariablesResource> Get()
        {
            try
            {
                return FallibleOption.Some(
                   new VariablesResource(VariableInfos.Select(x=>new VariableResource(x)))
                );
            }
            catch (AggregateException ex)
            {
                // Nested aggregate exceptions are merged into one before being rethrown.
                throw ex.Flatten();
            }
        }

        private void PopulateVariables()
        {
            using (var status = Status.Any("Populating variable lists"))
            {
                try
                {
                    var stopwatch = new Stopwatch();
                    stopwatch.Start();

                    // A false result is reported as an error rather than thrown.
                    if (!_variablesApiFacade.PopulateVariablesInfo(_productionUnitsService,
                        _unitsApiFacade,
                        _unitResponse.Units,
                        _unitResponse.UnitsMeasurements))
                        status.SignalError("Failed to populate variable list!");

                    stopwatch.Stop();
                    // Logged on success and on a false result, but not when an exception escapes
                    // the call above.
                    status.SignalMessage("Computed in {0}ms", stopwatch.ElapsedMilliseconds.ToString());
                }
                catch (Exception ex)
                {
                    // Catching here lets the continuation task complete normally, so failures show
                    // only through the status.
                    status.SignalException(ex);
                    status.SignalError("Failed to populate variable list!");
                }
            }
        }

        /// <summary>
        /// Read live from the facade on each access, not cached here.
        /// </summary>
        public IEnumerable<VariableInfo> VariableInfos => _variablesApiFacade.Variables.VariablesInfo;
        public IEnumerable<VariableInfo> OptimizerVariableInfos => _variablesApiFacade.Variables.OptimizerVariablesInfo;
        public HashSet<IUnit> Units => _unitResponse.Units;
        public IUnitsMeasurements UnitMeasurements => _unitResponse.UnitsMeasurements;
    }
}
