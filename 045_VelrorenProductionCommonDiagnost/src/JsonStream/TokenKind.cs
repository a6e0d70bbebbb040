namespace Velroren.Production.Common.Diagnostics.JsonStream
{
    /// <summary>
    /// Colon and Comma are separate kinds, so the tokens also carry the JSON punctuation.
    /// </summary>
    public enum TokenKind
    {
        Null,
        ObjectStart,
        ObjectEnd,
        ArrayStart,
        ArrayEnd,
        String,
        Integer,
        Double,
        Bool,
        Colon,
        Comma,
        /// <summary>An object key; the tokenizer gives keys as String, and Expect accepts either.</summary>
        Key
    };
}
