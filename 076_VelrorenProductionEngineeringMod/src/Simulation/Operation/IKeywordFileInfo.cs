/*
 * A keyword file as a file name paired with its text content.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    public interface IKeywordFileInfo
    {
        string FileName { get; }
        string Content { get; }
    }
}
