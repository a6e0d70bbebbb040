namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// A numbered choice of a variable setting (decimals, widths, sizes, grouping option); its
    /// name is the number unless the host gives another.
    /// </summary>
    public class OfmIntegerType
    {
        public OfmIntegerType(int value)
        {
            Value = value;
            Name = value.ToString();
        }

        public int Value { get; private set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
