namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///Interface with the MODataMembers defined by the properties that implement it and the name of the slot
    /// </summary>
    public interface IObjectWithParameterKey
    {
        #region Properties
        /// <summary>
        /// Key naming the parameter slot this object fills.
        /// </summary>
        string ParameterKey { get; }
        #endregion
    }
}
