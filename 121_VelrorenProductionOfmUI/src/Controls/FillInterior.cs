namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// A curve fill interior choice.
    /// </summary>
    public class FillInterior : OfmCodedChoice
    {
        public FillInterior(int code, string name) : base(code, name)
        {
        }
    }
}
