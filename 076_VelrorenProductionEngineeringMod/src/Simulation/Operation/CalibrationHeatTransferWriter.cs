/*
 * Builds the heat-transfer section of simulation input text for an operation.
 * GenerateFullInputLines uses the model's default heat options when the model's default flag is
 * set, and otherwise the item passed in. It writes a UFACTOR line from those options, then a HEA
 * line from options that subclasses may swap through GetOverrideHeatTransferOptions. It ends with
 * optional hydrate, wax and asphaltene update keywords and a blank line. The converters map enum
 * values to keyword codes and throw InvalidDataException on any value they do not list.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	namespace Writers
	{
		/// <summary>
		/// Helper class to generate basic heat transfer input for operations
		/// </summary>
        /// <typeparam name="TOperation">the operation</typeparam>
		internal class CalibrationHeatTransferWriter<TOperation> : InputWriterBase where TOperation : StandardDomain.Operation
		{
            private readonly TOperation typedOperation;
			/// <summary>
			/// When false, the HEA line leaves out its BUR field.
			/// </summary>
			private bool _writePartburyMethod;

			public CalibrationHeatTransferWriter(TOperation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive, bool writePartburymethod = true)
                : base(operation, mainCodeItems, ignoreInactive)
            {
                typedOperation = operation;
				_writePartburyMethod = writePartburymethod;
            }

            public TOperation TypedOperation
            {
				get => this.typedOperation;
            }

			/// <summary>
			/// Gets the input file lines based on Operation
			/// </summary>
			public override string GenerateFullInputLines(
			  ModelItem item)
			{
				// Unless the model-default flag below replaces it, item must be a
				// HeatTransferOptions, since the cast yields null for other types and later lines
				// read its members.
				StandardDomain.HeatTransferOptions heatOptions = item as StandardDomain.HeatTransferOptions;

				StringBuilder sb = new StringBuilder();

				// if the model's default heat transfer options apply, use them
				bool? boolOption = this.Model.GetBoolOption(Velroren.Production.Engineering.Model.StandardDomain.Simulation.ModelOptionKeys.HeatTransferOptionsDefault);
				// A null option converts to false, so an unset flag keeps the item's own options.
				if (System.Convert.ToBoolean(boolOption))
					heatOptions = this.Model.DefaultHeatTransferOptions;

				// The UFACTOR line reads the options before any override, while the HEA line below
				// reads the overridden ones.
				sb.Append(GenerateUFactorOptionLine(heatOptions));

				// Heat
				sb.Append(GenerateHeatLine(GetOverrideHeatTransferOptions(heatOptions)));
				
				// Hydrate output needs both model availability and the options' own flag; wax and
				// asphaltene depend only on the model.
				if (Model.IsHydrateCalculationAvailable && heatOptions.EnableHydrateSubcoolCalc)
				{
					string optionCode = "HydrateCodeClgrow";
					sb.AppendLine(optionCode);
				}

				if (Model.IsWaxCalculationAvailable)
				{
					string optionCode = "WaxUpdate";
					sb.AppendLine(optionCode);
				}

				if (Model.IsAsphalteneCalculationAvailable)
				{
					string optionCode = "AsphalteneUpdate";
					sb.AppendLine(optionCode);
				}

				// The trailing blank line separates this section from whatever the caller appends
				// next.
				sb.AppendLine();

				return sb.ToString();
            }
			
            /// <summary>
            /// The base returns its input unchanged; subclasses return operation-specific options
            /// instead.
            /// </summary>
            protected virtual HeatTransferOptions GetOverrideHeatTransferOptions(HeatTransferOptions heatOptions)
			{
				return heatOptions;
			}

			protected virtual string GenerateUFactorOptionLine(HeatTransferOptions heatOptions)
			{
				// Well calibration operations get no UFACTOR line at all.
				if (this.Operation is WellCalibrationOperation)
					return string.Empty;

				// Invariant culture keeps the decimal point, so a multiplier of 1.5 prints as
				// UFACTOR=1.5 on any machine.
				return string.Format(CultureInfo.InvariantCulture, "UFACTOR={0}{1}", heatOptions.UValueMultiplier, Environment.NewLine);
			}

			protected virtual string GenerateHeatLine(HeatTransferOptions heatOptions)
			{
				StringBuilder sb = new StringBuilder();

				sb.Append("HEA");

				// With BUR enabled, Method2000 burial and Kreith film give "HEA BUR=A2000
				// IJUIET=KR IG=KR".
				if (this._writePartburyMethod)
					sb.AppendFormat(" BUR={0}", BurialMethodConverter(heatOptions.BurialMethod));

				sb.AppendFormat(" IJUIET={0} IG={1}"
							, SinglePhaseIFCMethodConverter(heatOptions.FilmMethod)
							, MultiPhaseIFCMethodConverter(heatOptions.FilmMethod));
							
				sb.AppendLine();

				return sb.ToString();
			}

			private static string BurialMethodConverter(PipeBurialMethod method)
			{
				switch (method)
				{
					case PipeBurialMethod.None:
						return "NOB";
					case PipeBurialMethod.Method2000:
						return "A2000";
					case PipeBurialMethod.Method2009:
						return "A2009";
					default:
						throw new InvalidDataException("PipeBurialMethod is invalid");
				}
			}

			private static string SinglePhaseIFCMethodConverter(FilmCoeffMethod method)
			{
				switch (method)
				{
					case FilmCoeffMethod.Kreith:
						return "KR";
					case FilmCoeffMethod.Dittus:
						return "DB";
					default:
						throw new InvalidDataException("FlimCoeffMethod is invalid");
				}
			}

			/// <summary>
			/// Same mapping as the single-phase converter except Dittus, which gives DI here but DB
			/// there.
			/// </summary>
			private static string MultiPhaseIFCMethodConverter(FilmCoeffMethod method)
			{
				switch (method)
				{
					case FilmCoeffMethod.Kreith:
						return "KR";
					case FilmCoeffMethod.Dittus:
						return "DI";
					default:
						throw new InvalidDataException("FlimCoeffMethod is invalid");
				}
			}
		}
	}
}
