namespace Velroren.Production.Ofm.Api.PlugIn
{
    /// <summary>
    /// Represents an analysis property.
    /// </summary>
    /// <typeparam name="T"><see cref="OfmType" /> that will be assigned the property /></typeparam>
    public abstract class AnalysisProperty<T> : AnalysisProperty where T : OfmType
    {
        /// <summary>
        /// Creates the property type.
        /// </summary>
        /// <param name="typeBuilder">The type builder.</param>
        protected abstract void CreateOfmType(OfmTypeBuilder typeBuilder);

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisProperty{T}" /> class.
        /// </summary>
        protected internal AnalysisProperty()
        {
        }

        /// <summary>
        /// Creates the ofm type.
        /// </summary>
        /// <returns>A new <see cref="OfmTypeMemberCollection"/></returns>
        internal override OfmTypeMemberCollection CreateOfmType()
        {
            // The builder is created for this instance, so the members the subclass adds are bound
            // to this property object.
            OfmTypeBuilder typeBuilder = OfmTypeBuilder.CreateInstance(this);

            // The subclass registers its members here; this must run before the members are marked
            // unchangeable below.
            this.CreateOfmType(typeBuilder);

            // After this call the member set is fixed, so members cannot be added or altered once
            // the type is returned.
            typeBuilder.MarkMembersUnchangeable();
            return typeBuilder;
        }
    }
}
