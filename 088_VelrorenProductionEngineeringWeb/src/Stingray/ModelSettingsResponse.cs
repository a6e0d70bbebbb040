/*
 * Reads and writes a fixed set of model-wide simulation options through JSON-Patch-style requests.
 * HandleOnePatch trims the path and maps it through pathToOption to an internal option name and a
 * bool or double type. It then parses the operation, and either converts the value and writes the
 * option ("replace") or compares it with the stored one ("test"). Every outcome is reported on the
 * status, and the method returns true only on success. Get reads the same options into a
 * ModelSettingsResource, with a fallback for each missing value.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class ModelSettingsResponse : IModelSettingsResponse
    {
        private readonly IDomainObjectMetadataProvider _provider;
        public ModelSettingsResponse(IDomainObjectMetadataProvider provider)
        {
            _provider = provider;
        }
   
        /// <summary>
        /// Applies one patch operation; value is a raw string that is converted according to the
        /// option's data type.
        /// </summary>
        public bool HandleOnePatch(string op, string path, string value, IStatus status)
        {
            var model = _provider.Model;

            // Slashes are removed from both ends, so "/PumpSpeedFactor" and "PumpSpeedFactor/"
            // both match the option name.
            var normalPath = path.Trim(new char[] { '/' });
            PatchDataType type;
            string optionName = pathToOption(normalPath, out type);
            if (optionName == "")
            {
                status.SignalError("Could not find \"path\" in patch body: " + path);
                return false;
            }

            OpType operType = getOperationFromString(op);
            if (operType == OpType.None)
            {
                status.SignalError("Operation " + op + " does not exist");
                return false;
            }

            // Stays true for a replace, so a replace that does not throw always counts as success.
            var patchTestOk = true;
            try
            {
                if (operType == OpType.Replace)
                {
                    if (type == PatchDataType.Bool)
                    {
                        // Convert.ToBoolean accepts only "true" or "false" in any case; a value
                        // such as "1" throws FormatException, which the catch below reports as an
                        // illegal data type.
                        var val = Convert.ToBoolean(value);
                        model.SetBoolOption(optionName, val);
                    }
                    else if (type == PatchDataType.Double)
                    {
                        var val = Convert.ToDouble(value);
                        model.SetDefaultOption(optionName, val);
                    }
                }
                else if (operType == OpType.Test)
                {
                    if (type == PatchDataType.Bool)
                    {
                        bool val = Convert.ToBoolean(value);
                        var isEqual = model.GetBoolOption(optionName);
                        patchTestOk = (isEqual == val);
                    }
                    else if (type == PatchDataType.Double)
                    {
                        var val = Convert.ToDouble(value);
                        // Doubles are equal when they differ by less than 1e-9: stored 0.5 against
                        // "0.5000000001" differs by 1e-10 and passes. A missing option reads as
                        // NaN, so the difference is NaN, the comparison is false and the test
                        // fails.
                        patchTestOk = (Math.Abs(model.GetDefaultOption(optionName, double.NaN) - val) < 0.000000001);
                    }
                }
            }
            catch (Exception)
            {
                // Any conversion or option-access exception becomes a status error and a false
                // result instead of propagating.
                status.SignalError("Operation failed for " + patchToStr(op, path, value) + ". Check legal data type.");
                return false;
            }

            if (!patchTestOk)
            {
                status.SignalError("Test failed for: " + patchToStr(op, path, value));
                return false;
            }

            status.SignalMessage("Completed ok: " + patchToStr(op, path, value));
            return true;
        }

        private enum OpType
        {
            None,
            Replace,
            Test
        }
        private enum PatchDataType
        {
            None, 
            Bool,
            Double
        }

        private string patchToStr(string op, string path, string value)
        {
            // Rebuilds the patch as JSON text for messages; the value is inserted without quotes,
            // so string values appear bare.
            var txt = string.Format("{{\"op\": \"{0}\", \"path\": \"{1}\", \"value\": {2}}}", op, path, value);
            return txt;
        }

        private OpType getOperationFromString(string operation)
        {
            // WebApi handles replace and test operations
            operation = operation.ToLower();
            var operType = OpType.None;
            if (operation == "replace") operType = OpType.Replace;
            else if (operation == "test") operType = OpType.Test;
            return operType;
        }

        /// <summary>
        /// Maps public setting names, matched case-insensitively, to internal option names and
        /// their types. An unknown path returns "" with type None, which HandleOnePatch reports as
        /// a missing path.
        /// </summary>
        private string pathToOption(string path, out PatchDataType dataType)
        {
            StringComparison comparisonType = StringComparison.InvariantCultureIgnoreCase;
            dataType = PatchDataType.None;
            string option = "";
            if (path.Equals("PipeSegmentationMaxReportingInterval", comparisonType))
            {
                dataType = PatchDataType.Double;
                option = "MaxPipeSegmentLength";
            }
            else if (path.Equals("PipeSegmentationMaxSegmentLength", comparisonType))
            {
                dataType = PatchDataType.Double;
                option = "MaxPipeSegmentLengthInEngine";
            }
            else if (path.Equals("PipeSegmentationPrintSegmentationResult", comparisonType))
            {
                dataType = PatchDataType.Bool;
                option = "PrintComputationSegmentResult";
            }
            else if (path.Equals("UseGlobalFlowCorrelations", comparisonType))
            {
                dataType = PatchDataType.Bool;
                option = "UseGlobalFlowCorrelation";
            }
            else if (path.Equals("UseGlobalHeatTransfer", comparisonType))
            {
                dataType = PatchDataType.Bool;
                // The returned option name must match the key that Get reads, or a written value
                // would not be read back.
                option = "UseGlobalHeatTrasnsfer";
            }
            else if (path.Equals("UseGlobalCorrosionModel", comparisonType))
            {
                dataType = PatchDataType.Bool;
                option = "UseGlobalCorrosionModel";
            }
            else if (path.Equals("MaxEmulsionInversionWaterCut", comparisonType))
            {
                dataType = PatchDataType.Double;
                option = "MaxInversionWatercut";
            }
            else if (path.Equals("PumpSpeedFactor", comparisonType))
            {
                dataType = PatchDataType.Double;
                option = "PumpSpeedFactor";
            }
            return option;
        }

        public IFallibleOption<ModelSettingsResource> Get()
        {
            try
            {
                var model = _provider.Model;
                // Missing double options fall back to NaN, except PumpSpeedFactor, which falls
                // back to the literal given. Missing bool options read as false, except
                // UseGlobalCorrosionModel, which defaults to true.
                var item = new ModelSettingsResource(model.GetDefaultOption("MaxPipeSegmentLength", double.NaN),
                    model.GetDefaultOption("MaxPipeSegmentLengthInEngine", double.NaN),
                    model.GetBoolOption("PrintComputationSegmentResult").GetValueOrDefault(),
                    model.GetBoolOption("UseGlobalFlowCorrelation").GetValueOrDefault(),
                    model.GetBoolOption("UseGlobalHeatTrasnsfer").GetValueOrDefault(),
                    model.GetBoolOption("UseGlobalCorrosionModel", true),
                    model.GetMaxInversionWatercut(),
                    model.GetDefaultOption("PumpSpeedFactor", 0.97222));

                return FallibleOption.Some(item);
            }
            catch (AggregateException ex)
            {
                // Flattening merges nested inner exceptions into one AggregateException before it
                // is rethrown; other exception types propagate unchanged.
                throw ex.Flatten();
            }
        }
    }
}
