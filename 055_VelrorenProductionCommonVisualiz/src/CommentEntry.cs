/*
 * Holds the text and display settings of one comment (text, text color, bar color, characters per
 * line and font) and gives them value equality. The parameterless constructor sets the defaults,
 * and the text constructor chains to it before replacing only the text. Equals and GetHashCode
 * read the same five fields, so entries with matching settings count as equal in hashed
 * collections.
 */
using System;
using System.Windows.Media;

namespace Velroren.Production.Common.Visualization.Model
{
    public class CommentEntry : IEquatable<CommentEntry>
    {
        /// <summary>
        /// Runs the parameterless constructor first, so every setting except the text keeps its
        /// default.
        /// </summary>
        public CommentEntry(string comment) : this()
        {
            Comment = comment;
        }
        public CommentEntry()
        {
            Comment = string.Empty;
            Color = Colors.Red;
            BarColor = Colors.Yellow;
            CharactersPerLine = 150;
            Font = new System.Drawing.Font(new System.Drawing.FontFamily("Courier New"), 15);
        }
        /// <summary>
        /// Text of comment entry.
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// The comment rate bar color
        /// </summary>
        public Color BarColor { get; set; }
        /// <summary>
        /// Color of the comment text.
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// Characters displayed per line
        /// </summary>
        public int CharactersPerLine { get; set; }
        /// <summary>
        /// Text font.
        /// </summary>
        public System.Drawing.Font Font { get; set; }
        /// <summary>
        /// Tests for equality with the parameter
        /// </summary>
        /// <param name="other"></param>
        /// <returns>True if equal; otherwise false</returns>
        public bool Equals(CommentEntry other)
        {
            if (ReferenceEquals(null, other)) return false;
            // Fields are compared one at a time, and the first mismatch falls through to false.
            // string.Equals treats two null texts as equal.
            if (string.Equals(Comment, other.Comment))
            {
                if (BarColor.Equals(other.BarColor))
                {
                    if (Color.Equals(other.Color))
                    {
                        if (CharactersPerLine.Equals(other.CharactersPerLine))
                        {
                            return Font.Equals(other.Font);
                        }
                    }
                }
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // Any object that is not a CommentEntry compares unequal.
            return obj is CommentEntry && Equals((CommentEntry)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing, and a null
            // text contributes 0. Because every field is settable, changing one after the entry is
            // stored in a hashed collection changes its hash.
            unchecked
            {
                var hashCode = (Comment != null ? Comment.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ BarColor.GetHashCode();
                hashCode = (hashCode * 397) ^ Color.GetHashCode();
                hashCode = (hashCode * 397) ^ CharactersPerLine.GetHashCode();
                hashCode = (hashCode * 397) ^ Font.GetHashCode();
                return hashCode;
            }
        }
    }
}
