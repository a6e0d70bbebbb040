namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// A curve point type choice.
    /// </summary>
    public class PointType : OfmCodedChoice
    {
        public PointType(int code, string name) : base(code, name)
        {
        }
    }
}
