namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;

    /// <summary>
    /// Supplies the well calibration parameters and their validation rules.
    /// </summary>
    public interface IParameterProvider
    {
        /// <summary>
        /// Gets all the well calibration parameters.
        /// </summary>
        /// <value>All parameters.</value>
        List<WellCalibrationParameterProperty> AllParameters();

        /// <summary>
        /// Gets the list of Applicable parameters.
        /// </summary>
        List<WellCalibrationParameterProperty> ApplicableParameters();

        /// <summary>
        /// Pushes the current parameter values back into the model so the two agree.
        /// </summary>
        void SyncModelWithParameters();

        /// <summary>
        /// Gets the parameter property from key.
        /// </summary>
        /// <param name="key">The key.</param>
        WellCalibrationParameterProperty GetParameterPropertyFromKey(string key);

        /// <summary>
        /// Gets the validation rule.
        /// </summary>
        /// <param name="objectWithParameterKey">The object with parameter key.</param>
        [JetBrains.Annotations.CanBeNull]
        ValidationRule GetValidationRule(IObjectWithParameterKey objectWithParameterKey);
    }
}
