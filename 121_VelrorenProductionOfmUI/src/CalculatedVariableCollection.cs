/*
 * Holds the editable calculated variables for a grid, along with the pick lists that grid needs:
 * parameters and facet groups read from the parameter catalog, static style, number and unit
 * lists, and the user and class names seen so far. The constructor loads and sorts the catalog
 * lists and fills the static numeric lists. Add records each item's user and class and links the
 * item back to the collection. Creating or editing an equation is handed to the
 * VariableInteractions object, and the other members build unique names, check for name clashes
 * and pick out changed variables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Velroren.Production.Types;
using Velroren.Production.Ofm.UI.Controls;
using Velroren.Production.Ofm.UI.Properties;

namespace Velroren.Production.Ofm.UI
{
    public class CalculatedVariableCollection : ObservableCollection<CalculatedVariable>
    {
        /// <summary>
        /// These option lists are static, so every instance reads and writes the same lists, and a
        /// property setter that replaces one replaces it for all instances.
        /// </summary>
        private static OfmColorCollection _colors = new OfmColorCollection();
        private static List<OfmIntegerType> _decimals = new List<OfmIntegerType>();
        private static List<OfmIntegerType> _SumAverage = new List<OfmIntegerType>();
        private static ObservableCollection<LineStyle> _lines = new ObservableCollection<LineStyle>();
        private static readonly ObservableCollection<PointType> _pointTypes = new ObservableCollection<PointType>();
        private static readonly ObservableCollection<OfmIntegerType> _lineWidths = new ObservableCollection<OfmIntegerType>();
        private static readonly ObservableCollection<OfmIntegerType> _pointSize = new ObservableCollection<OfmIntegerType>();
        private static readonly ObservableCollection<FillStyle> _fillStyles = new ObservableCollection<FillStyle>();
        private static ObservableCollection<FillInterior> _fillInteriors = new ObservableCollection<FillInterior>();
        private static List<UnitAndMultiplier> _units = new List<UnitAndMultiplier>();
        private static List<UnitAndMultiplier> _multipliers = new List<UnitAndMultiplier>();

        /// <summary>
        /// Default view over the Parameters list as it stood when the constructor finished; exposed
        /// as ParameterSource.
        /// </summary>
        private ICollectionView _cvs;

        public event PropertyValueChangedHandler PropertyValueChanged;
        /// <summary>
        /// Raises PropertyValueChanged with the variable as the first argument, and does nothing
        /// when there are no subscribers.
        /// </summary>
        public void OnPropertyValueChanged(CalculatedVariable var, string propertyName)
        {
            if (PropertyValueChanged != null)
                PropertyValueChanged(var, propertyName);
        }

        public int MaxHeaderLength { get; set; }

        /// <summary>
        /// Distinct, non-blank user and class names, collected by AddUser and AddClass as items are
        /// added.
        /// </summary>
        private List<string> _classes = new List<string>();
        private List<string> _users = new List<string>();

        /// <summary>
        /// Per-instance lists filled by the constructor, each sorted by display name; temporary
        /// parameters are left out.
        /// </summary>
        private List<IParameter> _parameters = new List<IParameter>();
        private List<IFacet> _aggregations = new List<IFacet>();
        private List<IFacet> _conditions = new List<IFacet>();
        private List<IFacet> _frequencies = new List<IFacet>();
        private List<IFacet> _meassurements = new List<IFacet>();
        private List<IFacet> _products = new List<IFacet>();
        private List<IFacet> _properties = new List<IFacet>();

        /// <summary>
        /// Parameters must be filled before the default view is taken at the end, because the view
        /// is tied to that exact list instance; if Parameters is replaced later, ParameterSource
        /// still shows the old list.
        /// </summary>
        public CalculatedVariableCollection()
            : base()
        {
            //setup the dctionary and groups
            IParameterCatalog catalog = Helpers.ParameterCatalog;
            // ToList builds a new list for this instance, so the sort below does not reorder the
            // catalog's own collection.
            Parameters = catalog.Parameters.Where(p => !p.IsTemporary).ToList();
            // String.CompareTo is culture-sensitive, so the order follows the current culture's
            // rules rather than raw character codes.
            Parameters.Sort(new Comparison<IParameter>((p1, p2) =>
                {
                    return p1.DisplayName.CompareTo(p2.DisplayName);
                }));

            // Each call appends that group's facets to the matching list, which is empty at this
            // point, and then sorts it.
            PopulateDictionaryGroupItems(FacetGroupType.Aggregation, Aggregations);
            PopulateDictionaryGroupItems(FacetGroupType.Condition, Conditions);
            PopulateDictionaryGroupItems(FacetGroupType.Frequency, Frequencies);
            PopulateDictionaryGroupItems(FacetGroupType.Measure, Meassurements);
            PopulateDictionaryGroupItems(FacetGroupType.Product, Products);
            PopulateDictionaryGroupItems(FacetGroupType.Property, Properties);

            // The static lists are filled only once per process, keyed on _lineWidths being empty.
            if (_lineWidths.Count == 0)
            {
                // Line widths and point sizes get the values 1 through 19, because the bound of 20
                // is excluded; decimals get 0 through 20.
                for (int i = 1; i < 20; i++)
                    LineWidths.Add(new OfmIntegerType(i));
                for (int i = 1; i < 20; i++)
                    PointSizes.Add(new OfmIntegerType(i));
                for (int i = 0; i < 21; i++)
                    _decimals.Add(new OfmIntegerType(i));
            }

            //setup collection view
            _cvs = CollectionViewSource.GetDefaultView(Parameters);
        }

        /// <summary>
        /// Appends every facet of the catalog group of the given type to items, then sorts the
        /// whole list by DisplayName, so any entries already in items are sorted together with the
        /// new ones.
        /// </summary>
        private void PopulateDictionaryGroupItems(FacetGroupType groupType, List<IFacet> items)
        {
            IFacetGroup group = Helpers.ParameterCatalog.GetFacetGroup(groupType);
            foreach (IFacet f in group.Facets)
            {
                items.Add(f);
            }
            items.Sort(new Comparison<IFacet>((f1, f2) =>
            {
                return f1.DisplayName.CompareTo(f2.DisplayName);
            }));
        }

        public IVariableInteractions VariableInteractions { get; set; }

        #region Functional prperties for selection colors

        public List<OfmIntegerType> Decimals
        {
            get { return _decimals; }
            set { _decimals = value; }
        }

        public List<OfmIntegerType> SumAverage
        {
            get { return _SumAverage; }
            set { _SumAverage = value; }
        }

        public OfmColorCollection Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

        public ObservableCollection<LineStyle> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }
        public ObservableCollection<PointType> PointTypes
        {
            get { return _pointTypes; }
        }
        public ObservableCollection<OfmIntegerType> LineWidths
        {
            get { return _lineWidths; }
        }
        public ObservableCollection<OfmIntegerType> PointSizes
        {
            get { return _pointSize; }
        }
        public ObservableCollection<FillStyle> FillStyles
        {
            get { return _fillStyles; }
        }
        public ObservableCollection<FillInterior> FillInteriors
        {
            get { return _fillInteriors; }
            set { _fillInteriors = value; }
        }

        #endregion

        public List<string> Classes
        {
            get { return _classes; }
            set { _classes = value; }
        }

        public List<string> Users
        {
            get { return _users; }
            set { _users = value; }
        }
        /// <summary>
        /// Looks up a code in the shared static list. When nothing matches, it returns a new entry
        /// built with an empty string and code -1 rather than null, so callers can use the result
        /// without a null check. GetMultiplier does the same over the multipliers list.
        /// </summary>
        public static UnitAndMultiplier GetUnit(int iCode)
        {
            return _units.Find(u => u.Code == iCode) ?? new UnitAndMultiplier(string.Empty, -1);
        }
        public static UnitAndMultiplier GetMultiplier(int iCode)
        {
            return _multipliers.Find(u => u.Code == iCode) ?? new UnitAndMultiplier(string.Empty, -1);

        }

        public List<UnitAndMultiplier> Units
        {
            get { return _units; }
            set { _units = value; }
        }
        public List<UnitAndMultiplier> Multipliers
        {
            get { return _multipliers; }
            set { _multipliers = value; }
        }

        #region Parameter source for UI

        public List<IParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        public ICollectionView ParameterSource
        {
            get { return _cvs; }
        }
        public List<IFacet> Aggregations
        {
            get { return _aggregations; }
            set { _aggregations = value; }
        }
        public List<IFacet> Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }
        public List<IFacet> Frequencies
        {
            get { return _frequencies; }
            set { _frequencies = value; }
        }
        public List<IFacet> Meassurements
        {
            get { return _meassurements; }
            set { _meassurements = value; }
        }
        public List<IFacet> Products
        {
            get { return _products; }
            set { _products = value; }
        }
        public List<IFacet> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
        #endregion

        #region Overridden collection functions
        /// <summary>
        /// Declared with new, so it hides the base Add only when called through a
        /// CalculatedVariableCollection reference. Calls made through Collection&lt;T&gt;, IList or
        /// ObservableCollection&lt;T&gt; references go straight to the base and skip the user and
        /// class bookkeeping and the Parent assignment.
        /// </summary>
        public new void Add(CalculatedVariable item)
        {
            AddUser(item.User);
            AddClass(item.Class);
            // Parent is set before base.Add, so CollectionChanged handlers raised by base.Add
            // already see the item linked to this collection.
            item.Parent = this;
            base.Add(item);
        }
        public void AddClass(string classname)
        {
            if(string.IsNullOrWhiteSpace(classname))
                return;
            // The match is exact and case-sensitive. Find returns null for a string list when
            // nothing matches, so each name is stored once.
            if (Classes.Find(x => x == classname) == null)
                Classes.Add(classname);
        }
        public void AddUser(string username)
        {
            if (string.IsNullOrWhiteSpace(username))
                return;
            if (Users.Find(x => x == username) == null)
                Users.Add(username);
        }

        /// <summary>
        /// Returns null when VariableInteractions is not set; otherwise it returns whatever
        /// AddVariable returns. This method does not add the result to the collection itself.
        /// </summary>
        public CalculatedVariable AddCalcVar(string name, string equation, CalculatedVariable sourceVar)
        {
            CalculatedVariable cv = null;
            if (VariableInteractions != null)
                cv = VariableInteractions.AddVariable(name, equation, sourceVar);
            return cv;
        }

        public void EditCalcVar(CalculatedVariable var)
        {
            if (VariableInteractions != null)
                VariableInteractions.EditCalcVarEquation(var);
        }

        #endregion
        #region Extensions for VariableGridView

        /// <summary>
        /// Starts from the resource label L and appends _1, _2 and so on until no item has exactly
        /// that name. For example, with items named L and L_1, the loop tries L, then L_1, and
        /// returns L_2.
        /// </summary>
        public string NewCalcVariableName
        {
            get
            {
                string varName = NewItemLabel;

                //prevent duplications
                int count = 1;
                // Copies the items into a List so that List.Find can be used; the loop checks
                // names against this copy.
                List<CalculatedVariable> list = this.ToList<CalculatedVariable>();
                while (list.Find(var => var.Name == varName) != null)
                {
                    varName = string.Format("{0}_{1}", NewItemLabel, count++);
                }
                return varName;
            }
        }
        public static string NewItemLabel
        {
            get
            {
                return Resources.NewItem;
            }
        }
        /// <summary>
        /// Unlike NewCalcVariableName, this comparison ignores case, so "Abc" counts as in use when
        /// "ABC" exists. The loop stops at the first match.
        /// </summary>
        public bool CalcVarNameInUse(string newName)
        {
            bool bInUse = false;

            foreach (CalculatedVariable varItem in this)
            {
                if (string.Compare(varItem.Name, newName, System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    bInUse = true;
                    break;
                }
            }

            return bInUse;
        }

        /// <summary>
        /// Builds a new list on each call holding the variables flagged dirty or new; later changes
        /// to the collection do not change the returned list.
        /// </summary>
        public List<CalculatedVariable> GetModifiedVariables()
        {
            return this.ToList().Where(var => var.IsDirty || var.IsNewVariable).ToList();
        }
        #endregion
    }
}
