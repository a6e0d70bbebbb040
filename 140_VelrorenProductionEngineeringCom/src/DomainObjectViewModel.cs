namespace Velroren.Production.Engineering.Common
{
    /// <summary>Base of the view models of one domain object (a network, a task execution, ...).</summary>
    public abstract class DomainObjectViewModel<T> : ViewModel where T : class
    {
        protected DomainObjectViewModel(T dataSource)
        {
            DataSource = dataSource;
        }

        /// <summary>The domain object the view shows.</summary>
        public T DataSource { get; }
    }
}
