/*
 * Picks a colour for a category and name pair from a fixed list of six-digit hex colours, using an
 * MD5 hash of the joined text so the same pair always maps to the same colour. Only the first byte
 * of the hash is used, which spreads pairs across the list without storing any assignment. The
 * chosen string is parsed by the RgbaColor hex constructor, which gives it full alpha.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Velroren.Production.Ofm.Api
{
    public static class RgbaColorTable
    {
        /// <summary>
        /// Holds 260 entries. Because the index is a single byte from 0 to 255, only the first 256
        /// can ever be chosen.
        /// </summary>
        private static readonly List<string> ColorList = new List<string>
        {
            "B0171F", "DC143C", "FFB6C1", "FF82AB", "FF3E96", "EE3A8C", "CD3278", "FF69B4",
            "FF6EB4", "FF1493", "EE1289", "CD1076", "FF34B3", "EE30A7", "CD2990", "8B1C62", "C71585",
            "D02090", "DA70D6", "FF83FA", "EE7AE9", "CD69C9", "EE82EE", "FF00FF", "EE00EE", "CD00CD",
            "BA55D3", "E066FF", "D15FEE", "B452CD", "BF3EFF", "B23AEE", "9A32CD", "8A2BE2", "9B30FF", "912CEE",
            "7D26CD", "9370DB", "AB82FF", "9F79EE", "8968CD", "5D478B", "8470FF", "7B68EE", "6A5ACD", "836FFF",
            "7A67EE", "6959CD", "473C8B", "0000FF", "0000EE", "0000CD", "3D59AB", "4169E1", "4876FF", "436EEE",
            "3A5FCD", "27408B", "6495ED", "1E90FF", "1C86EE", "1874CD", "104E8B", "4682B4", "63B8FF", "5CACEE",
            "4F94CD", "87CEFA", "B0E2FF", "A4D3EE", "8DB6CD", "7EC0EE", "6CA6CD", "4A708B", "87CEEB", "00BFFF",
            "00B2EE", "009ACD", "00688B", "33A1C9", "ADD8E6", "BFEFFF", "B2DFEE", "9AC0CD", "68838B", "B0E0E6",
            "98F5FF", "8EE5EE", "7AC5CD", "53868B", "00F5FF", "00E5EE", "00C5CD", "00868B", "5F9EA0", "00CED1",
            "7A8B8B", "BBFFFF", "AEEEEE", "96CDCD", "668B8B", "97FFFF", "8DEEEE", "79CDCD", "528B8B", "00FFFF",
            "00EEEE", "00CDCD", "008B8B", "008080", "48D1CC", "20B2AA", "03A89E", "40E0D0", "808A87", "00C78C",
            "7FFFD4", "76EEC6", "66CDAA", "458B74", "00FA9A", "00FF7F", "00EE76", "00CD66", "008B45", "3CB371",
            "54FF9F", "4EEE94", "43CD80", "2E8B57", "00C957", "BDFCC9", "3D9140", "F0FFF0", "C1FFC1", "B4EEB4",
            "9BCD9B", "698B69", "98FB98", "9AFF9A", "90EE90", "7CCD7C", "32CD32", "00FF00", "00EE00", "00CD00",
            "008B00", "7CFC00", "7FFF00", "76EE00", "66CD00", "ADFF2F", "CAFF70", "BCEE68", "A2CD5A", "6E8B3D",
            "556B2F", "6B8E23", "C0FF3E", "B3EE3A", "9ACD32", "698B22", "FFFF00", "EEEE00", "CDCD00", "8B8B00",
            "808069", "808000", "BDB76B", "FFF68F", "EEE685", "CDC673", "8B864E", "FFEC8B", "EEDC82", "CDBE70",
            "8B814C", "E3CF57", "FFD700", "EEC900", "CDAD00", "8B7500", "DAA520", "FFC125", "EEB422", "CD9B1D",
            "8B6914", "B8860B", "FFB90F", "EEAD0E", "CD950C", "FFA500", "EE9A00", "CD8500", "ED9121", "FF8C00",
            "FF7F00", "EE7600", "CD6600", "FF8000", "FFA54F", "EE9A49", "CD853F", "F4A460", "C76114", "D2691E",
            "FF7F24", "EE7621", "CD661D", "FF7D40", "FF6103", "A0522D", "FF8247", "EE7942", "CD6839", "FF7F50",
            "FF4500", "EE4000", "CD3700", "8B2500", "E9967A", "FF8C69", "EE8262", "CD7054", "FF7256", "EE6A50",
            "CD5B45", "FF6347", "EE5C42", "CD4F39", "FA8072", "F08080", "CD5C5C", "FF6A6A", "EE6363", "CD5555",
            "A52A2A", "FF4040", "EE3B3B", "CD3333", "B22222", "FF3030", "EE2C2C", "CD2626", "8B1A1A", "FF0000",
            "EE0000", "CD0000", "800000", "8E388E", "7171C6", "7D9EC0", "388E8E", "71C671", "8E8E38", "C67171",
            "E4D96F", "FC5A8D", "914E75", "FF404C"
        };
        public static RgbaColor GetColor(string category, string name)
        {
            // The two strings are joined with no separator, so ("AB", "C") and ("A", "BC") produce
            // the same seed and therefore the same colour.
            var seed = category + name;
            // MD5 serves here only as a deterministic spread of the seed's UTF-8 bytes over byte
            // values, so repeated calls with the same seed pick the same entry.
            var hashArray = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(seed));

            // The byte is cast to int and used directly as the list index. Every entry has six hex
            // digits, so each result has alpha 255.
            return new RgbaColor(ColorList[(int)hashArray[0]]);
        }
    }
}
