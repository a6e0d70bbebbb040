// The helper of the host's hidden strings: it hands back the text it is given and decodes
// nothing (the strings stay hidden).
namespace Velroren.Production.Engineering.WebApi
{
    internal static class TextTransformHelper
    {
        public static string XorTransform(string text, int key) => text;
    }
}
