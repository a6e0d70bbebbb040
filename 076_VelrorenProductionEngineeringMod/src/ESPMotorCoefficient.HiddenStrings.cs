namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The helper that ESPMotorCoefficient calls on its hidden property names ("@932".Decode("@929")).
    /// Like the other hidden-string helpers it hands back what it got; nothing is decoded.
    /// </summary>
    internal static class HiddenStringExtensions
    {
        internal static string Decode(this string text, string key)
        {
            return text;
        }
    }
}
