// Stand-in for the native PVT Toolbox engine behind 085 (see NativeHeap.cs): the native helper
// functions of 085's Module1 (constructors, destructors and accessors of the native classes) that
// the wrapper calls. They keep and hand back the data of the native objects.
using System.Linq;
using Velroren.PVTToolbox;
using Velroren.PVTToolbox.Common;
using Velroren.PVTToolbox.Model;
using WrapperErrorType = Velroren.Production.PVTToolboxWrapper.pvtEnumErrorType;

internal static unsafe partial class Module1
{
    // Result, Point, Phase, FlashResults: laid out in place.

    internal static Result* ConstructResult(Result* self)
    {
        self->Value = double.NaN;
        self->HasValue = false;
        return self;
    }

    internal static Result* ConstructResult(Result* self, double value)
    {
        self->Value = value;
        self->HasValue = true;
        return self;
    }

    internal static Result* ConstructResult(Result* self, Result* other)
    {
        *self = *other;
        return self;
    }

    internal static double GetResultValue(Result* self) { return self->Value; }

    internal static void SetResultValue(Result* self, double value)
    {
        self->Value = value;
        self->HasValue = true;
    }

    internal static bool GetResultHasValue(Result* self) { return self->HasValue; }

    internal static Point* ConstructPoint(Point* self)
    {
        return ConstructPoint(self, 0.0, 0.0);
    }

    internal static Point* ConstructPoint(Point* self, double x, double y)
    {
        self->X = x;
        self->Y = y;
        return self;
    }

    internal static Phase* ConstructPhase(Phase* self, Phase* other)
    {
        *self = *other;
        return self;
    }

    internal static void DestroyPhase(Phase* self) { }

    internal static pvtEnumPhase GetPhaseType(Phase* self) { return self->Type; }

    internal static bool IsDefined(Phase* self) { return self->Defined; }

    internal static FlashResults* ConstructFlashResults(FlashResults* self, FlashResults* other)
    {
        *self = *other;
        new_m_pvtToolboxErrorReport(&self->ErrorReport, &other->ErrorReport);
        return self;
    }

    internal static void DestroyFlashResults(FlashResults* self)
    {
        delete_m_pvtToolboxErrorReport(&self->ErrorReport);
    }

    // Lines and plots.

    internal static Line* ConstructLine(Line* self, Line* other)
    {
        return NativeData.Make(self, NativeData.Of<Line.Data>(other).Copy());
    }

    internal static void DestroyLine(Line* self) { NativeData.Free(self); }

    internal static void AddPoint(Line* self, double x, double y)
    {
        NativeData.Of<Line.Data>(self).Points.Add(new Point { X = x, Y = y });
    }

    internal static CommonPlottingObject* ConstructCommonPlottingObject(CommonPlottingObject* self, CommonPlottingObject* other)
    {
        new_m_pvtToolboxErrorReport(&self->ErrorReport, &other->ErrorReport);
        self->data = NativeData.Keep(NativeData.Get<CommonPlottingObject.Data>(other->data).Copy());
        return self;
    }

    internal static CommonPlottingObject* ConstructCommonPlottingObject(CommonPlottingObject* self, CommonPlottingObject.AxisType xAxis, CommonPlottingObject.AxisType yAxis)
    {
        new_m_pvtToolboxErrorReport(&self->ErrorReport);
        self->data = NativeData.Keep(new CommonPlottingObject.Data { XAxis = xAxis, YAxis = yAxis });
        return self;
    }

    internal static void DestroyCommonPlottingObject(CommonPlottingObject* self)
    {
        delete_m_pvtToolboxErrorReport(&self->ErrorReport);
        NativeData.Release(ref self->data);
    }

    private static CommonPlottingObject.Data Plot(CommonPlottingObject* self)
    {
        return NativeData.Get<CommonPlottingObject.Data>(self->data);
    }

    internal static CommonPlottingObject.AxisType GetXAxisType(CommonPlottingObject* self) { return Plot(self).XAxis; }

