namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    /// <summary>
    /// In and Out Terminator name info
    /// </summary>
    public class TerminatorInfo
    {
        /// <summary>
        /// Name and Link are plain settable strings with no null default.
        /// </summary>
        public string Name { get; set; }

        public string Link { get; set; }
    }
}
