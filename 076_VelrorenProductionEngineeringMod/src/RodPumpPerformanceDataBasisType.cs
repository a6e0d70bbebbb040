namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    public enum RodPumpPerformanceDataBasisType
    {
        /// <summary />
        NominalRate = 0,
        /// <summary />
        StrokeLengthFrequency
    }
}
