namespace Velroren.Production.Engineering.UI.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Velroren.Production.Engineering.Common;

    /// <summary>
    /// Extension to the DataRow class
    /// This is used so that we can capture the binding name reference from a custom column
    /// </summary>
    public class GridDataRow : DataRow, IEquipmentDetails
    {
        /// <summary>
        /// Maps column header names to binding names. It is the same dictionary instance the owning
        /// GridDataTable fills, so columns created after a row exists are still resolved.
        /// </summary>
        private IDictionary<string, string> mappings;

        /// <summary>
        /// Constructs the DataRow
        /// </summary>
        /// <param name="builder">DataRowBuilder</param>
        protected internal GridDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// Constructs the DataRow
        /// </summary>
        /// <param name="builder">DataRowBuilder</param>
        /// <param name="mappings">Mappings</param>
        protected internal GridDataRow(DataRowBuilder builder, IDictionary<string, string> mappings)
            : this(builder)
        {
            this.mappings = mappings;
        }

        /// <summary>
        /// Gets or sets the name of the details template resource. 
        /// </summary>
        public string DetailsTemplateResourceName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this row has been interlaced.
        /// </summary>
        public bool IsInterlacedRow { get; set; }

        /// <summary>
        /// Gets or sets the tag, which is typically used to distinguish between
        /// items when the items are not bound.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// This hides DataRow's string indexer rather than overriding it. Mapping applies only when
        /// the row is accessed through a GridDataRow reference.
        /// </summary>
        public object this[string name]
        {
            get
            {
                //this[string name] {get;set;} has been overriden because our custom 
                //columns use mapping, and the names are different
                string mappedName = null;
                if (this.mappings != null)
                {
                    this.mappings.TryGetValue(name, out mappedName);
                }

                // Names with no mapping fall back to the trimmed name. For example, " Depth " with
                // no entry reads the column named "Depth".
                if (string.IsNullOrWhiteSpace(mappedName))
                {
                    mappedName = name.Trim();
                }

                return base[mappedName];
            }

            set
            {
                string mappedName = name;
                if (this.mappings != null)
                {
                    // TryGetValue sets mappedName to null on a miss, so the fallback below
                    // restores the trimmed name.
                    this.mappings.TryGetValue(name, out mappedName);
                }

                // Unlike the getter, this tolerates a null name when there are no mappings. The
                // null then reaches the base indexer unchanged.
                if (string.IsNullOrWhiteSpace(mappedName) && name != null)
                {
                    mappedName = name.Trim();
                }

                base[mappedName] = value;
            }
        }
    }
}
