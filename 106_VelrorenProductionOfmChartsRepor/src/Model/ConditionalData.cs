namespace Velroren.Production.Ofm.Charts.Report.Model
{
    using System;
    using System.Linq;

    using Infragistics.Windows.DataPresenter;

    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Charts.Report.Properties;

    /// <summary>
    /// The conditional data.
    /// </summary>
    public class ConditionalData : AnalysisProperty<ConditionalData>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionalData"/> class.
        /// </summary>
        public ConditionalData()
        {
            // Only this constructor turns highlighting on; the named one leaves IsHighlight false.
            this.CriteriaList = new OfmList<CriteriaData>();
            this.IsHighlight = true;
        }

        /// <summary>
        /// Parameterized constructor
        /// Initializes a new instance of the <see cref="ConditionalData"/> class.
        /// </summary>
        /// <param name="name">
        /// Conditional name
        /// </param>
        public ConditionalData(string name)
        {
            this.SearchName = name;
            // SearchName may be null here; nothing in this constructor checks it.
            this.CriteriaList = new OfmList<CriteriaData>();
        }

        #endregion       

        #region Public Properties

        /// <summary>
        /// Gets or sets CriteriaList.
        /// </summary>
        public OfmList<CriteriaData> CriteriaList
        {
            get { return this.GetPropertyValue<OfmList<CriteriaData>>("CriteriaList"); }
            set { this.SetPropertyValue(value, "CriteriaList"); }
        }

        /// <summary>
        /// Gets or sets SearchName.
        /// </summary>
        public string SearchName
        {
            get { return this.GetPropertyValue<string>("SearchName"); }
            set { this.SetPropertyValue(value, "SearchName"); }
        }

        /// <summary>
        /// Gets or sets IsHighlight.
        /// </summary>
        public bool IsHighlight
        {
            get { return this.GetPropertyValue<bool>("IsHighlight"); }
            set { this.SetPropertyValue(value, "IsHighlight"); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The criteria list add.
        /// </summary>
        /// <param name="criteria">
        /// Criteria data
        /// </param>
        public void CriteriaListAdd(CriteriaData criteria)
        {
            this.CriteriaList.Add(criteria);
        }

        /// <summary>
        /// The criteria list remove.
        /// </summary>
        /// <param name="criteria">
        /// The criteria.
        /// </param>
        public void CriteriaListRemove(CriteriaData criteria)
        {
            // Any exception from removal is swallowed, so a failed remove leaves the list
            // unchanged without notice.
            try
            {
                this.CriteriaList.Remove(criteria);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the "Click To Add A Criteria" entry with a fresh one at the end of the list.
        /// </summary>
        public static void AddNewClickCriteria(ConditionalData conditional)
        {
            // Remove the Click To Add A Criteria .
            foreach (CriteriaData item in conditional.CriteriaList.Where(x => ((CriteriaData)x).Name == Resources.Text_ClickToAddACriteria).ToList())
            {
                conditional.CriteriaListRemove(item);
            }

            // Add a new Click To Add A Criteria.
            var baseCriteria = new CriteriaData(null, Resources.Text_ClickToAddACriteria);
            conditional.CriteriaListAdd(baseCriteria);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Field was selected.
        /// </summary>
        public Field Field { get; set; }


        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.CriteriaList, "CriteriaList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SearchName, "SearchName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsHighlight, "IsHighlight").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion
    }
}
