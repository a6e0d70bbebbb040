/*
 * Abstract base whose only content is shared file-name constants for derived classes; its
 * protected constructor does nothing.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public abstract class VersionHandlingServiceBase
    {
        public const string JasonFile = "Metadata.json";
        public const string JasonModelDataFile = "Modeldata.json";
        public const string PipsFile = "Model";

        protected VersionHandlingServiceBase()
        {

        }
    }
}
