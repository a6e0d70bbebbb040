namespace Velroren.Production.Ofm.Api.Dca
{
    /// <summary>
    /// Values are explicit and there are no description labels. Unknown is -1, so zero means Time.
    /// </summary>
    public enum ForecastEndBy
    {
        Unknown = -1,
        Time = 0,
        Rate = 1,
        ScheduleReserves = 2,
        TotalReserves = 3,
        PhaseLimit = 4,
        Ratio = 5,
        
    }
}
