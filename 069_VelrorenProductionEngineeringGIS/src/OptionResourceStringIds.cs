namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// Names of the model's annotation options (which results each item type shows) and the state
    /// key raised when the annotations' visibility changes; each holds its own name.
    /// </summary>
    internal static class OptionResourceStringIds
    {
        public const string AnnotationItem = "AnnotationItem";

        public const string AnnotationItemValue = "AnnotationItemValue";

        public const string AnnotationsVisibility = "AnnotationsVisibility";
    }
}
