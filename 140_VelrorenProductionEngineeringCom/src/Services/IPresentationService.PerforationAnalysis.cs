namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The members of the presentation service that the perforation analysis (079) calls.</summary>
    public partial interface IPresentationService
    {
        /// <summary>Where the open workspace was opened from (its file or its cloud source).</summary>
        string OriginatingWorkspaceLocation { get; }
    }
}
