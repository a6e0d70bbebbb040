namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// A model object that the validation service checks.
    /// </summary>
    public interface IValidation
    {
    }
}
