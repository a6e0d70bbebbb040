/*
 * A WPF user control shows text in an editor named DetailText, and it acts as a find service and a
 * Save As target. FindNext copies the case, whole-word and direction flags onto editor search
 * options, then runs a plain-text search in the editor's active view. The Save As menu gets the
 * view service and hands it SaveAsText as a callback, which writes the editor's text to the path
 * it is given.
 */
using System;
using System.Windows.Controls;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Diagnostics.CodeAnalysis;
using ActiproSoftware.Text.Searching;
using System.IO;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    [ExcludeFromCodeCoverage]    
    public partial class TextView : UserControl, IFindService, IDisposable
    {
        public TextView()
        {
            this.InitializeComponent();
        }
        #region IFindService interface implementation
        /// <summary>
        /// Reports the control's own WPF IsInitialized state.
        /// </summary>
        bool IFindService.IsInitialized
        {
            get { return this.IsInitialized; }
        }
        /// <summary>
        /// Always true.
        /// </summary>
        public bool UseOptions
        {
            get { return true; }
        }

        public void FindNext(String searchText, FindServiceOptions options)
        {
            EditorSearchOptions searchOptions = new EditorSearchOptions();
            searchOptions.MatchCase = options.IsMatchCase;
            searchOptions.MatchWholeWord = options.IsMatchWord;
            searchOptions.SearchUp = options.IsSearchUp;

            // Null, empty or whitespace-only text does nothing, so no search runs.
            if (searchText != null && !String.IsNullOrWhiteSpace(searchText))
            {
                searchOptions.FindText = searchText;
                searchOptions.PatternProvider = SearchPatternProviders.Normal;
                this.DetailText.ActiveView.Searcher.FindNext(searchOptions);
            }
        }

        #endregion

        public void Dispose()
        {
        }

        /// <summary>
        /// If the control itself lacks focus, focus moves to the editor before the menu opens.
        /// </summary>
        protected override void OnContextMenuOpening(System.Windows.Controls.ContextMenuEventArgs e)
        {
            if (!IsFocused)
            {
                this.DetailText.Focus();
            }
            base.OnContextMenuOpening(e);
        }

        private void SaveAsText(object file)
        {
            // The path arrives as an object and is read through ToString. A null or blank path
            // writes no file.
            var fileFullName = file?.ToString();
            if (!String.IsNullOrWhiteSpace(fileFullName))
            {
                // Creates or overwrites the file, and the using block closes it after the write.
                using (StreamWriter writer = new StreamWriter(fileFullName))
                {
                    writer.Write(this.DetailText.Text);
                }
            }
        }

        private void SaveAsMenu_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            var viewService = ServiceDirectory.GetService<IViewService>();

            // With no view service registered, the click throws rather than doing nothing.
            if (viewService == null)
            {
                throw new NullReferenceException("viewService");
            }
            // SaveAsText expects the chosen file path as its argument.
            viewService.Save(CoreStrings.TextFileFilter, null, SaveAsText);
        }
    }
}
