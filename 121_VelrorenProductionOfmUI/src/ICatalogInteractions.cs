/*
 * Declares what catalog handling needs from its host: the default, additional and last catalog
 * paths, the last selection and filter, a SaveToRegistry call, starting the dictionary dialog for
 * parameters, and naming a variable from a parameter.
 */
namespace Velroren.Production.Ofm.UI
{
    public interface ICatalogInteractions
    {
        string DefaultCatalogPath { get; set; }
        string AdditionalCatalogPath { get; set; }
        string LastCatalogPath { get; set; }
        int LastSelectedIndex { get; set; }
        string InitialFilter { get; set; }
        void SaveToRegistry();
        bool StartDictionaryDialog(System.Collections.Generic.List<Velroren.Production.Types.IParameter> toBeMappedParameters);
        string VariableNameFromParameter(Velroren.Production.Types.IParameter parameter);
    }
}
