namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>One result shown in a network item's annotation.</summary>
    public interface IAnnotationDisplay
    {
        string Name { get; }

        string ShortName { get; }

        string Value { get; }

        bool IsUserSpecified { get; }
    }
}
