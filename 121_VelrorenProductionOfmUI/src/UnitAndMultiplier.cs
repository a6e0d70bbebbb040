namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// A unit or multiplier of the workspace, by its code.
    /// </summary>
    public class UnitAndMultiplier
    {
        public UnitAndMultiplier(string name, int code)
        {
            Name = name;
            Code = code;
        }

        public string Name { get; set; }

        public int Code { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
