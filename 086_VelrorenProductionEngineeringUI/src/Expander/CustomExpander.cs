namespace Velroren.Production.Engineering.UI.Expander
{
    /// <summary>The editors' expander: a header over content that folds away.</summary>
    public class CustomExpander : System.Windows.Controls.Expander
    {
    }
}
