namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    public enum PumpCurvesType 
    {
        /// <summary />
        Performance = 0,
        /// <summary />
        VariableSpeed = 1,
        PumpCurve,
        PerElementCurve,
        PumpCurves = Performance,
        VariableSpeedChart = VariableSpeed,
    }
}
