using System;


namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Identifier Event class. This can be used through the life cycle.
    /// </summary>	
    public class IdentifierEventArgs : EventArgs
    {
        /// <summary>
        /// Identifier. Each layer is identified by using a unique id.
        /// </summary>
        string _key;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IdentifierEventArgs()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Unique Key that identifies the data</param>
        public IdentifierEventArgs(string key)
        {
            // Key is read-only once built. The parameterless constructor leaves it null.
            _key = key;
        }

        /// <summary>
        /// Identifier. Each layer is identified by using a unique id.
        /// </summary>
        public string Key
        {
            get { return _key; }            
        }
    }
}
