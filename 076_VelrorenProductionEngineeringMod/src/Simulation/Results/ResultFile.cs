/*
 * Wraps a binary data item and exposes its bulk data stream, name, description and item type as
 * read-only properties, reading each from the wrapped item whenever it is accessed.
 */
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// The result file.
    /// </summary>
    public class ResultFile
    {
        private readonly BinaryDataItem dataitem;

        public Stream Data
        {
            get
            {
                return dataitem.BulkData;
            }
        }

        public string Name
        {
            get
            {
                return dataitem.Name;
            }
        }

        public string Description
        {
            get
            {
                return dataitem.Description;
            }
        }

        public string ItemType
        {
            get
            {
                return dataitem.ItemType;
            }
        }

        /// <summary>
        /// The item is stored as given without a null check, so a null argument makes each getter
        /// throw NullReferenceException.
        /// </summary>
        public ResultFile(BinaryDataItem dataItem)
        {
            dataitem = dataItem;
        }
    }
}
