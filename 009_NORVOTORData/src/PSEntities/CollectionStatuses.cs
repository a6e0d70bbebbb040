namespace NORVOTOR.Data.PSEntities
{
    /// <summary>
    /// Values of <see cref="PetroSIM_Collections.CollectionStatus"/>; a null status counts as Active.
    /// </summary>
    public enum CollectionStatuses
    {
        Active = 0,
        Deleted = 2
    }
}
