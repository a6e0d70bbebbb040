namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    public enum PumpCoefficientType
    {
        /// <summary />
        Power = 0,

        /// <summary />
        Head = 1
    }
}
