namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// A curve fill style choice.
    /// </summary>
    public class FillStyle : OfmCodedChoice
    {
        public FillStyle(int code, string name) : base(code, name)
        {
        }
    }
}
