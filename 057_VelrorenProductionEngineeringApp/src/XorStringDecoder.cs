/*
 * XORs each character's UTF-16 code with the key, so applying the same key again restores the
 * input; the char cast drops key bits above 16.
 */
namespace Velroren.Production.Engineering.AppMetrics
{
    internal class XorStringDecoder
    {
        public static string DecryptString(string value, int key)
        {
            char[] chars = value.ToCharArray();
            int index = 0;
            foreach (char c in chars)
            {
                chars[index] = (char)(c ^ key);
                index++;
            }
            return new string(chars);
        }
    }
}
