namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// A choice of a curve setting that the host lists by its own code and name.
    /// </summary>
    public abstract class OfmCodedChoice
    {
        protected OfmCodedChoice(int code, string name)
        {
            Code = code;
            Name = name;
        }

        public int Code { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