    internal static CommonPlottingObject.AxisType GetYAxisType(CommonPlottingObject* self) { return Plot(self).YAxis; }

    internal static int NumberOfLines(CommonPlottingObject* self) { return Plot(self).Lines.Count; }

    internal static int NumberOfLines(CommonPlottingObject* self, Line.Type type, Line.Phase phase)
    {
        return Plot(self).Lines.Count(l => l.LineType == type && l.LinePhase == phase);
    }

    internal static bool HasLine(CommonPlottingObject* self, Line.Type type, Line.Phase phase)
    {
        return NumberOfLines(self, type, phase) > 0;
    }

    internal static void AddLine(CommonPlottingObject* self, Line* line)
    {
        Plot(self).Lines.Add(NativeData.Of<Line.Data>(line).Copy());
    }

    internal static int GetFlashPackageUsed(CommonPlottingObject* self) { return Plot(self).FlashPackageUsed ?? 0; }

    internal static void SetFlashPackageUsed(CommonPlottingObject* self, int flash) { Plot(self).FlashPackageUsed = flash; }

    internal static bool HasFlashPackageUsed(CommonPlottingObject* self) { return Plot(self).FlashPackageUsed.HasValue; }

    // Messages and error reports.

    internal static void delete_m_pvtToolboxMessage(Message* self) { NativeData.Free(self); }

    private static System.Collections.Generic.List<Message.Data> Messages(ErrorReport* self)
    {
        return NativeData.Of<System.Collections.Generic.List<Message.Data>>(self);
    }

    internal static ErrorReport* new_m_pvtToolboxErrorReport(ErrorReport* self)
    {
        return NativeData.Make(self, new System.Collections.Generic.List<Message.Data>());
    }

    internal static ErrorReport* new_m_pvtToolboxErrorReport(ErrorReport* self, ErrorReport* other)
    {
        return NativeData.Make(self, new System.Collections.Generic.List<Message.Data>(Messages(other)));
    }

    internal static void delete_m_pvtToolboxErrorReport(ErrorReport* self) { NativeData.Free(self); }

    internal static void ErrorReport_Add(ErrorReport* self, Message* message)
    {
        Messages(self).Add(NativeData.Of<Message.Data>(message));
    }

    internal static void ErrorReport_Clear(ErrorReport* self) { Messages(self).Clear(); }

    internal static bool ErrorReport_ErrorOccurred(ErrorReport* self)
    {
        return Messages(self).Any(m => m.Type == (int)WrapperErrorType.pvtERRORTYPE_ERROR);
    }

    // Flash, set-up, characterisation.

    internal static Flash* ConstructFlash(Flash* self)
    {
        self->FlashToUse = 0;
        return self;
    }

    internal static Flash* ConstructFlash(Flash* self, Flash* other)
    {
        *self = *other;
        return self;
    }

    internal static void DestroyFlash(Flash* self) { }

    internal static Characterisation* ConstructCharacterisation(Characterisation* self)
    {
        return self;
    }

    internal static void DestroyCharacterisation(Characterisation* self) { }

    internal static CharacterisationControl* ConstructCharacterisationControl(CharacterisationControl* self)
    {
        return NativeData.Make(self, new CharacterisationControl.Data());
    }

    internal static CharacterisationControl* ConstructCharacterisationControl(CharacterisationControl* self, CharacterisationControl* other)
    {
        return NativeData.Make(self, Control(other).Copy());
    }

    internal static void DestroyCharacterisationControl(CharacterisationControl* self) { NativeData.Free(self); }

    private static CharacterisationControl.Data Control(CharacterisationControl* self)
    {
        return NativeData.Of<CharacterisationControl.Data>(self);
    }

