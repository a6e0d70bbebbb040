namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>One result value shown in a diagram's annotation box.</summary>
    public interface IAnnotationDisplay
    {
        string Name { get; }

        string ShortName { get; }

        string Value { get; }

        /// <summary>True when the value was entered by the user rather than calculated.</summary>
        bool IsUserSpecified { get; }
    }
}
