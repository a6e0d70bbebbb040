/*
 * Two null-or-empty tests for JSON tokens: a null reference, an array or object with no children,
 * and a string whose text is empty all count as empty, while only IsNullOrEmpty also counts a JSON
 * null token.
 */
using Newtonsoft.Json.Linq;

namespace Velroren.Production.Engineering.WebApi.JsonPatch
{
    public static class JsonExtensions
    {
        public static bool IsNullOrEmpty(this JToken token)
        {
            return (token == null) ||
                   ((token.Type == JTokenType.Array) && !token.HasValues) ||
                   ((token.Type == JTokenType.Object) && !token.HasValues) ||
                   ((token.Type == JTokenType.String) && (token.ToString() == string.Empty)) ||
                   (token.Type == JTokenType.Null);
        }
        /// <summary>
        /// A JSON null token returns false here, unlike IsNullOrEmpty.
        /// </summary>
        public static bool IsEmpty(this JToken token)
        {
            return (token == null) ||
                   ((token.Type == JTokenType.Array) && !token.HasValues) ||
                   ((token.Type == JTokenType.Object) && !token.HasValues) ||
                   ((token.Type == JTokenType.String) && (token.ToString() == string.Empty));
        }
    }
}