    internal static int GetCharacterizationSystem(CharacterisationControl* self) { return Control(self).System; }
    internal static void SetCharacterizationSystem(CharacterisationControl* self, int value) { Control(self).System = value; }
    internal static pvtEnumAcfCorrelation GetAcfCorrelation(CharacterisationControl* self) { return Control(self).Acf; }
    internal static void SetAcfCorrelation(CharacterisationControl* self, pvtEnumAcfCorrelation value) { Control(self).Acf = value; }
    internal static pvtEnumCriticalPropertiesCorrelation GetCriticalPropertiesCorrelation(CharacterisationControl* self) { return Control(self).CriticalProperties; }
    internal static void SetCriticalPropertiesCorrelation(CharacterisationControl* self, pvtEnumCriticalPropertiesCorrelation value) { Control(self).CriticalProperties = value; }
    internal static pvtEnumEoSVolumeShiftCorrelation GetEosVolumeShiftCorrelation(CharacterisationControl* self) { return Control(self).VolumeShift; }
    internal static void SetEosVolumeShiftCorrelation(CharacterisationControl* self, pvtEnumEoSVolumeShiftCorrelation value) { Control(self).VolumeShift = value; }
    internal static pvtEnumThermalCoefficientsCorrelation GetThermalCoefficientsCorrelation(CharacterisationControl* self) { return Control(self).ThermalCoefficients; }
    internal static void SetThermalCoefficientsCorrelation(CharacterisationControl* self, pvtEnumThermalCoefficientsCorrelation value) { Control(self).ThermalCoefficients = value; }
    internal static pvtEnumBICsCorrelation GetBICsCorrelation(CharacterisationControl* self) { return Control(self).BICs; }
    internal static void SetBICsCorrelation(CharacterisationControl* self, pvtEnumBICsCorrelation value) { Control(self).BICs = value; }

    // Fluids and components.

    private static CompositionalFluid.Data Fluid(CompositionalFluid* self)
    {
        return NativeData.Of<CompositionalFluid.Data>(self);
    }

    internal static CompositionalFluid* ConstructCompositionalFluid(CompositionalFluid* self, CompositionalFluid* other)
    {
        return NativeData.Make(self, Fluid(other).Copy());
    }

    internal static void DestroyCompositionalFluid(CompositionalFluid* self) { NativeData.Free(self); }

    internal static pvtEnumEoS GetEosModel(CompositionalFluid* self) { return Fluid(self).EoS; }
    internal static void SetEosModel(CompositionalFluid* self, pvtEnumEoS value) { Fluid(self).EoS = value; }
    internal static pvtEnumViscosityMethod GetViscosityMethod(CompositionalFluid* self) { return Fluid(self).Viscosity; }
    internal static void SetViscosityMethod(CompositionalFluid* self, pvtEnumViscosityMethod value) { Fluid(self).Viscosity = value; }
    internal static pvtEnumThermalConductivityMethod GetThermalConductivityMethod(CompositionalFluid* self) { return Fluid(self).ThermalConductivity; }
    internal static void SetThermalConductivityMethod(CompositionalFluid* self, pvtEnumThermalConductivityMethod value) { Fluid(self).ThermalConductivity = value; }
    internal static pvtEnumUnitFraction GetUnitComposition(CompositionalFluid* self) { return Fluid(self).UnitComposition; }
    internal static void SetUnitComposition(CompositionalFluid* self, pvtEnumUnitFraction value) { Fluid(self).UnitComposition = value; }
    internal static int GetNumberOfComponentsMax(CompositionalFluid* self) { return Fluid(self).Components.Count; }
    internal static double GetTotalComposition(CompositionalFluid* self) { return Fluid(self).Components.Sum(c => c.Value); }

    internal static bool IsEquivalentTo(CompositionalFluid* self, CompositionalFluid* other)
    {
        return Fluid(self).SameAs(Fluid(other));
    }

    internal static void SetComponent(CompositionalFluid* self, FluidComponent* component, double fraction)
    {
        Fluid(self).SetComponent(Component(component), fraction);
    }

    private static FluidComponent.Data Component(FluidComponent* self)
    {
        return NativeData.Of<FluidComponent.Data>(self);
    }

    internal static FluidComponent* ConstructFluidComponent(FluidComponent* self, FluidComponent* other)
    {
        return NativeData.Make(self, Component(other).Copy());
    }

