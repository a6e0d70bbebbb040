namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    public enum SaltWaterDensityType
    {
        /// <summary />
        DefaultDensity = 0,
        /// <summary />
        Density = 1,
        /// <summary />
        Salinity = 2
    }
}
