/*
 * Declares one check that takes any selected value and returns a DataAnnotations ValidationResult.
 */
using System.ComponentModel.DataAnnotations;


namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public interface IPropertyInspectorError
    {
        /// <summary>
        /// The value arrives as object, so each implementation must cast it itself.
        /// </summary>
        ValidationResult CheckValidation(object selectedPropertyValue);
    }
}
