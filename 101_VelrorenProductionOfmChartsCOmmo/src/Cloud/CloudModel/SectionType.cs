 namespace Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel
{
    /// <summary>
    /// Kind of report section.
    /// </summary>
    public enum SectionType
    {
        Line,
        Scatter,
        Bar,
        Report,
        Mapping,
        TypeWell,
        Cdf,
        Dca
    }
}
