/*
 * Declares a contract whose implementers expose one read-only integer index, named as a selected
 * result.
 */
namespace Velroren.Production.Engineering.PerforationAnalysis
{
    public interface IPerforationAnalysisPublish
    {
        int SelectedResultIndex { get; }
    }
}