    internal static void DestroyFluidComponent(FluidComponent* self) { NativeData.Free(self); }

    internal static bool AreEqual(FluidComponent* self, FluidComponent* other) { return Component(self).SameAs(Component(other)); }
    internal static bool AreNotEqual(FluidComponent* self, FluidComponent* other) { return !AreEqual(self, other); }
    internal static bool IsEquivalentTo(FluidComponent* self, FluidComponent* other) { return Component(self).Name == Component(other).Name; }

    internal static pvtEnumComponentSource GetComponentSource(FluidComponent* self) { return Component(self).Source; }
    internal static pvtEnumPropertySource GetHydrocarbonFormSource(FluidComponent* self) { return Component(self).SourceOf("HydrocarbonForm"); }
    internal static pvtEnumPropertySource GetMolecularWeightSource(FluidComponent* self) { return Component(self).SourceOf("MolecularWeight"); }
    internal static pvtEnumPropertySource GetTcritSource(FluidComponent* self) { return Component(self).SourceOf("Tcrit"); }
    internal static pvtEnumPropertySource GetTboilSource(FluidComponent* self) { return Component(self).SourceOf("Tboil"); }
    internal static pvtEnumPropertySource GetTmeltSource(FluidComponent* self) { return Component(self).SourceOf("Tmelt"); }
    internal static pvtEnumPropertySource GetPcritSource(FluidComponent* self) { return Component(self).SourceOf("Pcrit"); }
    internal static pvtEnumPropertySource GetVcritSource(FluidComponent* self) { return Component(self).SourceOf("Vcrit"); }
    internal static pvtEnumPropertySource GetZcritSource(FluidComponent* self) { return Component(self).SourceOf("Zcrit"); }
    internal static pvtEnumPropertySource GetVcritViscositySource(FluidComponent* self) { return Component(self).SourceOf("VcritViscosity"); }
    internal static pvtEnumPropertySource GetAcfSource(FluidComponent* self) { return Component(self).SourceOf("Acf"); }
    internal static pvtEnumPropertySource GetParachorSource(FluidComponent* self) { return Component(self).SourceOf("Parachor"); }
    internal static pvtEnumPropertySource GetOmegaASource(FluidComponent* self) { return Component(self).SourceOf("OmegaA"); }
    internal static pvtEnumPropertySource GetOmegaBSource(FluidComponent* self) { return Component(self).SourceOf("OmegaB"); }
    internal static pvtEnumPropertySource GetReferenceDensitySource(FluidComponent* self) { return Component(self).SourceOf("ReferenceDensity"); }
    internal static pvtEnumPropertySource GetEoSVolumeShiftSource(FluidComponent* self) { return Component(self).SourceOf("EoSVolumeShift"); }
    internal static pvtEnumPropertySource GetSpecificGravitySource(FluidComponent* self) { return Component(self).SourceOf("SpecificGravity"); }
    internal static pvtEnumPropertySource GetWatsonKFactorSource(FluidComponent* self) { return Component(self).SourceOf("WatsonKFactor"); }
    internal static pvtEnumPropertySource GetHeatVapourisationSource(FluidComponent* self) { return Component(self).SourceOf("HeatVapourisation"); }
    internal static pvtEnumPropertySource GetCalorificValueSource(FluidComponent* self) { return Component(self).SourceOf("CalorificValue"); }
    internal static pvtEnumPropertySource GetThermExpCoeffSource(FluidComponent* self) { return Component(self).SourceOf("ThermExpCoeff"); }
    internal static pvtEnumPropertySource GetThermalCoefficientsSource(FluidComponent* self) { return Component(self).SourceOf("ThermalCoefficients"); }
    internal static pvtEnumPropertySource GetIdealGasMolarIsobaricHeatCapacitySource(FluidComponent* self) { return Component(self).SourceOf("IdealGasMolarIsobaricHeatCapacity"); }

