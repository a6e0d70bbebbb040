/*
 * Holds the data for one bookmark entry, keyed by the catalog id given at construction, with a
 * label that also serves as its Title. Only IsReadOnly reports its changes through
 * OnPropertyChanged, while the other setters just store the value.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    public class BookmarkViewModel : ViewModel
    {
        private string catalogId;
        private string label;
        private string name;
        private string category;
        private object commandParameter;
        /// <summary>
        /// Starts true, so a new bookmark is read-only until IsReadOnly is set to false.
        /// </summary>
        private bool isReadOnly = true;


        public BookmarkViewModel(string catalogId)
        {
            CatalogId = catalogId;
        }

        public string CatalogId
        {
            get { return catalogId; }
            set { catalogId = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public object CommandParameter
        {
            get { return commandParameter; }
            set { commandParameter = value; }
        }

        /// <summary>
        /// Read from Label each time it is asked for, so it has no field of its own.
        /// </summary>
        public override string Title => Label;

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { 
                isReadOnly = value;
                 OnPropertyChanged("IsReadOnly");
            }
        }
    }
}
