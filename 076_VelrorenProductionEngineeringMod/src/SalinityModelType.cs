namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    public enum SalinityModelType
    {
        /// <summary />
        None = 0,
        /// <summary />
        IonAnalysis = 1,
        /// <summary />
        TDS = 2,
        // Named by callers of another version; no value of this model sets them.
        FixedSalinity,
    }
}