    internal static void DestroyComponentLibrary(ComponentLibrary* self) { NativeData.Free(self); }

    internal static int GetNumberOfComponents(ComponentLibrary* self)
    {
        return NativeData.Of<ComponentLibrary.Data>(self).Components.Count;
    }

    // Black-oil tuning.

    private static BlackOilTuningControls.Data Controls(BlackOilTuningControls* self)
    {
        return NativeData.Of<BlackOilTuningControls.Data>(self);
    }

    internal static BlackOilTuningControls* ConstructBlackOilTuningControls(BlackOilTuningControls* self)
    {
        return NativeData.Make(self, new BlackOilTuningControls.Data());
    }

    internal static BlackOilTuningControls* ConstructBlackOilTuningControls(BlackOilTuningControls* self, BlackOilTuningControls* other)
    {
        return NativeData.Make(self, Controls(other).Copy());
    }

    internal static void DestroyBlackOilTuningControls(BlackOilTuningControls* self) { NativeData.Free(self); }

    internal static void SetOptimizerAccuracy(BlackOilTuningControls* self, double value) { Controls(self).Accuracy = value; }
    internal static void SetOptimizerPrecision(BlackOilTuningControls* self, double value) { Controls(self).Precision = value; }
    internal static void SetOptimizerMaxFunction(BlackOilTuningControls* self, int value) { Controls(self).MaxFunction = value; }
    internal static void SetTuningMode(BlackOilTuningControls* self, pvtEnumBlackOilTuningParameters value) { Controls(self).TuningMode = value; }
    internal static void SetFVFValuesAreDensities(BlackOilTuningControls* self, bool value) { Controls(self).FVFValuesAreDensities = value; }
    internal static void SetDeadOilViscosityTuning(BlackOilTuningControls* self, bool value) { Controls(self).DeadOilViscosityTuning = value; }
    internal static void SetFactorRange(BlackOilTuningControls* self, pvtEnumBlackOilTuningFactorID id, double min, double max) { Controls(self).FactorRanges[id] = new[] { min, max }; }
    internal static void SetOffsetRange(BlackOilTuningControls* self, pvtEnumBlackOilTuningOffsetID id, double min, double max) { Controls(self).OffsetRanges[id] = new[] { min, max }; }
    internal static double GetOptimizerAccuracy(BlackOilTuningControls* self) { return Controls(self).Accuracy; }
    internal static double GetOptimizerPrecision(BlackOilTuningControls* self) { return Controls(self).Precision; }
    internal static int GetOptimizerMaxFunction(BlackOilTuningControls* self) { return Controls(self).MaxFunction; }
    internal static pvtEnumBlackOilTuningParameters GetTuningMode(BlackOilTuningControls* self) { return Controls(self).TuningMode; }
    internal static bool GetFVFValuesAreDensities(BlackOilTuningControls* self) { return Controls(self).FVFValuesAreDensities; }

    internal static BlackOilTuningPropertyResults* ConstructBlackOilTuningPropertyResults(BlackOilTuningPropertyResults* self, BlackOilTuningPropertyResults* other)
    {
        *self = *other;
        new_m_pvtToolboxErrorReport(&self->ErrorReport, &other->ErrorReport);
        return self;
    }

    internal static void DestroyBlackOilTuningPropertyResults(BlackOilTuningPropertyResults* self)
    {
        delete_m_pvtToolboxErrorReport(&self->ErrorReport);
    }

    internal static BlackOilTuningResults* ConstructBlackOilTuningResults(BlackOilTuningResults* self, BlackOilTuningResults* other)
    {
        return NativeData.Make(self, (TuningResult[])NativeData.Of<TuningResult[]>(other).Clone());
    }

    internal static void DestroyBlackOilTuningResults(BlackOilTuningResults* self) { NativeData.Free(self); }

    internal static BlackOilTuner* ConstructBlackOilTuner(BlackOilTuner* self)
    {
        return self;
    }

    internal static BlackOilTuner* ConstructBlackOilTuner(BlackOilTuner* self, BlackOilTuner* other)
    {
        return self;
    }

