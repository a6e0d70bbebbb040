namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    /// <summary>
    /// delegate to give a new name to save existing settings as for tempaltes
    /// </summary>
    /// <param name="caption">the caption for the dialog box</param>
    /// <param name="displayText">the text displayed in the dialog box before the textbox input area</param>
    /// <returns>the new name, string.empty if no new name</returns>
    public delegate string NewTemplateNameDelegate(string caption, string displayText);
}
