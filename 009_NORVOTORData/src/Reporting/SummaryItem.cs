using NORVOTOR.Data.Storage;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// One item of a <see cref="SummaryPage"/>. A SummaryPage creates each item from the type its
    /// stored "ObjectType" names, through a constructor taking the item name, then has the item
    /// read itself from the stored object.
    /// </summary>
    public abstract class SummaryItem
    {
        protected SummaryItem(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Reads this item's contents from its stored object.
        /// </summary>
        public abstract void ConstructFrom(DbObject summItemObj);

        public override string ToString()
        {
            return Name;
        }
    }
}