    internal static void DestroyBlackOilTuner(BlackOilTuner* self) { }

    // Messages: read and made by the wrapper.

    internal static Message* new_m_pvtToolboxMessage(Message* self, int type, int code, int id, string text)
    {
        return NativeData.Make(self, new Message.Data { Type = type, Code = code, Id = id, Text = text ?? string.Empty });
    }

    private static Message.Data MessageData(Message* self) { return NativeData.Of<Message.Data>(self); }

    internal static int GetMessageType(Message* self) { return MessageData(self).Type; }
    internal static int GetMessageCode(Message* self) { return MessageData(self).Code; }
    internal static int GetMessageId(Message* self) { return MessageData(self).Id; }
    internal static string GetMessageText(Message* self) { return MessageData(self).Text; }

    internal static int ErrorReport_Count(ErrorReport* self) { return Messages(self).Count; }

    /// <summary>Builds in message a copy of the report's message at index.</summary>
    internal static Message* ErrorReport_Get(ErrorReport* self, int index, Message* message)
    {
        Message.Data data = Messages(self)[index];
        return new_m_pvtToolboxMessage(message, data.Type, data.Code, data.Id, data.Text);
    }

    /// <summary>Reports that a calculation needs the engine, which this build lacks.</summary>
    internal static void AddNoEngineError(ErrorReport* self)
    {
        Messages(self).Add(new Message.Data
        {
            Type = (int)WrapperErrorType.pvtERRORTYPE_ERROR,
            Code = (int)Velroren.Production.PVTToolboxWrapper.pvtEnumErrorCode.pvtUnknownReason,
            Text = NoEngineMessage
        });
    }

    // Flash results and phases.

    /// <summary>A phase of the results: only a flash of the engine defines phases, so it is undefined.</summary>
    internal static Phase* GetPhase(FlashResults* self, pvtEnumPhase type, Phase* phase)
    {
        ConstructResult(&phase->MoleFraction);
        ConstructResult(&phase->BlackOilBubblePtPress);
        phase->Type = type;
        phase->Defined = false;
        return phase;
    }

    /// <summary>
    /// A flash of a black-oil fluid: the conditions are recorded and the flash, the engine's,
    /// fails into both reports.
    /// </summary>
    internal static FlashResults* PTFlash(Flash* self, BlackOilFluid* fluid, double pressure, double temperature, ErrorReport* report, FlashResults* results)
    {
        new_m_pvtToolboxErrorReport(&results->ErrorReport);
        ConstructResult(&results->Pressure);
        ConstructResult(&results->TemperatureEnthalpyEntropy);
        results->SetFlashParameters(pressure, temperature, self->FlashToUse, default(pvtEnumFlashType));
        AddNoEngineError(&results->ErrorReport);
        AddNoEngineError(report);
        return results;
    }

    // Set-up, characterisation, component libraries: the engine's.

    internal static void SetupFlashPackage(Setup* self, int flash, string licencePath, ErrorReport* report)
    {
        AddNoEngineError(report);
    }

    /// <summary>Testing, characterising, converting and activating a fluid are the engine's.</summary>
    internal static void Characterise(Characterisation* self, CompositionalFluid* fluid, ErrorReport* report)
    {
        AddNoEngineError(report);
    }

    /// <summary>The correlations a characterisation system offers are the engine's knowledge: none here.</summary>
    internal static int[] AvailableCorrelations(CharacterisationControl* self, string kind)
    {
        return new int[0];
    }

    /// <summary>A flash package's component library is read from the engine's data, which is absent.</summary>
    internal static ComponentLibrary* ConstructComponentLibrary(ComponentLibrary* self, int flash)
    {
        throw new Velroren.Production.PVTToolboxWrapper.ComponentLibraryDoesNotExistException(
            "The component library of flash package " + flash + " is the PVT Toolbox engine's, which is not part of this build (stand-in).");
    }

    private static ComponentLibrary.Data Library(ComponentLibrary* self) { return NativeData.Of<ComponentLibrary.Data>(self); }

