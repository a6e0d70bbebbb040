/*
 * Turns a stored JSON value into bytes. The text is parsed as JSON, and only when the parsed value
 * is a single string is that string decoded from Base64. Any other JSON value, such as a number or
 * an array, gives an empty byte array, while parse or decode failures are logged and rethrown.
 */
using System;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    public static class ArrayHelper
    {
        public static byte[] ReadByteArray(string strData)
        {
            try
            {
                var item = JsonConvert.DeserializeObject(strData);
                if (!(item is string))
                {
                    return Array.Empty<byte>();
                }

                var base64String = (string)item;
                var byteArray = Convert.FromBase64String(base64String);
                return byteArray;
            }
            catch (Exception ex)
            {
                NuLogger.Error("Error reading byte array from results database", ex);
                throw;
            }
        }
    }
}
