using System.Collections.Generic;
using System.Text;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// The tokens of a well-known text string, in order, each with its nesting level. A keyword
    /// sits at one level and everything inside its brackets one level deeper, so
    /// UNIT["Meter",1.0,AUTHORITY["EPSG",9001]] gives UNIT(0) Meter(1) 1.0(1) AUTHORITY(1)
    /// EPSG(2) 9001(2). Quotes are removed from strings; numbers stay as written.
    /// </summary>
    public class PeTokenList
    {
        private readonly List<string> mStrings = new List<string>();
        private readonly List<int> mLevels = new List<int>();

        /// <summary>
        /// Splits str into tokens. Returns 0 when the text is well formed and its first keyword is
        /// tag (compared as PeString.equals does); otherwise -1, with the list left empty.
        /// </summary>
        public int parse(string str, string tag)
        {
            Delete();
            if (str == null || !tokenize(str) || mStrings.Count == 0 || !PeString.equals(mStrings[0], tag))
            {
                Delete();
                return -1;
            }
            return 0;
        }

        public int getSize()
        {
            return mStrings.Count;
        }

        public string getString(int i)
        {
            return (i >= 0 && i < mStrings.Count) ? mStrings[i] : null;
        }

        public int getLevel(int i)
        {
            return (i >= 0 && i < mLevels.Count) ? mLevels[i] : -1;
        }

        public void Delete()
        {
            mStrings.Clear();
            mLevels.Clear();
        }

        private bool tokenize(string str)
        {
            int level = 0;
            int i = 0;
            int n = str.Length;
            // Only one top-level keyword is read; what follows it must be blank.
            bool closedTop = false;
            bool expectItem = true;
            while (i < n)
            {
                char c = str[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                if (closedTop)
                {
                    return false;
                }
                if (c == '[' || c == '(')
                {
                    // A bracket opens the list of the keyword just read.
                    if (mStrings.Count == 0 || expectItem || mLevels[mLevels.Count - 1] != level)
                    {
                        return false;
                    }
                    level++;
                    expectItem = true;
                    i++;
                }
                else if (c == ']' || c == ')')
                {
                    if (level == 0)
                    {
                        return false;
                    }
                    level--;
                    expectItem = false;
                    closedTop = level == 0;
                    i++;
                }
                else if (c == ',')
                {
                    if (level == 0 || expectItem)
                    {
                        return false;
                    }
                    expectItem = true;
                    i++;
                }
                else
                {
                    if (!expectItem)
                    {
                        return false;
                    }
                    string token;
                    if (c == '"')
                    {
                        // A doubled quote inside a string stands for one quote.
                        StringBuilder sb = new StringBuilder();
                        i++;
                        while (true)
                        {
                            if (i >= n)
                            {
                                return false;
                            }
                            if (str[i] == '"')
                            {
                                if (i + 1 < n && str[i + 1] == '"')
                                {
                                    sb.Append('"');
                                    i += 2;
                                    continue;
                                }
                                i++;
                                break;
                            }
                            sb.Append(str[i]);
                            i++;
                        }
                        token = sb.ToString();
                    }
                    else
                    {
                        int s = i;
                        while (i < n && str[i] != ',' && str[i] != '[' && str[i] != ']' && str[i] != '(' && str[i] != ')' && str[i] != '"' && !char.IsWhiteSpace(str[i]))
                        {
                            i++;
                        }
                        token = str.Substring(s, i - s);
                    }
                    if (level == 0 && mStrings.Count > 0)
                    {
                        return false;
                    }
                    mStrings.Add(token);
                    mLevels.Add(level);
                    expectItem = false;
                }
            }
            return level == 0 && closedTop;
        }
    }

    /// <summary>Keywords of the well-known text.</summary>
    public class PeDefinition
    {
        public const string PE_TAG_GEOGCS = PeDefs.PE_NAME_GEOGCS;
        public const string PE_TAG_DATUM = PeDefs.PE_NAME_DATUM;
        public const string PE_TAG_PRIMEM = PeDefs.PE_NAME_PRIMEM;
        public const string PE_TAG_UNIT = PeDefs.PE_NAME_UNIT;
        public const string PE_TAG_ANGUNIT = PeDefs.PE_NAME_ANGUNIT;
        public const string PE_TAG_AUTHORITY = PeDefs.PE_NAME_AUTHORITY;
        public const string PE_TAG_METADATA = PeDefs.PE_NAME_METADATA;
    }
}
