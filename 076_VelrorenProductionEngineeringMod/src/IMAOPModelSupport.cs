/*
 * Lets an item carry a default and an override MAOPModel with flags between them. ActiveMAOPModel
 * and WriteMAOPKeyword are get-only and left to the implementation to derive.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IMAOPModelSupport
    {
        bool UseDefaultMAOPModel { get; set; }
        bool OverrideMAOP { get; set; }
        MAOPModel OverrideMAOPModel { get; set; }
        MAOPModel DefaultMAOPModel { get; }
        MAOPModel ActiveMAOPModel { get; }
        bool WriteMAOPKeyword { get; }
    }
}
