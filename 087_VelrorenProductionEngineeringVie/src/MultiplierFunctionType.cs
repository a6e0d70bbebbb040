namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// Sets how a multiplier is applied to its target parameter.
    /// </summary>
    public enum MultiplierFunctionType
    {
        /// <summary>Sum of target parameter and multiplier</summary>
        Add,

        /// <summary>Multiplication of target parameter and multiplier</summary>
        Multiply
    }
}
