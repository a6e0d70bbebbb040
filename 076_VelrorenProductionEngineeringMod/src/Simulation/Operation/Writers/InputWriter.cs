/*
 * Turns an ordered chain of model items into the engine's input text. GenerateProfileLines walks
 * the items once and appends each item's lines to one builder. Each item goes to a keyword
 * converter, an equipment line generator or a type-specific branch. Before the walk,
 * GenerateGlobalFluidsInformation (or an advanced-well provider) fills the shared globalFluids set
 * and gives the gas-lift surface line. During the walk, sources, wellheads and junctions set the
 * inlet conditions, and perforation names are gathered for the caller. Flow correlation and
 * heat-transfer helpers mostly write only on change and return the new active value, which the
 * loop carries forward.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
	using System;
	using System.Linq;
	using System.Text;
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.StandardDomain.Extension;
	using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
	using StandardDomain;
	using Writers = StandardDomain.Simulation.Operation.Writers;
	using StandardDomain.Simulation.Operation.Writers.SystemPerformance;

	internal partial class InputWriter : PipesimWriterBase
	{
		/// <summary>Method used to compose the input source and sinks.</summary>
		/// <param name="modelItems">This is used to identify the fluid in the source and sink lines.</param>
		private string GenerateProfileLines(
			IEnumerable<NamedItem> modelItems,
			IEnumerable<MeasuredDataPoint> wellPressuresAtActiveFlow,
			ref HashSet<Fluid> globalFluids,
			out string perforationNodeNames,
			out string sourceConditions,
			out string gasliftSurfaceConditions,
			AdvancedWellProfileLineProvider advancedWellProfileLineProvider)
		{
			// Surface boundary conditions apply only to network simulations that request them; an
			// advanced-well provider forces this off, so the wellhead branch never takes the
			// surface-inlet shortcut.
			bool useSurfaceBoundaryConditions = Operation is NetworkSimOperation && ((NetworkSimOperation)Operation).UseSurfaceBoundaryConditions;
			if (advancedWellProfileLineProvider != null)
			{
				useSurfaceBoundaryConditions = false;
			}
			StringBuilder result = new StringBuilder();
			// With a provider, the gas-lift line comes ready-made and globalFluids is left
			// untouched; otherwise the fluids pass fills the set and produces the line.
			if (advancedWellProfileLineProvider != null)
			{
				gasliftSurfaceConditions = advancedWellProfileLineProvider.GasliftLine;
			}
			else
			{
				GenerateGlobalFluidsInformation(modelItems, useSurfaceBoundaryConditions, ref globalFluids, out gasliftSurfaceConditions);
			}

			// Most branches fill inletConditions only while it is still blank, so the first
			// source-like item wins; the wellhead branches assign it outright.
			string inletConditions = string.Empty;
			string externalPhases = string.Empty;
			// Both start null, so the first wellhead or flowline writes its options unless its own
			// value is also null.
			FlowCorrelation activeFlowCorrelation = null;
			HeatTransferOptions activeHeatTransferOptions = null;
			// Counted over all items, inactive ones included, and handed to every flowline
			// generator.
			bool hasInjectionWell = modelItems.FirstOrDefault(x => IsInjection(x)) != null;
			
			List<string> nodeNames = new List<string>();
			// One mapper serves every wellhead correlation write; MergeWriterResults after each
			// use pulls its results into this writer.
			PipesimWriterBase mapper = OperationWriterFactory.Instance.CreateWriter(Operation, MainCodeItems);
			NamedItem previous = null;
			NamedItem next = null;
			NamedItem[] itemsArray = modelItems.ToArray();
			// The increment stores the current item in previous even when the body continues, so
			// previous is always the raw item at index-1. For items [A, B(inactive), C], previous
			// is B when C is handled.
			for (int itemIndex = 0, itemsArrayCount = itemsArray.Count(); itemIndex < itemsArrayCount; previous = itemsArray[itemIndex], ++itemIndex)
			{
				NamedItem modelItem = itemsArray[itemIndex];
				next = itemIndex + 1 < itemsArrayCount ? itemsArray[itemIndex + 1] : null;
				// Inactive items write nothing but still become previous for the next step.
				if (!IsActive(modelItem))
				{
					continue;
				}

				IBoundaryPairExtension boundaryPair;
				// Without an entry, boundaryPair stays null and the branches below receive null.
				boundaryConditions.TryGetValue(modelItem, out boundaryPair);

				// A keyword converter, when one exists, takes precedence over everything below;
				// the equipment line generator is tried next, and only items with neither reach
				// the switch.
				var keywordConverter = eogutd_6_c1vlu373cfvrv0.GetKeywordConverter(modelItem);
				if (keywordConverter != null)
				{
					double inletite = Double.NaN;
					double inletite2 = Double.NaN;

					var equipment = modelItem as MultiphaseBooster;
					// Only this booster type reads inlet data from its neighbours; every other
					// converted item gets NaN for both values.
					if (equipment != null && equipment.BoosterType == BoosterType.melteToWetGasCompressor)
					{
						var previousItem = GetPreviousItem(previous, itemsArray, itemIndex - 1);
						GetInletData(equipment, previousItem, next, itemsArrayCount, out inletite, out inletite2);
					}
					keywordConverter.ToKeywords(modelItem, result, stringLiteralsProvider, this, this,_keywordInfoMap,inletite,inletite2);
					continue;
				}
				else
				{
					var equipmentProfileLineGenerator = CreateEquipmentProfileLineGenerator(modelItem);
					if (equipmentProfileLineGenerator != null)
					{
						result.Append(equipmentProfileLineGenerator.GenerateLine());
						continue;
					}
				}

				// Pattern cases are tested top to bottom, so a derived type must sit above its
				// base; GenericEquipment and default catch what remains.
				switch (modelItem)
				{
					case WellHead wellHead:
						// A producing wellhead under surface conditions contributes only its
						// stream-outlet inlet conditions, skipping correlation, heat transfer and
						// profile lines.
						if (useSurfaceBoundaryConditions && !IsInjection(wellHead))
						{
							inletConditions = GenerateInletConditions(wellHead.WellStreamOutlet, boundaryPair, wellHead, wellHead.Network.Model, out externalPhases);
							continue;
						}
						
						WellHead wh = wellHead;
						// A non-advanced injection wellhead sets inlet conditions only in a
						// single-branch operation whose producer is a wellhead.
						if (!wh.IsAdvancedType() && IsInjection(wh) && !useSurfaceBoundaryConditions)
						{
							if (Operation is SingleBranchOperation singleBranch && singleBranch.Producer is WellHead)
							{
								inletConditions = GenerateInletConditions(wh.WellStreamOutlet, boundaryPair, wh, wh.Network.Model, out externalPhases);
							}
						}
						// Correlation and heat-transfer options are appended before the well
						// profile so they precede it in the output.
						activeFlowCorrelation = AddFlowCorrelationIfModified(result, wh, mapper, activeFlowCorrelation);
						var heatTransferWriter = Validator.Instance.CreateWellHeadHeatTransferOptionsWriter(Operation, MainCodeItems);
						activeHeatTransferOptions = AddWellHeadActiveHeatTransferOptions(result, wh, heatTransferWriter, activeHeatTransferOptions);

						if (advancedWellProfileLineProvider != null)
						{
							// The provider's ready text (Item2) and inlet line replace generated
							// ones, overwriting any earlier inlet conditions.
							result.Append(advancedWellProfileLineProvider.ProfileLine.Item2);
							inletConditions = advancedWellProfileLineProvider.InletLine;
						}
						else
						{
							// Item1 is a well pressure line key and Item2 the profile text.
							var generateResult = GenerateProfileLines(wh, useSurfaceBoundaryConditions, globalFluids, wellPressuresAtActiveFlow);
							var profileLines = generateResult.Item2;
							result.Append(profileLines);
							// Perforation names are gathered only for producing wells; with
							// IgnoreInactive the flow paths are regenerated without inactive items
							// instead of read from the wellhead.
							if (!IsInjection(wh))
							{
								if (string.IsNullOrWhiteSpace(inletConditions))
								{
									inletConditions = GenerateInletConditions(wh, boundaryPair, wellHead.Network.Model, out externalPhases);
								}
								IEnumerable<FlowPath> wellFlowPaths = IgnoreInactive ? wh.DefaultBorehole.GenerateFlowPathsIgnoreInactive() : wh.FlowPaths;
								foreach (var flowPath in wellFlowPaths)
								{
									foreach (FlowPathNode flowNode in flowPath)
									{
										if (flowNode is PerforationFlowPathNode)
										{
											boundaryConditions.TryGetValue(flowNode.ParentObject, out IBoundaryPairExtension perforationBoundaryPair);
											// nodeNames is a list, so names keep walk order and
											// repeats across flow paths are not removed.
											if (CheckConditionForFluidWriting(perforationBoundaryPair, flowNode.ParentObject, wellHead))
												nodeNames.Add(flowNode.ParentObject.Name);
										}
									}
								}
							}

							int wellPressureLineKey = generateResult.Item1;
							// A negative key means no pressure line; a wellhead already stored
							// keeps its first entry, so Add never meets a duplicate key.
							if (wellPressureLineKey >= 0 && !WellProfileLines.ContainsKey(wh))
							{
								WellProfileLines.Add(wh, generateResult);
							}
						}

						break;

					case Flowline flowline:
						// Flowlines follow the same change-only rule; the heat-transfer writer is
						// told whether the flowline is not shown as a riser.
						activeFlowCorrelation = AddFlowlineFlowCorrelationIfModified(result, flowline, mapper,
							activeFlowCorrelation);
						var edHeatTransferWriter = Validator.Instance.CreateFlowlineHeatTransferOptionsWriter(Operation, MainCodeItems,
							!flowline.ShowAsRiser, IgnoreInactive);
						activeHeatTransferOptions = AddFlowlineActiveHeatTransferOptions(result, flowline, edHeatTransferWriter,
							activeHeatTransferOptions);
						// Direction depends on path length and both neighbours, so the profile is
						// written in flow order for this chain.
						bool reverse = flowline.IsProfileReverseInThisPathAndRelativelyToTheWriter(itemsArrayCount, previous, next);
						var flowLineGenerator = new EdProfileLineGenerator(Operation, this.MainCodeItems, reverse, _engineUIDGenerator,_keywordInfoMap, IgnoreInactive);
						flowLineGenerator.HasInjectionWell = hasInjectionWell;
						result.Append(flowLineGenerator.GenerateFullInputLines(flowline));
						MergeWriterResults(flowLineGenerator);
						continue;

					case Pipe pipe:
						// A Pipe aborts the whole generation instead of being written.
						throw new Exception(Properties.Resources.GeneralOperationsSimulator_GenerateProfileLines_WellPipeFlowlineMustBeConverted);

					case Choke choke:
						double newBeanSize = choke.BeanSize;
						// The optimizer pair is looked up from the chain's first item, not the
						// choke; a non-NaN bean size there overrides the choke's own, e.g. choke
						// 32 with optimizer 40 writes 40.
						BoundaryPair optimizerBoundaryPair = GetOptimizerBoundaryPair(itemsArray[0], Operation);
						if (optimizerBoundaryPair != null && DataHelper.IsNotNaN(optimizerBoundaryPair.BeanSize))
						{
							newBeanSize = optimizerBoundaryPair.BeanSize;
						}
						result.Append(ConstructChokeLine(choke, newBeanSize));
						break;

					case MultiplierAdder multiplierAdder:
						result.Append(GenerateProfileLines(multiplierAdder));
						break;

					case GenericPump genericPump:
						result.Append(GenerateProfileLines(genericPump));
						break;

					case HeatExchanger heatExchanger:
						result.Append(GenerateProfileLines(heatExchanger));
						break;

					case MeasurementPoint measurementPoint:
						result.Append(GenerateProfileLines(measurementPoint));
						break;

					case UserEquipment userEquipment:
						// The comment also goes into lbcki9212x6591k1cwa8, which is emitted above
						// the input header at the end; result gets the model-aware form.
						lbcki9212x6591k1cwa8.Append(CreateComment(userEquipment));
						result.Append(CreateComment(userEquipment, userEquipment.Network.Model));
						break;

					case SpotReport spotReport:
						result.Append(GenerateProfileLines(spotReport, Operation));
						break;

					case Source source:
						Source so = source;
						// A source whose boundary pair is inactive is skipped; one with no pair
						// still yields inlet conditions, built with a null pair.
						if (boundaryConditions.TryGetValue(so, out boundaryPair) && !boundaryPair.IsActive)
						{
							break;
						}
						if (string.IsNullOrWhiteSpace(inletConditions))
						{
							inletConditions = GenerateInletConditions(so, boundaryPair, null, this.Model, out externalPhases);
						}
						break;
					case Junction junction:
						// Network and optimizer operations write junctions as plain items;
						// elsewhere a junction matters only when treated as a source in a
						// single-branch operation, where it acts like a Source.
						if (Operation is NetworkSimOperation || Operation is WellOptimizerOperation)
						{
							result.Append(GenerateProfileLines((ModelItem)modelItem));
						}
						else
						{
							Junction junctionItem = junction;
							Source junctionSource = junctionItem.SimpleSource;
							if (junctionItem.TreatAsSource && !DataHelper.IsNullObject(junctionSource) && Operation != null && Operation is SingleBranchOperation)
							{
								if (boundaryConditions.TryGetValue(junctionItem, out boundaryPair) && !boundaryPair.IsActive)
								{
									break;
								}
								if (string.IsNullOrWhiteSpace(inletConditions))
								{
									inletConditions = GenerateInletConditions(junctionSource, boundaryPair, null, junctionItem.Network.Model, out externalPhases);
								}
							}
						}
						break;
					case Injector injector:
						Injector injectorItem = injector;
						// Same inactive-pair rule as Source, but an injector writes its own
						// profile lines instead of inlet conditions.
						if (boundaryConditions.TryGetValue(injectorItem, out boundaryPair) && !boundaryPair.IsActive)
						{
							break;
						}
						result.Append(GenerateProfileLines(injectorItem, boundaryPair));
						break;
					case ThreePhaseSeparator threePhaseSeparatorEquipment:
						// Separators with multiple outlets are left out of this profile.
						if (threePhaseSeparatorEquipment.HasMultipleOutlets)
						{
							continue;
						}
						result.Append(GenerateProfileLines(threePhaseSeparatorEquipment));
						break;
					case GenericEquipment genericEquipment:
						result.Append(GenerateProfileLines(genericEquipment));
						break;
					default:
						result.Append(GenerateProfileLines((ModelItem)modelItem));
						break;
				}
			}

			var extraLinesBuilder = new StringBuilder();
			var inputSummarySb = new StringBuilder();
			// Source conditions: external phases, the source header between two separator lines,
			// then the inlet conditions.
			inputSummarySb.Append(externalPhases).AppendLine();
			inputSummarySb.AppendLine(Writers.Constants.Constants.GenerateSectionLine);
			inputSummarySb.AppendLine(Writers.Constants.Constants.InputSourceCondSectionHeader);
			inputSummarySb.AppendLine(Writers.Constants.Constants.GenerateSectionLine);
			inputSummarySb.Append(inletConditions).AppendLine();

			sourceConditions = inputSummarySb.ToString();
			
			// The returned text holds any collected user-equipment comments, the input header,
			// then every profile line.
			if (lbcki9212x6591k1cwa8.Length > 0)
				extraLinesBuilder.AppendLine(lbcki9212x6591k1cwa8.ToString());
			extraLinesBuilder.AppendLine(Writers.Constants.Constants.GenerateSectionLine);
			extraLinesBuilder.AppendLine(Writers.Constants.Constants.InputSectionHeader);
			extraLinesBuilder.AppendLine(Writers.Constants.Constants.GenerateSectionLine);
			extraLinesBuilder.Append(result);

			// An empty list gives an empty string.
			perforationNodeNames = string.Join($"{Writers.Constants.Constants.ComebackToNextLineCharacter}", nodeNames.ToArray());
			return extraLinesBuilder.ToString();
		}

		/// <summary>
		/// Under WellCalibrationOperation nothing is written, yet the new options are returned and
		/// become the value compared next. Under ModelCalibrationOperation they are written for
		/// every wellhead even when unchanged; otherwise only when == reports a difference.
		/// </summary>
		private HeatTransferOptions AddWellHeadActiveHeatTransferOptions(
			StringBuilder input,
			WellHead wellHead,
			PipesimWriterBase writers,
			HeatTransferOptions activeHeatTransferOptions)
		{
			var newHeatTransferOptions = wellHead.GetActiveHeatTransferOptions();
			if (Operation is WellCalibrationOperation) //.props should not be written for wells in H(T) Calibration in Well
			{
				return newHeatTransferOptions;
			}
			else
			{
				ModelCalibrationOperation calibrationOperation = Operation as ModelCalibrationOperation;
				if (calibrationOperation == null)//when it IS not ModelCalibrationOperation
				{
					if (activeHeatTransferOptions == newHeatTransferOptions)
						return activeHeatTransferOptions;
				}

				input.Append(writers.GenerateFullInputLines(newHeatTransferOptions));
				MergeWriterResults(writers);
				activeHeatTransferOptions = newHeatTransferOptions;
				return activeHeatTransferOptions;
			}
		}

		/// <summary>
		/// Same rule as the wellhead variant, without the well-calibration exemption.
		/// </summary>
		private HeatTransferOptions AddFlowlineActiveHeatTransferOptions(
			StringBuilder input,
			Flowline flowline,
			PipesimWriterBase writers,
			HeatTransferOptions activeHeatTransferOptions)
		{
			var newHeatTransferOptions = flowline.GetActiveHeatTransferOptions();
			
			ModelCalibrationOperation calibrationOperation = Operation as ModelCalibrationOperation;
			if (calibrationOperation == null)//when it IS not ModelCalibrationOperation
			{
				if (activeHeatTransferOptions == newHeatTransferOptions)
				{
					return activeHeatTransferOptions;
				}
			}

			input.Append(writers.GenerateFullInputLines(newHeatTransferOptions));
			MergeWriterResults(writers);
			activeHeatTransferOptions = newHeatTransferOptions;
			return activeHeatTransferOptions;
		}

		/// <summary>
		/// Writes the wellhead's correlation only when it differs from the one carried by the loop,
		/// and returns the value the loop should carry next.
		/// </summary>
		private FlowCorrelation AddFlowCorrelationIfModified(StringBuilder input,WellHead wellHead, PipesimWriterBase operationsWriters,FlowCorrelation activeCorrelation)
			
		{
			var newCorrelation = wellHead.GetActiveCorrelation();

			if (activeCorrelation == newCorrelation)
			{
				return activeCorrelation;
			}

			input.Append(operationsWriters.GenerateFullInputLines(newCorrelation));
			MergeWriterResults(operationsWriters);
			activeCorrelation = newCorrelation;

			return activeCorrelation;
		}

		/// <summary>
		/// Flowline counterpart of the wellhead correlation helper, with the same change-only rule.
		/// </summary>
		private FlowCorrelation AddFlowlineFlowCorrelationIfModified(StringBuilder input, Flowline flowline,
			PipesimWriterBase operationsWriters, FlowCorrelation activeCorrelation)
		{
			var newCorrelation = flowline.GetActiveCorrelation();

			if (activeCorrelation == newCorrelation)
			{
				return activeCorrelation;
			}

			input.Append(operationsWriters.GenerateFullInputLines(newCorrelation));
			MergeWriterResults(operationsWriters);
			activeCorrelation = newCorrelation;

			return activeCorrelation;
		}
		/// <summary>
		/// Adds fluids of active feeding items to globalFluids, where a HashSet drops repeats.
		/// gasliftSurfaceConditions ends as the line of the last producing wellhead handled without
		/// surface conditions.
		/// </summary>
		private void GenerateGlobalFluidsInformation(
			IEnumerable<NamedItem> modelItems,
			bool useSurfaceBoundaryConditions,
			ref HashSet<Fluid> globalFluids,
			out string gasliftSurfaceConditions)
		{
			gasliftSurfaceConditions = string.Empty;
			NamedItem firstItem = modelItems.FirstOrDefault();

			foreach (NamedItem modelItem in modelItems)
			{
				var wellHead = modelItem as WellHead;
				var fluidLink = modelItem as FluidLink;
				if (IsActive(modelItem))
				{
					if (fluidLink != null)
					{
						// A fluid link stands in for its wellhead, but the boundary pair is still
						// looked up by the link item.
						wellHead = fluidLink.WellString.Borehole.WellHead;
						if (!IsActive(wellHead))
						{
							continue;
						}
					}

					boundaryConditions.TryGetValue(modelItem, out IBoundaryPairExtension boundaryPair);
					// Three cases follow: producing wellhead, injection wellhead, and every other
					// item.
					if (wellHead != null && !IsInjection(wellHead))
					{
						if (useSurfaceBoundaryConditions)
						{
							// With surface conditions only the stream outlet's fluid is added, and
							// only when the boundary check passes.
							if (CheckCondition(boundaryPair, modelItem) && wellHead.WellStreamOutlet != null && wellHead.WellStreamOutlet.GetAssociatedFluid(wellHead.Network.Model) != null)
							{
								globalFluids.Add(wellHead.WellStreamOutlet.GetAssociatedFluid(wellHead.Network.Model));
							}
						}
						else
						{
							AddGaslifFluidsToGlobalFluidsList(globalFluids, wellHead, boundaryConditions);
							// Each producing wellhead overwrites the line; GasliftLocalFluidLine
							// also adds the wellhead's own fluid.
							gasliftSurfaceConditions = GasliftLocalFluidLine(wellHead, ref globalFluids);

						}
					}
					else if (wellHead != null && IsInjection(wellHead))
					{
						if (!useSurfaceBoundaryConditions)
						{
							AddGaslifFluidsToGlobalFluidsList(globalFluids, wellHead, boundaryConditions);
						}
					}
					else
					{
						Fluid globalFluid = null;
						// A junction supplies fluid only as the first item of a single-branch
						// operation and when treated as a source with a source set.
						if (firstItem == modelItem && modelItem is Junction && Operation is SingleBranchOperation)
						{
							Junction junction = (Junction)modelItem;
							Source junctionSource = junction.SimpleSource;
							if (junction.TreatAsSource && !DataHelper.IsNullObject(junctionSource))
							{
								globalFluid = junctionSource.GetAssociatedFluid(Model);
							}
						}
						else if (modelItem is IFluidSource)
						{
							// Sources, and injectors in network or optimizer operations, must pass
							// CheckCondition; other fluid sources add their fluid unchecked.
							bool isTopInjector = modelItem is Injector && (Operation is NetworkSimOperation || Operation is WellOptimizerOperation);
							if (modelItem is Source || isTopInjector)
							{
								if (!CheckCondition(boundaryPair, modelItem))
									continue;
							}

							globalFluid = (modelItem as IFluidSource).GetAssociatedFluid(Model);
						}

						if (globalFluid != null)
						{
							globalFluids.Add(globalFluid);
						}
					}
				}
			}
		}
		/// <summary>
		/// The wellhead's fluid is added before the precondition, so it is registered even when no
		/// gas-lift line results. Output is an optional fluid reference line followed by the
		/// gas-lift line; a null wellhead gives empty text.
		/// </summary>
		public string GasliftLocalFluidLine(WellHead wellHead, ref HashSet<Fluid> globalFluids)
		{
			if (wellHead == null)
			{
				return string.Empty;
			}
			Fluid fluid = wellHead.GetAssociatedFluid(wellHead.Network.Model);
			if (fluid != null)
			{
				globalFluids.Add(fluid);
			}
			if (!PreConditionForGasliftLine(wellHead))
			{
				return string.Empty;
			}
			var gasliftLineBuilder = new StringBuilder();
			if (fluid != null && RequireFluidLine(wellHead))
			{
				var validationItems = new Dictionary<string, string>();
				// The local name joins the wellhead name, the suffix constant and the fluid name.
				var fluidName = wellHead.Name + Writers.Constants.Constants.GasliftFluidNameSuffix + fluid.Name;
				var fluidLinesGenerator = new FluidKeywordsConverter(Operation, validationItems, IgnoreInactive);
				string fluidLines =
					fluidLinesGenerator.GenerateLocalFluidLines(fluid, wellHead, wellHead.Network.Model, fluidName);
				// The quoted reference uses the local name only when local fluid lines were
				// produced, else the plain fluid name.
				string localFluidrefName = $"{Writers.Constants.Constants.ApostropheCharacter}" +
				                           (string.IsNullOrWhiteSpace(fluidLines)
					                           ? fluid.Name
					                           : fluidName) + $"{Writers.Constants.Constants.ApostropheCharacter}";
				var gasliftGlobalFluidRefLine =
					$"{Writers.Constants.Constants.FluidKeyword}=wvwvwv {Writers.Constants.Constants.FluidIndexKeyWord}=0 {Writers.Constants.Constants.FluidNameKeyword}=";
				var formatedGasliftLineResult = $"{Writers.Constants.Constants.GasliftTableLine}" + gasliftGlobalFluidRefLine + localFluidrefName;
				gasliftLineBuilder.AppendLine(formatedGasliftLineResult);
			}

			// The keyword choice depends only on UseGasliftValve.
			var gasliftKeyWord = ProfileLinesWriter.GetEngineMainOperationcode(wellHead.UseGasliftValve);
			gasliftLineBuilder.Append(GenerateGasLiftLine(wellHead, gasliftKeyWord)); 
			return gasliftLineBuilder.ToString();
		}
		/// <summary>
		/// Operation types listed in ittqffcfgxpc_09iljiko5kh8pn3l17 get no line here; others get
		/// the full gas-lift line when VpcOrMultiPointing holds, else the typed line.
		/// </summary>
		public string GenerateGasLiftLine(WellHead wellHead, string mainkeyword)
		{
			if (!(ittqffcfgxpc_09iljiko5kh8pn3l17.ContainsKey(Operation.GetType())))
			{
				if (Operation.VpcOrMultiPointing(wellHead))
				{
					return ProfileLinesWriter.GasLiftLine(Operation as SingleBranchOperation, wellHead.DiagnosticsType, wellHead.ThrottlingOption,
						wellHead.PressureGradientType, wellHead.SurfaceGasTemperature, wellHead.SurfaceGasPressure,
						wellHead.TargetInjectionRate, wellHead.GasSpecificGravity, wellHead.MinimumInjectionRate, wellHead.MaximumInjectionRate);
				}

				return GenerateGasLiftLineType(wellHead, mainkeyword);
			}
			return string.Empty;
		}

		/// <summary>
		/// Suffix 4 by default, suffix 6 for well curves run under a well optimizer;
		/// GasLiftLineDataFields then extends the line through ref.
		/// </summary>
		private string GenerateGasLiftLineType(WellHead wellHead, string mainkeyword)
		{
			string lineType = mainkeyword + Writers.Constants.Constants.GasliftLineTypeSuffix4;
			WellCurvesOperation wellCurveOperation = Operation as WellCurvesOperation;
			if (wellCurveOperation != null && wellCurveOperation.ParentOperation != null && wellCurveOperation.ParentOperation is WellOptimizerOperation)
			{
				lineType = mainkeyword + Writers.Constants.Constants.GasliftLineTypeSuffix6;
			}
			GasLiftLineDataFields(wellHead, mainkeyword, ref lineType);
			return lineType;
		}


		/// <summary>
		/// True when the well has no gas-lift injections, or for a dip operation with default or
		/// optimum-depth spacing; otherwise it follows UseGasliftValve.
		/// </summary>
		private static bool IsValidPerforationProducing(WellHead wellHead, StandardDomain.Operation operation)
		{
			if (!wellHead.GasliftInjections.Any())
			{
				return true;
			}
			var op = operation as IDipOperation;
			if (op != null)
			{
				if (op.DesignSpacingType == default(DesignSpacingType) || op.DesignSpacingType == DesignSpacingType.OptimumDepth)
				{
					return true;
				}
			}
			return wellHead.UseGasliftValve;
		}
		/// <summary>
		/// Depends only on UseGasliftValve; the operation is not consulted.
		/// </summary>
		private static bool IsValidGasliftValve(WellHead wellHead, StandardDomain.Operation operation)
		{
			return wellHead.UseGasliftValve;
		}
		/// <summary>
		/// Requires the associate-existing-fluid option; then a per-operation rule from
		/// buxkwyb5xrc2bdqkamuxv8s6wb15t applies when present, else the valve flag plus at least
		/// one active injection.
		/// </summary>
		private bool RequireFluidLine(WellHead wellHead)
		{
			// if user doesn't check "associate with existing fluid", we should not create fluid line
			var canUseExistingFluid =
				wellHead.GetGasLiftInputOptionForModel(wellHead.Model) ==
				GasLiftInputOption.AssociateExistingFluid;

			if (!canUseExistingFluid)
			{
				return false;
			}

			if (buxkwyb5xrc2bdqkamuxv8s6wb15t.ContainsKey(Operation.GetType()))
			{
				return buxkwyb5xrc2bdqkamuxv8s6wb15t[Operation.GetType()](wellHead, Operation);
			}

			return (wellHead.UseGasliftValve &&
				wellHead.AllGasliftInjections.Any(IsActive));

		}
		
		/// <summary>
		/// Advanced wellheads never get a gas-lift line; a per-type rule from
		/// ittqffcfgxpc_09iljiko5kh8pn3l17 overrides the default valve-and-active-injection test.
		/// </summary>
		private bool PreConditionForGasliftLine(WellHead wellHead)
		{
			if (wellHead.IsAdvancedType())
			{
				return false;
			}

			if (ittqffcfgxpc_09iljiko5kh8pn3l17.ContainsKey(Operation.GetType()))
			{
				return ittqffcfgxpc_09iljiko5kh8pn3l17[Operation.GetType()](wellHead, Operation);
			}

			return (wellHead.UseGasliftValve &&
				wellHead.AllGasliftInjections.Any(IsActive));
		}
		/// <summary>
		/// Walks active downhole equipment on the default borehole's strings, skipping null
		/// strings. A perforation passing the fluid-writing check gives its linked zone's fluid
		/// when available, else its own; other fluid sources add theirs directly.
		/// </summary>
		private void AddGaslifFluidsToGlobalFluidsList(HashSet<Fluid> globalFluids, WellHead wellHead, IDictionary<NamedItem, IBoundaryPairExtension> alllinearBC)
		{
			foreach (var wellString in wellHead.DefaultBorehole.WellStrings)
			{
				if (wellString != null)
				{
					foreach (Equipment equipment in wellString.DownholeEquipment)
					{
						if (IsActive(equipment))
						{
							Fluid perforationFluid = null;
							if (equipment is Perforation)
							{
								Perforation perforation = (Perforation)equipment;
								alllinearBC.TryGetValue(perforation, out IBoundaryPairExtension boundaryPair);
								if (!CheckConditionForFluidWriting(boundaryPair, perforation, wellHead))
									continue;
								if (boundaryPair != null && boundaryPair.GetLinkedZone() != null && boundaryPair.GetLinkedZone().GetAssociatedFluid(wellHead.Network.Model) != null)
								{
									perforationFluid = boundaryPair.GetLinkedZone().GetAssociatedFluid(wellHead.Network.Model);
								}
								else if (perforation.GetAssociatedFluid(wellHead.Network.Model) != null)
								{
									perforationFluid = perforation.GetAssociatedFluid(wellHead.Network.Model);
								}
							}
							else if (equipment is IFluidSource)
							{
								perforationFluid = (equipment as IFluidSource).GetAssociatedFluid(wellHead.Network.Model);
							}

							if (perforationFluid != null)
							{
								globalFluids.Add(perforationFluid);
							}
						}
					}
				}
			}
		}
	}
}
