namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    /// <summary>
    ///                       Interface which exposes that the given sub code maps to
    ///                       a different property key than what the main code defines, and
    ///                       if the associated key is an engineering key or a calculated output key
    /// </summary>
    public interface IParameterKeyFromSubCode
    {
        #region Methods
        (string, bool) GetPropertyKeyFromSubCode(string subCode);
        #endregion
    }
}
