// Written for the build: the string helpers that the obfuscated calls name exist nowhere in the
// repo. Each hands back the text it is given; it decodes nothing (the string table is absent).
namespace JetBrains.Annotations
{
    internal static class dh17u8
    {
        public static string mf5ztghr(string text, int id) => text;

        public static string StringResource(string text, int id) => text;
    }

    internal static class StringDecoder
    {
        public static string Decode(string text, int id) => text;

        public static string Get(string text, int id) => text;
    }

    internal static class StringDecryptor
    {
        public static string Decrypt(string text, int id) => text;
    }

    internal static class StringResolver
    {
        public static string Resolve(string text, int id) => text;

        public static string mf5ztghr(string text, int id) => text;

        public static string Decrypt(string text, int id) => text;
    }

    internal static class EncodedStrings
    {
        public static string Decode(string text, int id) => text;
    }

    internal static class ProtectedStrings
    {
        public static string Get(string text, int id) => text;
    }

    internal static class StringObfuscator
    {
        public static string Decode(string text) => text;
    }

    internal static class vn08u7fuhl0t4hb5wsqu95a
    {
        public static string mf5ztghr(string text) => text;
    }

    // Called with the string's id alone: no text is given, so it hands back an empty one (as
    // mf5ztghr("", id) does).
    internal static class CNV_U
    {
        public static string A(int id) => string.Empty;
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    partial class ESPCoefficientSeabedImplAccessor
    {
        private static string Nx(string text, int id) => text;
    }
}
