namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// A keyword of the case file: its tag (the key that names it, null leaves it out of the
    /// file) and its type (the keyword itself). Every OlgaVariable, keyword and list of them
    /// among its properties is written inside it (see OlgaWriter).
    /// </summary>
    public class OlgaKeyword
    {
        public string Tag { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Network equipment other than parameters, library items and process equipment is an NC
        /// element; everything else a Keyword element.
        /// </summary>
        internal string NodeName
        {
            get { return IsKeywordCollectionNode && !(this is OlgaLibraryItem) ? "NC" : "Keyword"; }
        }

        /// <summary>
        /// Network equipment other than parameters and process equipment holds its contents in a
        /// KeywordCollection; everything else in a KeyCollection.
        /// </summary>
        internal bool IsKeywordCollectionNode
        {
            get { return this is NetworkEquipment && Type != "PARAMETERS" && !(this is ProcessEquipment); }
        }
    }
}
