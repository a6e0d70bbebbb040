namespace Velroren.Production.Ofm.Api.PlugIn
{
    /// <summary>
    /// An Inspector item pairs a title with a content.
    /// </summary>
    public class InspectorItem
    {
        /// <summary>
        /// The title of this Inspector panel
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// The content display underneath the title
        /// </summary>
        public object Item { get; }

        /// <summary>
        /// InspectorItem constructor.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="item">The content.</param>
        public InspectorItem(string title, object item)
        {
            // Neither value is checked, so a null title or content is stored as given.
            this.Title = title;
            this.Item = item;
        }
    }
}
