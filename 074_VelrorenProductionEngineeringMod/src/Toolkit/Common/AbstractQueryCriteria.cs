namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// Base settings for a query: a result limit and whether the query may go past cached objects.
    /// </summary>
    public abstract class AbstractQueryCriteria
    {
        #region Data

        /// <summary>
        /// Defaults to 0; the value is passed on without range checks here.
        /// </summary>
        private int m_topValue = 0;
        /// <summary>
        /// Defaults to true, so queries go past the cache unless turned off.
        /// </summary>
        private bool m_queryBeyondCache = true;

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        public int Top
        {
            get { return m_topValue; }
            set { m_topValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [query beyond cache].
        /// </summary>
        /// <value><c>true</c> if [query beyond cache]; otherwise, <c>false</c>.</value>
        public bool QueryBeyondCache
        {
            get { return m_queryBeyondCache; }
            set { m_queryBeyondCache = value; }
        }

        #endregion
    }
}
