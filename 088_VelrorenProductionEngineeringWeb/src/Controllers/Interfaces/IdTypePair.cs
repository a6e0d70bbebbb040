namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    /// <summary>
    /// A model item named in a request: its type and its id (decimal text, parsed from the hex id
    /// of the query), and the type text as the query gave it.
    /// </summary>
    public class IdTypePair
    {
        public string Id { get; set; }

        public string Type { get; set; }

        public string QueryId { get; set; }
    }
}
