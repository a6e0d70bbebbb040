namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl {
    /// <summary>
    ///   <para>An operand which can be ordered.</para>
    /// </summary>
    /// <seealso cref="IValueTypeOperand" />
    public abstract class ValueTypeOperand : Operand, IValueTypeOperand {
        #region Methods

        /// <summary>Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.</summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>A value that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This instance precedes <paramref name="obj" /> in the sort order. Zero This instance occurs in the same position in the sort order as <paramref name="obj" />. Greater than zero This instance follows <paramref name="obj" /> in the sort order.</returns>
        public abstract int CompareTo(object obj);

        #endregion
    }
}
