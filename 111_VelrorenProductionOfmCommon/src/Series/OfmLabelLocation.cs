namespace Velroren.Production.Ofm.Common.Series
{
    public enum OfmLabelLocation
    {
        /// <summary>
        /// Values are explicit; keep them unchanged, since they may be stored or mapped elsewhere.
        /// </summary>
        Center = 0,
        Left = 1,
        Right = 2,

        // Label places of the chart library.
        Auto = 3,
        Top = 4,
        Bottom = 5,
        MajorAxis = 6,
    }
}
