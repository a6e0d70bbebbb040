namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Table definition.
    /// </summary>
    public class PeTable
    {
        /**
         * Table code.
         */
        private int mCode;

        /**
         * Table name.
         */
        private string mName;

        /**
         * Constructor.
         * @param code
         * @param name
         */
        public PeTable(int code, string name)
        {
            // The code and name are stored exactly as given, with no checking. A null name is
            // kept, and the setters behave the same way.
            mCode = code;
            mName = name;
        }

        /**
         * Get table code.
         */
        public int getCode()
        {
            return mCode;
        }

        /**
         * Get table name.
         */
        public string getName()
        {
            return mName;
        }

        /**
         * Set table code.
         */
        public void setCode(int code)
        {
            mCode = code;
        }

        /**
         * Set table name.
         */
        public void setName(string name)
        {
            mName = name;
        }
    }
}
