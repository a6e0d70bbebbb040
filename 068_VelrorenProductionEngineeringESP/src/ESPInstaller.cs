/*
 * Installs a new ESP into the well model that an ESP design operation describes. Depending on
 * ReplacePumps, the new pump is either added alongside the existing ones, or every ESP found under
 * the well head is deleted first. Both paths check the pump reference and find the first valid
 * tubing before InsertPumpIntoWellModel creates the pump and copies design and catalog values onto
 * it in one transaction. The operation's Context must be a WellHead.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Diagnostics;
using System.Linq;

namespace Velroren.Production.Engineering.ESPDesign
{
    /// <summary>
    /// Depends only on the operation passed in, which supplies both the design values and the
    /// WellHead context every method reads.
    /// </summary>
    internal class ESPInstaller : IImplESPInstaller
    {
        private readonly ESPDesignOperation _espDesignOperation;

        public ESPInstaller(ESPDesignOperation operation)
        {
            _espDesignOperation = operation;
        }

        /// <summary>
        /// Exceptions from validation, tubing lookup or pump deletion are caught here and logged as
        /// errors, so callers never see them. Failures during insertion are handled inside
        /// InsertPumpIntoWellModel instead and reported to the user.
        /// </summary>
        public void InstallPump()
        {
            try
            {
                if (_espDesignOperation.ReplacePumps)
                {
                    ReplacePumpsWithNew();
                }
                else
                {
                    AddNewPump();
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Keeps any existing ESPs; a missing reference or tubing stops the call before any
        /// transaction starts.
        /// </summary>
        private void AddNewPump()
        {
            if (string.IsNullOrWhiteSpace(_espDesignOperation.PumpReference))
            {
                throw new Exception("Missing pump. Pump reference cannot be empty.");
            }

            // Throws if Context is not a WellHead, and returns null when no valid tubing exists.
            var wellString = GetTubing(_espDesignOperation);

            if (wellString == null)
            {
                throw new Exception("The tubing does not exist");
            }

            InsertPumpIntoWellModel(wellString);
        }

        private  void ReplacePumpsWithNew()
        {
            if (string.IsNullOrWhiteSpace(_espDesignOperation.PumpReference))
            {
                throw new Exception("Missing pump. Pump reference cannot be empty.");
            }

            var wellString = GetTubing(_espDesignOperation);

            if (wellString == null)
            {
                throw new Exception("The tubing does not exist");
            }
            
            var wellHead = _espDesignOperation.Context as WellHead;

            if (wellHead == null)
            {
                throw new Exception("Invalid context for ESPDeisgnOperation. Expected a WellHead");
            }

            // Materialized before the transaction opens, so the set of pumps to delete is fixed
            // before any deletion runs.
            var allEsps = wellHead.Find<ESP>().ToList();           

            // Deletions commit in their own transaction before insertion starts. If insertion
            // later fails, the old pumps stay deleted.
            using (var txn = NuDataManager.NewTransaction())
            {
                foreach (var esp in allEsps)
                {
                    txn.Lock(esp);
                    ESPAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()).Delete(esp);
                }

                txn.Commit();
            }
            InsertPumpIntoWellModel(wellString);
        }

        /// <summary>
        /// Runs every change in a single transaction, and each object is locked before it is
        /// modified. A failure here skips the commit and logs an installation-failed message
        /// instead of the success message.
        /// </summary>
        private void InsertPumpIntoWellModel(WellString tubing)
        {
            try
            {
                using (var txn = NuDataManager.NewTransaction())
                {
                    txn.Lock(_espDesignOperation);

                    var newEsp = tubing.CreateESP(_espDesignOperation.PumpReference, _espDesignOperation.PumpDepth);
                    txn.Lock(newEsp);

                    txn.Lock(newEsp.CatalogData);
                    // The name is generated from SelectedPump, not from PumpReference, and is made
                    // unique among the ESP equipment on this tubing.
                    var uniqueEquipmentName = tubing.GenerateUniqueEquipmentName<ESP, ESPAccessor.QueryCriteria>(_espDesignOperation.SelectedPump);
                    newEsp.Name = uniqueEquipmentName;
                    newEsp.Series = _espDesignOperation.PumpSeries;
                    newEsp.HasGasSeparator = _espDesignOperation.HasGasSeparator;
                    newEsp.HeadFactor = _espDesignOperation.HeadFactor;
                    newEsp.FlowrateFactor = _espDesignOperation.FlowrateFactor;
                    newEsp.Power = _espDesignOperation.PowerFactor;
                    newEsp.Manufacturer = _espDesignOperation.PumpManufacturer;
                    newEsp.Model = _espDesignOperation.PumpReference;
                    newEsp.Diameter = _espDesignOperation.PumpDiameter;
                    newEsp.MaxFlowRate = _espDesignOperation.PumpMaxFlowRate;
                    newEsp.MinFlowRate = _espDesignOperation.PumpMinFlowRate;
                    newEsp.BaseFrequency = _espDesignOperation.PumpBaseFrequency;
                    newEsp.OperatingFrequency = _espDesignOperation.DesignFrequency;
                    newEsp.UseStageByStageCalc = _espDesignOperation.UseStageByStageCalc;
                    newEsp.UseViscosityCorrection = _espDesignOperation.UseViscosityCorrection;
                    newEsp.ViscosityCorrectionType = _espDesignOperation.ViscosityCorrectionType;
                    newEsp.NumberStages = _espDesignOperation.PumpNumberStages;
                    newEsp.PowerCorrection = false;//this is false since we want to use what it is in the catalog

                    newEsp.CatalogData.BaseStages = _espDesignOperation.PumpCatalogData.BaseStages;
                    newEsp.CatalogData.UseCoefficients = _espDesignOperation.PumpCatalogData.UseCoefficients;
                    // Efficiency is copied only when a gas separator is present; otherwise the
                    // created pump keeps whatever value it started with.
                    if (newEsp.HasGasSeparator)
                        newEsp.GasSeparatorEfficiency = _espDesignOperation.GasSeparatorEfficiency;
                    // Creates one curve record per catalog point, each linked to the new pump's
                    // catalog data; three points give three records, and an empty curve gives
                    // none.
                    foreach (var point in _espDesignOperation.PumpCatalogData.PerformanceCurve)
                    {
                        var curveData = CurveDataAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>()).Create(newEsp.DataSource);

                        txn.Lock(curveData);
                        curveData.ESPCatalogData = newEsp.CatalogData;
                        curveData.Flowrate = point.Flowrate;
                        curveData.Head = point.Head;
                        curveData.Power = point.Power;
                        curveData.Efficiency = point.Efficiency;
                    }

                    txn.Commit();
                    // Called after the commit, so the flow path rebuild sees the new pump and
                    // curve data. The WellHead cast already succeeded in GetTubing.
                    ForceRefreshOfFlowpath(_espDesignOperation.Context as WellHead);
                }
            }
            catch (Exception ex)
            {
                // Exceptions here do not reach InstallPump's handler; the details go only to trace
                // output, while the user sees an info message naming the pump reference.
                Trace.TraceInformation(ex.Message);
                Trace.TraceInformation(ex.StackTrace);
                ContextCoreLogger.Info(string.Format(CoreResourceStrings.Info_PumpInstallationFailed, _espDesignOperation.PumpReference),
                        CoreResourceStrings.Validation_ESPDesignOperation, LogCategories.User);
                // Returning skips the success message below, so the two messages never appear
                // together.
                return;
            }

            ContextCoreLogger.Info(string.Format(CoreResourceStrings.Info_PumpInstallationSuccessfull, _espDesignOperation.PumpReference),
                    CoreResourceStrings.Validation_ESPDesignOperation, LogCategories.User);
        }
    

        private static void ForceRefreshOfFlowpath(WellHead wellHead)
        {
            wellHead.RefreshFlowPath();
        }

        private WellString GetTubing(ESPDesignOperation operation)
        {
            var wellHead = operation.Context as WellHead;

            if (wellHead == null)
            {
                throw new Exception("The context of esp design should be a well head.");
            }

            // Searches the boreholes in order and returns the first well string flagged as valid
            // tubing, or null when none is flagged.
            return wellHead.Boreholes.SelectMany(bore => bore.WellStrings).FirstOrDefault(wellStr => wellStr.IsValidTubing);
        }
    }
}
