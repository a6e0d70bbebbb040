namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    /// <summary>
    ///     Contains information about a single variable from variable interface
    /// </summary>
    public interface IVariableInfo {
        /// <summary>
        ///     Gets the URI id of the variable.
        /// </summary>
        string Id { get; }

        /// <summary>
        ///     Gets the short name of the variable.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        ///     Gets the long name of the variable, if available.
        /// </summary>
        string LongName { get; }

        /// <summary>
        ///     Gets the Data type of the variable (i.e. Double, Integer, Boolean, String).
        /// </summary>
        string DataType { get; }

        /// <summary>
        ///     Gets the Variable type? (steady state, dynamic, calc, terminator?)
        /// </summary>
        string VariableType { get; }

        /// <summary>
        ///     Gets the URI of the measurement associated with the variable, if available.
        /// </summary>
        // ReSharper disable once UnusedMemberInSuper.Global
        string MeasurementId { get; }

        /// <summary>
        ///     Gets either the variable's unit -or- the measurement that represents the variable that can
        ///     be later resolved to a unit.
        /// </summary>
        IStrictOption<IUnitInfo> UnitInfo { get; }
    }
}
