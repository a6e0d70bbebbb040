namespace Velroren.Production.Engineering.GeographicalNetwork.Views
{
    /// <summary>
    /// The obfuscator's string helper that the code calls around its hidden strings. The step
    /// that hid them is not part of this build, so the helper decodes nothing and hands back
    /// the text it got.
    /// </summary>
    internal static class XorTextHelper
    {
        public static string ApplyXor(string text, int key)
        {
            return text;
        }
    }
}
