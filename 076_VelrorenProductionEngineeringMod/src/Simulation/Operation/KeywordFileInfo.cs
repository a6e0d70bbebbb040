/*
 * Holds a file name and its text content, both fixed by the constructor; the private setters stop
 * outside code from changing them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    [Velroren.Production.Engineering.Model.Infrastructure.UsedByWebApiAttribute]
    public class KeywordFileInfo : IKeywordFileInfo
    {
        public string FileName { get; private set; }

        public string Content { get; private set; }

        public KeywordFileInfo(string fileName, string content)
        {
            FileName = fileName;
            Content = content;
        }
    }
}
