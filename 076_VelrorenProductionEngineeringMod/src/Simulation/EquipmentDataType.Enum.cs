namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    /// <summary>
    /// Represents data types that are associated with datasets.
    /// </summary>
    public enum EquipmentDataType
    {
        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        NotSet = -1,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        All = 0,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        Undefined = 1,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(WellString))]
        StreamInlet = 2,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(TubingSection))]
        StreamOutlet = 3,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Choke))]
        Choke = 4,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(UserEquipment))]
        UserEquipment = 5,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(EngineKeywords))]
        EngineKeywords = 6,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(SpotReport))]
        SpotReport = 7,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Compressor))]
        Compressor = 8,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Expander))]
        Expander = 9,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(GenericEquipment))]
        GenericEquipment = 10,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(GenericPump))]
        GenericPump = 11,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(HeatExchanger))]
        HeatExchanger = 12,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Injector))]
        Injector = 13,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Junction))]
        Junction = 14,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(GenericBoosterParameterBag))]
        GenericMultiPhaseBooster = 15,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(MelteToBoosterParameterBag))]
        MelteToMultiPhaseBooster = 16,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(MelteToWetGasCompressorParameterBag))]
        MelteToWetGasCompressor = 17,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(MultiplierAdder))]
        MultiplierAdder = 18,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(ThreePhaseSeparator))]
        ThreePhaseSeparator = 19,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(TwoPhaseSeparator))]
        TwoPhaseSeparator = 20,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Flowline))]
        Flowline = 21,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Flowline))]
        Riser = 22,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Packer))]
        Packer = 23,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(TubingPlug))]
        TubingPlug = 24,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(SinglephaseSeparator))]
        SinglephaseSeparator = 25,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(SSSV))]
        SSSV = 26,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(SlidingSleeve))]
        SlidingSleeve = 27,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(GasLiftInjection))]
        GasLiftInjection = 28,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(ESP))]
        ESP = 29,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(PCP))]
        PCP = 30,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(RodPump))]
        RodPump = 31,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(TubingSection))]
        Tubing = 32,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Perforation))]
        Completion = 33,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Sink))]
        Sink = 34,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(Source))]
        Source = 35,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(WellHead))]
        WellHead = 36,

        /// <summary>
        /// Look up in <see cref="EquipmentDataTypeLabel"/> for documentation.
        /// </summary>
        [EquipmentDataTypeLabel(DataType = typeof(FlowControlValve))]
        FCV = 37,

        /// <summary>
        /// The gas separator of an ESP design.
        /// </summary>
        GasSeparator = 38,
        MultiphaseBoosterUp,
        MultiphasePumpUp,
        NetworkBooster,
        NetworkSeparatorBooster,
        PipeSegmentLine,
        PipeZoneLine,
        General = All,
        Unknown = Undefined,
        None = NotSet,
        EspSingleSpeed = ESP,
        Default = 45,
        Pipeline = 46,
        Wellbore = 47,
    }
}