    internal static bool HasComponent(ComponentLibrary* self, string name)
    {
        return Library(self).Components.Any(c => c.Name == name);
    }

    // Compositional fluids.

    internal static CompositionalFluid* ConstructCompositionalFluid(CompositionalFluid* self, string name)
    {
        return NativeData.Make(self, new CompositionalFluid.Data { Name = name ?? string.Empty });
    }

    internal static CompositionalFluid* ConstructCompositionalFluid(CompositionalFluid* self, ComponentLibrary* library)
    {
        var data = new CompositionalFluid.Data();
        foreach (FluidComponent.Data component in Library(library).Components)
        {
            data.SetComponent(component, 0.0);
        }
        return NativeData.Make(self, data);
    }

    internal static void ImportFromGFA(CompositionalFluid* self, string gfa, ErrorReport* report)
    {
        AddNoEngineError(report);
    }

    internal static string ExportToGFA(CompositionalFluid* self, ErrorReport* report)
    {
        AddNoEngineError(report);
        return string.Empty;
    }

    internal static System.Collections.Generic.List<string> ListComponents(CompositionalFluid* self)
    {
        return Fluid(self).Components.Select(c => c.Key.Name).ToList();
    }

    private static int IndexOf(CompositionalFluid* self, string name)
    {
        int index = Fluid(self).Components.FindIndex(c => c.Key.Name == name);
        if (index < 0)
        {
            throw new Velroren.Production.PVTToolboxWrapper.FluidComponentNotFoundException("The fluid has no component " + name + ".");
        }
        return index;
    }

    /// <summary>Builds in component a copy of the fluid's component of that name.</summary>
    internal static FluidComponent* GetComponent(CompositionalFluid* self, string name, FluidComponent* component)
    {
        return NativeData.Make(component, Fluid(self).Components[IndexOf(self, name)].Key.Copy());
    }

    internal static double GetComponentFraction(CompositionalFluid* self, string name)
    {
        return Fluid(self).Components[IndexOf(self, name)].Value;
    }

    internal static void DeleteComponent(CompositionalFluid* self, string name)
    {
        Fluid(self).Components.RemoveAt(IndexOf(self, name));
    }

    /// <summary>Scales the fractions to a total of one; a fluid whose total is zero stays as it is.</summary>
    internal static void NormaliseComponentFractions(CompositionalFluid* self)
    {
        CompositionalFluid.Data fluid = Fluid(self);
        double total = fluid.Components.Sum(c => c.Value);
        if (total > 0)
        {
            fluid.Components = fluid.Components.Select(c => new System.Collections.Generic.KeyValuePair<FluidComponent.Data, double>(c.Key, c.Value / total)).ToList();
        }
    }

    internal static void SetComponentFromLibraryComponent(CompositionalFluid* self, ComponentLibrary* library, string name, double fraction)
    {
        FluidComponent.Data component = Library(library).Components.FirstOrDefault(c => c.Name == name);
        if (component == null)
        {
            throw new Velroren.Production.PVTToolboxWrapper.FluidComponentNotFoundException("The component library has no component " + name + ".");
        }
        Fluid(self).SetComponent(component, fraction);
    }

    /// <summary>The binary interaction coefficient of a pair: the one set, else none (0).</summary>
    internal static double GetBIC(CompositionalFluid* self, string first, string second)
    {
        IndexOf(self, first);
        IndexOf(self, second);
        double value;
        return Fluid(self).BICs.TryGetValue(CompositionalFluid.Data.Pair(first, second), out value) ? value : 0.0;
    }

    internal static void SetBIC(CompositionalFluid* self, string first, string second, double value)
    {
        IndexOf(self, first);
        IndexOf(self, second);
        Fluid(self).BICs[CompositionalFluid.Data.Pair(first, second)] = value;
    }

    // Fluid components.

