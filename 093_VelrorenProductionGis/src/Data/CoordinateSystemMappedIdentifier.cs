namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Maps a source coordinate system identifier to the target identifier stored in the database.
    /// </summary>
    public class CoordinateSystemMappedIdentifier
    {
        public CoordinateSystemMappedIdentifier(IIdentifier sourceId, IIdentifier targetId)
        {
            SourceId = sourceId;
            TargetId = targetId;
        }

        public IIdentifier SourceId { get; set; }

        public IIdentifier TargetId { get; set; }
    }
}
