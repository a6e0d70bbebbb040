/*
 * Holds the case header. Title is built in the constructor, while Author, Project and Date come
 * from field initializers, so all four are non-null on a new object before any caller touches
 * them.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaCaseParameters : OlgaKeyword
    {
        public OlgaCaseParameters()
        {
            Title = new OlgaVariable("TITLE");
        }
        public OlgaVariable Author { get { return _author; } set { _author = value; } }
        public OlgaVariable Project { get { return _project; } set { _project = value; } }
        public OlgaVariable Date { get { return _date; } set { _date = value; } }
        public OlgaVariable Title { get; set; }

        private OlgaVariable _author = new OlgaVariable("AUTHOR");
        private OlgaVariable _project = new OlgaVariable("PROJECT");
        private OlgaVariable _date = new OlgaVariable("DATE");

    }
}
