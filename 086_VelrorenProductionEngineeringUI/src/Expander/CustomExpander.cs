namespace Velroren.Production.Engineering.UI.Expander
{
    /// <summary>The editors' expander: a header over content that folds away, unless folding is not allowed.</summary>
    public class CustomExpander : System.Windows.Controls.Expander
    {
        /// <summary>Whether the user may fold the content away; when not, a collapse opens it again.</summary>
        public bool AllowCollapse { get; set; } = true;

        protected override void OnCollapsed()
        {
            base.OnCollapsed();
            if (!AllowCollapse)
                IsExpanded = true;
        }
    }
}
