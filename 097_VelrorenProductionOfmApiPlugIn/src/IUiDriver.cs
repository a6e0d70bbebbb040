using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Interface to the OFM UI.
  /// </summary>
  public interface IUiDriver
  {
    /// <summary>
    /// BaseAbstractFunction reaches this driver through IOfmApplication.UiDriver and forwards its
    /// own SetStatusBarMessage and SendToReport to it. Its List&lt;OfmReportColumn&gt; argument
    /// satisfies the IEnumerable parameter of SendToReport. The navigation and filter commands here
    /// take no arguments and return nothing.
    /// </summary>
    void EntityFirst();

    void EntityLast();

    void EntityNext();

    void EntityPrevious();

    void FilterClear();

    void FilterGroupCurrent();

    /// <summary>
    /// Sets the Nvigation Category based on a category name.
    /// This is based on the id of the currently selected mode (workspace).
    /// </summary>
    /// <param name="categoryName">The Category Name specified in the module file for the workspace.</param>
    void SetNavigationCategory(string categoryName);

    /// <summary>
    /// Sets the main application bar entity, using the specified entity name.
    /// </summary>
    /// <param name="entityName">Entity name to be used as the main application bar entity. Cannot be null or empty.</param>
    void SetEntity(string entityName);

    /// <summary>
    /// set the main application the current entity
    /// </summary>
    /// <param name="entity">Main application the current entity. Cannot be null.</param>
    void SetCurrentEntity(Entity entity);

    /// <summary>
    /// Sets the Main application bar entity, using the specified filter entity.
    /// </summary>
    /// <param name="entity">Filter entity to be used as the main application bar entity. Cannot be null or empty.</param>
    void SetCurrentFilter(Entity entity);
    
    /// <summary>
    /// Save an image of a given analysis node on a given entity to a specified location.
    /// </summary>
    /// <param name="nodeName">Name of the analysis node that is being saved as an image. Cannot be null or empty.</param>
    /// <param name="entity">Entity that will be active when the image is saved.</param>
    /// <param name="filepath">File path and name that the image will be saved to.</param>
    void AnalysisNodeSaveImage(string nodeName, Entity entity, string filepath);
    
    /// <summary>
    /// Print an analysis node to default or most recently selected printer.
    /// <remarks>
    /// It is up to the user to specify the entity whose analysis node view will be printed. This node must be a previously created view.
    /// An attempt to print to a node that is not open will throw an exception.
    /// </remarks>
    /// </summary>
    /// <param name="nodeName">Name of the analysis node to print. Cannot be null or empty.</param>
    /// <param name="entity">Entity that will be active when node is printed.</param>
    void AnalysisNodePrint(string nodeName, Entity entity);

    /// <summary>
    /// Open an instance of a root node analysis view (SingleViewPerWorkspace).
    /// </summary>
    /// <param name="nodeName">Name of the root node analysis view instance to be opened.</param>
    void AnalysisNodeOpen(string nodeName);

    /// <summary>
    /// Close an instance of a root node analysis view (SingleViewPerWorkspace).
    /// </summary>
    /// <param name="nodeName">Name of the root node analysis view instance to be closed.</param>
    void AnalysisNodeClose(string nodeName);

    /// <summary>
    /// Return the root node analysi views (SingleViewPerWorkspace), that have previously been opened.
    /// Note that an instance will not be found, if a call to AnalysisNodeClose() has been previously made.
    /// Use this method to test if a root node analysis view is open, before calling AnalysisNodeBeginInvoke.
    /// </summary>
    /// <returns>A list of root node analysis views, by instance name.</returns>
    List<AnalysisNode> AnalysisNodes();

    /// <summary>
    /// Gets the style of the tabs in the main application.
    /// </summary>
    /// <returns>A member of the TabStyle enumeration, indicating the formatting of the tabs.</returns>
    TabStyle GetTabStyle();

    /// <summary>
    /// Sets the style of the tabs in the main application. The style of the tabs in the main
    /// application will switch between MDI Child and MDI Group Tabs based on user selection.
    /// </summary>
    /// <param name="tabStyle">Sets the style of the main application tabs to either TabStyle.Standard, which are individual tabs for visualisation
    /// or TabStyle.MdiGroup which provides a panel below the ribbon toolbar where all tabs are displayed.</param>
    void SetTabStyle(TabStyle tabStyle);

    /// <summary>
    /// Sets the Windows Layout of the main application.
    /// </summary>
    /// <param name="windowsLayout">Set the Window Layout using the Window Layout enumeration.</param>
    void SetWindowsLayout(WindowsLayout windowsLayout);

    /// <summary>
    /// This function sets the message in the Report Task Panel.
    /// This message will be displayed in the "Corporate Report" in the task pane.
    /// The user has the choice to leave this message or overwrite it when
    /// "SendToReport" is written out.
    /// </summary>
    void SetStatusBarMessage(string message);

    /// <summary>
    /// Sends items to Report.
    /// </summary>
    /// <param name="list"></param>
    void SendToReport(IEnumerable<OfmReportColumn> list);

    /// <summary>
    /// closes Ofm Application
    /// </summary>
    /// <param name="showCloseDialog">
    /// if true, will pop the application closing dialog box after the app is closed
    /// if false, will not pop the application closing dialog box.
    /// </param>
    void CloseOfmApplication(bool showCloseDialog);
  }
}
