namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Tells the obfuscator to keep a member's name (read through reflection).
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class DontObfuscateAttribute : Attribute
    {
    }
}
