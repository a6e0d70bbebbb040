/*
 * Declares a named option with an OptionCollection association; IOptionCollection lists options as
 * children, so each option can point back to the collection that holds it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IOption
    {
        #region Fields
        [ModelAssociation()]
        OptionCollection Collection { get; set; }
        
        [ModelProperty()]
        string Name { get; set; }
        #endregion
    }
}
