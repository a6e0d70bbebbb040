using System;
using System.Collections.Generic;
using System.Linq;
using NORVOTOR.Data.Storage;
using System.Reflection;

namespace NORVOTOR.Data.Reporting
{
    /** \class SummaryPage
     * This class represents a single summary page with an ordered set of summary items, any number of which can
     * contain a report table.
     * \date 11-30-2012
     */
    public class SummaryPage
    {
        #region methods

        /** Construct a SummaryPage from a persistent object.
         * \param summPageObject The persistent object.
         */
        internal SummaryPage (DbObject summPageObject)
        {
            Name = summPageObject.Variables.GetAttributeTextValue("Name");
            // Items are ordered by their "Offset" value, and items without an Offset use
            // Double.MaxValue so they sort last.
            DbObject[] summaryItems = summPageObject.Objects.Where (o => o.ObjectType == "ReportSummaryItem").
                OrderBy (o => o.Variables.GetAttributeValue ("Offset", Double.MaxValue)).ToArray ();

            List<SummaryItem> summaryItemsList = new List<SummaryItem>();
            Dictionary<string, Type> createFromTypes = new Dictionary<string, Type>();
            foreach (var o in summaryItems)
            {
                // Any failure while resolving or building an item skips that item, so the page
                // keeps the remaining items in Offset order.
                try
                {
                    string objectType = o.Variables.GetAttributeTextValue ("ObjectType");
                    Type type;
                    // Type lookups are cached per ObjectType string, and a failed lookup is cached
                    // as null, so the assembly is scanned at most once for each name.
                    if (!createFromTypes.TryGetValue(objectType, out type))
                    {
                        List<string> names = new List<string>();
                        names.Add(objectType);
                        // Both the stored name and the name without its "Object" suffix are tried.
                        // For example, "TableItemObject" also matches a type named "TableItem".
                        if (objectType.EndsWith("Object"))
                            names.Add (objectType.Substring (0, objectType.Length - 6));
                        type = Assembly.GetExecutingAssembly().GetTypes()
                                .Where(t => names.Contains(t.Name)).ToArray().FirstOrDefault();
                        createFromTypes.Add(objectType, type);
                    }

                    if (null != type)
                    {
                        // The matched type must derive from SummaryItem and have a constructor
                        // that takes the item name as a single string.
                        SummaryItem i = (SummaryItem)Activator.CreateInstance(type, new object[] { o.Name });
                        i.ConstructFrom(o);
                        summaryItemsList.Add(i);
                    }
                }
                catch {}
            }
            SummaryItems = summaryItemsList.ToArray();
        }

        /** Override ToString to allow instances of this type to be bound directly to collection widgets.
         */
        public override string ToString ()
        {
            return Name;
        }
        #endregion

        #region properties

        /** The SummaryPage name.
         * \returns The SummaryPage name as a string.
         */
        public string Name { get; private set; }

        /** The set of SummaryItems in the order they will appear on the page.
         * \returns The array of SummaryItems.
         */
        public SummaryItem[] SummaryItems { get; private set; }

        #endregion
    }
}
