namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    /// <summary>
    /// The item to convert (From) and the type to convert it to, as a node conversion request
    /// names them.
    /// </summary>
    public class UrlFromToTypePair
    {
        public IdTypePair From { get; set; }

        public string ToType { get; set; }
    }
}