    internal static FluidComponent* ConstructFluidComponent(FluidComponent* self, string name)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new Velroren.Production.PVTToolboxWrapper.EmptyComponentNameException("A fluid component needs a name.");
        }
        return NativeData.Make(self, new FluidComponent.Data { Name = name, Source = pvtEnumComponentSource.User });
    }

    internal static string GetComponentName(FluidComponent* self) { return Component(self).Name; }
    internal static int GetHydrocarbonForm(FluidComponent* self) { return Component(self).HydrocarbonForm; }

    internal static void SetHydrocarbonForm(FluidComponent* self, int form)
    {
        Component(self).HydrocarbonForm = form;
        Component(self).Sources["HydrocarbonForm"] = pvtEnumPropertySource.User;
    }

    /// <summary>A property's value: the one set, else none (NaN; the engine would estimate it).</summary>
    internal static double GetComponentProperty(FluidComponent* self, string property)
    {
        double value;
        return Component(self).Values.TryGetValue(property, out value) ? value : double.NaN;
    }

    /// <summary>Sets a property's value, whose source becomes the user.</summary>
    internal static void SetComponentProperty(FluidComponent* self, string property, string source, double value)
    {
        Component(self).Values[property] = value;
        Component(self).Sources[source] = pvtEnumPropertySource.User;
    }

    internal static void ConvertToUserComponent(FluidComponent* self)
    {
        Component(self).Source = pvtEnumComponentSource.User;
    }

    // Black-oil fluids, flashes of them and their tuning.

    internal static void Calibrate(BlackOilFluid* self, ErrorReport* report)
    {
        AddNoEngineError(report);
    }

    internal static void ImportFromGFA(BlackOilFluid* self, string gfa, ErrorReport* report)
    {
        AddNoEngineError(report);
    }

    internal static string ExportToGFA(BlackOilFluid* self, ErrorReport* report)
    {
        AddNoEngineError(report);
        return string.Empty;
    }

    internal static void SetOptimizerType(BlackOilTuningControls* self, string type) { Controls(self).OptimizerType = type ?? string.Empty; }

    internal static void GetFactorRange(BlackOilTuningControls* self, pvtEnumBlackOilTuningFactorID id, ref double min, ref double max)
    {
        double[] range;
        if (Controls(self).FactorRanges.TryGetValue(id, out range))
        {
            min = range[0];
            max = range[1];
        }
    }

    private sealed class TuningResult
    {
        internal int Mode;
        internal System.Collections.Generic.List<Message.Data> Messages = new System.Collections.Generic.List<Message.Data>();
    }

    internal static BlackOilTuningResults* ConstructBlackOilTuningResults(BlackOilTuningResults* self)
    {
        return NativeData.Make(self, new TuningResult[BlackOilTuningResults.NumberOfProperties]);
    }

    /// <summary>
    /// Tuning a property (index into the results) is the engine's: its result reports the failure
    /// and the fluid stays as it is.
    /// </summary>
    internal static void Tune(BlackOilTuner* self, BlackOilTuningControls* controls, int property, BlackOilFluid* fluid, BlackOilTuningResults* results)
    {
        var result = new TuningResult { Mode = (int)Controls(controls).TuningMode };
        var report = new ErrorReport();
        NativeData.Make(&report, result.Messages);
        AddNoEngineError(&report);
        NativeData.Of<TuningResult[]>(results)[property] = result;
    }

    /// <summary>Builds in propertyResults the result of a property, or returns null when it was not tuned.</summary>
    internal static BlackOilTuningPropertyResults* GetPropertyResults(BlackOilTuningResults* self, int property, BlackOilTuningPropertyResults* propertyResults)
    {
        TuningResult result = NativeData.Of<TuningResult[]>(self)[property];
        if (result == null)
        {
            return null;
        }
        propertyResults->TuningMode = result.Mode;
        propertyResults->TuningStatus = 0;
        propertyResults->NumberOfFunctionCalls = 0;
        NativeData.Make(&propertyResults->ErrorReport, new System.Collections.Generic.List<Message.Data>(result.Messages));
        return propertyResults;
    }
}
