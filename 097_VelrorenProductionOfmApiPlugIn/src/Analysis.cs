namespace Velroren.Production.Ofm.Api.PlugIn
{
    /// <summary>
    /// Represents an analysis.
    /// </summary>
    /// <typeparam name="TAnalysis"><see cref="Analysis" /> that will be assigned the property /></typeparam>
    public abstract class Analysis<TAnalysis> : Analysis where TAnalysis : Analysis
    {
        /// <summary>
        /// Creates the analysis type.
        /// </summary>
        /// <param name="typeBuilder">The type builder.</param>
        protected abstract void CreateOfmType(OfmTypeBuilder<TAnalysis> typeBuilder);

        /// <summary>
        /// Creates the ofm type.
        /// </summary>
        /// <returns>A new <see cref="OfmTypeMemberCollection"/></returns>
        internal override OfmTypeMemberCollection CreateOfmType()
        {
            // A fresh builder is made on every call, so each call yields a new member collection
            // typed to the analysis.
            OfmTypeBuilder<TAnalysis> analysisBuilder = new OfmTypeBuilder<TAnalysis>();

            // The concrete analysis adds its members here, before they are frozen.
            this.CreateOfmType(analysisBuilder);

            // Freezing after registration keeps the returned collection fixed; reordering these
            // steps would freeze an empty set.
            analysisBuilder.MarkMembersUnchangeable();
            return analysisBuilder;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Analysis&lt;TAnalysis&gt;" /> class.
        /// </summary>
        protected Analysis()
        {
        }
    }
}
