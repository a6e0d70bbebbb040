/*
 * Presents one legend model's settings to data binding. These cover visibility and title flags,
 * sizes of the docked and floating panels, position, the font, the legend tree and four color
 * groups. Each color group is a Custom, Default and IsDefault triple plus a read-only effective
 * color that picks between them. Each color setter also raises the change notice for that
 * effective color, so views bound to it redraw. PopulateModelToViewModel pulls the visibility flag
 * and the position string from the model. It splits the position string into a vertical alignment,
 * a horizontal alignment and an edge-alignment string held by private-set properties.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using System;
using System.Windows;
using WindowsMedia = System.Windows.Media;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Models;
using System.Text.RegularExpressions;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// Wraps an OfmLegend for binding. Flags and sizes go through the base model accessors, while
    /// the color and title-type members go through the ofmLegend field, which both constructors
    /// assign.
    /// </summary>
    public class LegendViewModel : OfmViewModelBase, Velroren.Production.Ofm.Common.Interfaces.IIdentifiable
    {
        /// <summary>
        /// Set only by TranslateLegendPositionToVm; stays at the enum default until a position
        /// string parses.
        /// </summary>
        private VerticalAlignment _legendVerticalAlignment;
        /// <summary>
        /// The last position string translated, so an unchanged string is not parsed again.
        /// </summary>
        private string _legendPositionString;
        /// <summary>
        /// Nullable so that the first PopulateModelToViewModel call always differs from the model
        /// and raises IsLegendVisible once.
        /// </summary>
        private bool? _isLegendVisible;
        private LegendTree _legendTree;

        /// <summary>
        /// Refers to the same object the base class stores, so Model and ofmLegend read and write
        /// one legend.
        /// </summary>
        private readonly OfmLegend ofmLegend;

        /// <summary>
        /// Right until a position string supplies a parseable horizontal token.
        /// </summary>
        private HorizontalAlignment _legendHorizontalAlignment = 
            HorizontalAlignment.Right;

        /// <summary>
        /// Has the same shape TranslateLegendPositionToVm builds, an edge token followed by a
        /// lowercased alignment name, so the default matches a combobox entry.
        /// </summary>
        private string _legendEdgeAlignment = "Outsideright";
        private TextBoxViewModel _legendFont;

        /// <summary>
        /// This constructor leaves LegendFont and LegendTree null; ofmLegend refers to the new
        /// model passed to the base class.
        /// </summary>
        public LegendViewModel() :
            base(new OfmLegend(), false)
        {
            // A new GUID per instance, not taken from the model, so two view models over one
            // legend have different Ids.
            Id = Guid.NewGuid().ToString();
            ofmLegend = Model;
        }

        public LegendViewModel(OfmLegend model) :
            base(model, false)
        {
            Id = Guid.NewGuid().ToString();
            ofmLegend = model;
            // The font view model wraps the model's own LegendFont, is made visible and shows the
            // sample text "Text".
            LegendFont = new TextBoxViewModel(model.LegendFont);
            LegendFont.IsVisible = true;
            LegendFont.Text = "Text";
            // Built from the same model, so tree and view model share one legend.
            LegendTree = new LegendTree(model);
        }

        public LegendTree LegendTree
        {
            get { return _legendTree; }
            set
            {
                // Compared by reference: assigning the same instance raises no notice even if its
                // contents changed.
                if (_legendTree == value)
                {
                    return;
                }
                _legendTree = value;
                OnPropertyChanged("LegendTree");
            }
        }

        /// <summary>
        /// Raises the LegendTree notice without replacing the instance, for when the existing
        /// tree's contents change.
        /// </summary>
        public void TriggerLegendTreeEvent()
        {
            OnPropertyChanged("LegendTree");
        }
        /// <summary>
        ///     A flag indicating if the legend is visible.
        /// </summary>
        public bool IsLegendVisible
        {
            get
            {
                return Model.IsLegendVisible;
            }
            set
            {
                if (Model.IsLegendVisible == value)
                {
                    return;
                }
                // Writes the model but raises no notice; bound views hear of the change only when
                // PopulateModelToViewModel sees it differ from _isLegendVisible.
                Model.IsLegendVisible = value;
            }
        }
        /// <summary>
        ///     A flag indicating if titles are visible on the legends.
        /// </summary>
        public bool ShowTitles
        {
            get
            {
                return Model.ShowTitles;
            }
            set
            {
                if (Model.ShowTitles == value)
                {
                    return;
                }

                // Unlike IsLegendVisible, the title flags announce themselves directly, each after
                // writing the model.
                Model.ShowTitles = value; OnPropertyChanged("ShowTitles");
            }
        }

        /// <summary>
        ///     A flag indicating if unit labels are visible on the legends.
        /// </summary>
        public bool ShowSubTitles
        {
            get
            {
                return Model.ShowSubTitles;
            }
            set
            {
                if (Model.ShowSubTitles == value)
                {
                    return;
                }

                Model.ShowSubTitles = value; OnPropertyChanged("ShowSubTitles");
            }
        }

        /// <summary>
        ///     A flag indicating if full titles are visible on the legends.
        /// </summary>
        public bool ShowFullTitle
        {
            get
            {
                // The view-model name is singular while the model member is ShowFullTitles; the
                // notice uses the view-model name.
                return Model.ShowFullTitles;
            }
            set
            {
                if (Model.ShowFullTitles == value)
                {
                    return;
                }

                Model.ShowFullTitles = value; OnPropertyChanged("ShowFullTitle");
            }
        }

        /// <summary>
        ///     A flag indicating if there is a full title to be shown.
        /// </summary>
        public bool HasFullTitle
        {
            get
            {
                return Model.HasFullTitle;
            }
            set
            {
                if (Model.HasFullTitle == value)
                {
                    return;
                }
                Model.HasFullTitle = value; OnPropertyChanged("HasFullTitle");
            }
        }

        #region Legend Position
        public VerticalAlignment LegendVerticalAlignment
        {
            get
            {
                return _legendVerticalAlignment;
            }
            // Private, like the other two alignment setters, so the position can only change by
            // translating the model's position string.
            private set
            {
                if (_legendVerticalAlignment != value)
                {
                    _legendVerticalAlignment = value;
                    OnPropertyChanged("LegendVerticalAlignment");
                }
            }
        }

        public HorizontalAlignment LegendHorizontalAlignment
        {
            get
            {
                return _legendHorizontalAlignment;
            }
            private set
            {
                if (_legendHorizontalAlignment != value)
                {
                    _legendHorizontalAlignment = value;
                    OnPropertyChanged("LegendHorizontalAlignment");
                }
            }
        }

        public string LegendEdgeAlignment
        {
            get
            {
                return _legendEdgeAlignment;
            }
            private set
            {
                if (_legendEdgeAlignment != value)
                {
                    _legendEdgeAlignment = value;
                    OnPropertyChanged("LegendEdgeAlignment");
                }
            }
        }

        public TextBoxViewModel LegendFont
        {
            set
            {
                // No equality check, so assigning the same font view model still raises a notice.
                _legendFont = value;
                OnPropertyChanged("LegendFont");
            }
            get { return _legendFont; }
        }
        #endregion

        #region PositionalProperties

        /// <summary>
        ///     This is the width of the legend.
        /// </summary>
        public double LegendWidth
        {
            get
            {
                // The sizes are stored through the base class's GetValue and SetValue accessors
                // rather than in fields here, and any change notice comes from SetValue.
                return GetValue<double>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        ///     This is the left width of the legend.
        /// </summary>
        public double LeftWidth
        {
            get
            {
                return GetValue<double>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        ///     This is the top height of the legend.
        /// </summary>
        public double TopHeight
        {
            get
            {
                return GetValue<double>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        ///     This is the bottom height of the legend.
        /// </summary>
        public double BottomHeight
        {
            get
            {
                return GetValue<double>();
            }
            set
            {
                SetValue(value);
            }
        }
        /// <summary>
        ///     This is the floating Top of the floating side legend panel.
        /// </summary>
        public double FloatTop
        {
            get
            {
                // The four float values size the floating panel, apart from the docked widths and
                // heights above.
                return GetValue<double>();
            }
            set { SetValue(value); }
        }

        /// <summary>
        ///     This is the floating left of the floating side legend panel.
        /// </summary>
        public double FloatLeft
        {
            get
            {
                return GetValue<double>();
            }
            set { SetValue(value); }
        }

        /// <summary>
        ///     This is the floating width of the floating side legend panel.
        /// </summary>
        public double FloatWidth
        {
            get
            {
                return GetValue<double>();
            }
            set { SetValue(value); }
        }
        /// <summary>
        ///     This is the legend floating height.
        /// </summary>
        public double FloatHeight
        {
            get
            {
                return GetValue<double>();
            }
            set { SetValue(value); }
        }

        /// <summary>
        ///     This is the legend position.
        /// </summary>
        public string LegendPosition
        {
            get
            {
                // Setting this value doesn't re-translate the alignments; those come only from the
                // model's LegendPositionString in PopulateModelToViewModel.
                return GetValue<string>();
            }
            set { SetValue(value); }
        }

        public VariableNameType VariableTitleType
        {
            // Kept on the model as the enum's name string and turned back with ParseEnum, which is
            // passed DisplayName; the setter raises no notice.
            get { return ofmLegend.VariableTitleType.ParseEnum(VariableNameType.DisplayName); }
            set { ofmLegend.VariableTitleType = value.ToString(); }
        }

    #endregion PositionalProperties

        #region Colors
        public WindowsMedia.Color CustomLegendBackground
        {
            get { return ofmLegend.CustomLegendBackground.ToColor(); }
            set
            {
                // The color is copied channel by channel in A, R, G, B order. Both the custom name
                // and the effective LegendBackground are announced, because the effective value
                // may now differ.
                ofmLegend.CustomLegendBackground = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendBackground");
                OnPropertyChanged("LegendBackground");
            }
        }

        public WindowsMedia.Color DefaultLegendBackground
        {
            get { return ofmLegend.DefaultLegendBackground.ToColor(); }
            set
            {
                // The default side gets the same treatment, so the effective background refreshes
                // whichever side changed.
                ofmLegend.DefaultLegendBackground = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendBackground");
                OnPropertyChanged("LegendBackground");
            }
        }

        public bool IsDefaultLegendBackground
        {
            get { return ofmLegend.IsDefaultLegendBackground; }
            set
            {
                ofmLegend.IsDefaultLegendBackground = value;
                // Besides the flag and the effective color, this setter also announces both source
                // colors; the other IsDefault setters announce only their effective color.
                OnPropertyChanged("IsDefaultLegendBackground");
                OnPropertyChanged("LegendBackground");
                OnPropertyChanged("CustomLegendBackground");
                OnPropertyChanged("DefaultLegendBackground");
            }
        }

        public WindowsMedia.Color LegendBackground
        {
            get
            {
                // With the flag true a bound view shows the default color, otherwise the custom
                // one; changing either source or the flag raises this name.
                return IsDefaultLegendBackground
                    ? DefaultLegendBackground : CustomLegendBackground;
            }
        }

        public WindowsMedia.Color CustomLegendForeground
        {
            get { return ofmLegend.CustomLegendForeground.ToColor(); }
            set
            {
                // Foreground follows the same pattern: each source setter announces itself and
                // LegendForeground.
                ofmLegend.CustomLegendForeground = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendForeground");
                OnPropertyChanged("LegendForeground");
            }
        }

        public WindowsMedia.Color DefaultLegendForeground
        {
            get { return ofmLegend.DefaultLegendForeground.ToColor(); }
            set
            {
                ofmLegend.DefaultLegendForeground = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendForeground");
                OnPropertyChanged("LegendForeground");
            }
        }

        public bool IsDefaultLegendForeground
        {
            get { return ofmLegend.IsDefaultLegendForeground; }
            set
            {
                ofmLegend.IsDefaultLegendForeground = value;
                OnPropertyChanged("IsDefaultLegendForeground");
                // Only the effective foreground is announced, since the two source colors don't
                // change.
                OnPropertyChanged("LegendForeground");
            }
        }

        public WindowsMedia.Color LegendForeground
        {
            get
            {
                return IsDefaultLegendForeground
                    ? DefaultLegendForeground
                    : CustomLegendForeground;
            }
        }

        public WindowsMedia.Color CustomLegendTitleColor
        {
            get { return ofmLegend.CustomLegendTitleColor.ToColor(); }
            set
            {
                // Title colors repeat the pattern with LegendTitleColor as the effective name.
                ofmLegend.CustomLegendTitleColor = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendTitleColor");
                OnPropertyChanged("LegendTitleColor");
            }
        }

        public WindowsMedia.Color DefaultLegendTitleColor
        {
            get { return ofmLegend.DefaultLegendTitleColor.ToColor(); }
            set
            {
                ofmLegend.DefaultLegendTitleColor = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendTitleColor");
                OnPropertyChanged("LegendTitleColor");
            }
        }

        public bool IsDefaultLegendTitleColor
        {
            get { return ofmLegend.IsDefaultLegendTitleColor; }
            set
            {
                ofmLegend.IsDefaultLegendTitleColor = value;
                OnPropertyChanged("IsDefaultLegendTitleColor");
                OnPropertyChanged("LegendTitleColor");
            }
        }

        public WindowsMedia.Color LegendTitleColor
        {
            get
            {
                return IsDefaultLegendTitleColor
                    ? DefaultLegendTitleColor
                    : CustomLegendTitleColor;
            }
        }

        public WindowsMedia.Color CustomLegendSubTitleColor
        {
            get { return ofmLegend.CustomLegendSubTitleColor.ToColor(); }
            set
            {
                // Subtitle colors repeat it with LegendSubTitleColor.
                ofmLegend.CustomLegendSubTitleColor = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendSubTitleColor");
                OnPropertyChanged("LegendSubTitleColor");
            }
        }

        public WindowsMedia.Color DefaultLegendSubTitleColor
        {
            get { return ofmLegend.DefaultLegendSubTitleColor.ToColor(); }
            set
            {
                ofmLegend.DefaultLegendSubTitleColor = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendSubTitleColor");
                OnPropertyChanged("LegendSubTitleColor");
            }
        }

        public bool IsDefaultLegendSubTitleColor
        {
            get { return ofmLegend.IsDefaultLegendSubTitleColor; }
            set
            {
                ofmLegend.IsDefaultLegendSubTitleColor = value;
                OnPropertyChanged("IsDefaultLegendSubTitleColor");
                OnPropertyChanged("LegendSubTitleColor");
            }
        }

        public WindowsMedia.Color LegendSubTitleColor
        {
            get
            {
                return IsDefaultLegendSubTitleColor
                    ? DefaultLegendSubTitleColor
                    : CustomLegendSubTitleColor;
            }
        }

        public WindowsMedia.Color CustomBorderColor
        {
            get { return ofmLegend.CustomBorderColor.ToColor(); }
            set
            {
                // Border colors repeat it with BorderColor, which has no Legend prefix.
                ofmLegend.CustomBorderColor = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomBorderColor");
                OnPropertyChanged("BorderColor");
            }
        }

        public WindowsMedia.Color DefaultBorderColor
        {
            get { return ofmLegend.DefaultBorderColor.ToColor(); }
            set
            {
                ofmLegend.DefaultBorderColor = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultBorderColor");
                OnPropertyChanged("BorderColor");
            }
        }

        public bool IsDefaultBorderColor
        {
            get { return ofmLegend.IsDefaultBorderColor; }
            set
            {
                ofmLegend.IsDefaultBorderColor = value;
                OnPropertyChanged("IsDefaultBorderColor");
                OnPropertyChanged("BorderColor");
            }
        }

        public WindowsMedia.Color BorderColor
        {
            get
            {
                return IsDefaultBorderColor
                    ? DefaultBorderColor
                    : CustomBorderColor;
            }
        }
        #endregion

        public string Id { get; }

        #region Implementation of PopulateModelToViewModel
        protected override void PopulateModelToViewModel()
        {
            // The setter returns early on an equal value, so this line writes nothing and raises
            // nothing.
            IsLegendVisible = Model.IsLegendVisible;
            // The setter returns early on the equal value, so a change of the stored flag is
            // announced here, and only a change: each one regenerates the legend.
            if (_isLegendVisible != Model.IsLegendVisible)
            {
                _isLegendVisible = Model.IsLegendVisible;
                OnPropertyChanged("IsLegendVisible");
            }

            //Update the legend position only if the string has changed...
            if (_legendPositionString != Model.LegendPositionString)
            {
                // Stored before translating, so a string that doesn't parse is still not tried
                // again until it changes.
                _legendPositionString = Model.LegendPositionString;
                TranslateLegendPositionToVm(_legendPositionString);
            }
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
        }
        #endregion PopulateModelToViewModel

        private OfmLegend Model
        {
            get
            {
                // Cast of the base class's stored model; both constructors pass an OfmLegend to
                // the base.
                return (OfmLegend)_ofmModel;
            }
        }

        private void TranslateLegendPositionToVm(string legendPosition)
        {
            // A null or empty string leaves the current alignments as they are.
            if (string.IsNullOrEmpty(legendPosition))
            {
                return;
            }

            //Tokenize the legend string
            string[] legendPositionTokens = Regex.Split(legendPosition, " ");

            // Only exactly three tokens are used; any other count leaves everything unchanged.
            // Splitting on a single space means two spaces in a row yield an empty token and a
            // count of four.
            if (legendPositionTokens.Length == 3)
            {
                VerticalAlignment tempLegendVerticalAlignment;
                // A token that isn't a VerticalAlignment name leaves the previous vertical
                // alignment in place; the horizontal token is handled the same way.
                if (
                    Enum.TryParse<VerticalAlignment>(
                        legendPositionTokens[0], out tempLegendVerticalAlignment))
                {
                    LegendVerticalAlignment = tempLegendVerticalAlignment;
                }

                HorizontalAlignment tempLegendHorizontalAlignment;
                if (
                    Enum.TryParse<HorizontalAlignment>(
                        legendPositionTokens[1], out tempLegendHorizontalAlignment))
                {
                    LegendHorizontalAlignment = tempLegendHorizontalAlignment;
                }

                // The edge string is set and then extended, so its notice can fire twice. For "Top
                // Right Outside" the edge is "Outside" plus "right", giving "Outsideright". For
                // "Bottom Center Inside" the horizontal token has Center, so the vertical token is
                // used and the edge becomes "Insidebottom".
                LegendEdgeAlignment = legendPositionTokens[2];
                //append to remove the issue of combobox not showing the selected values.
                LegendEdgeAlignment += legendPositionTokens[1].Contains("Center")
                    ? legendPositionTokens[0].ToLower()
                    : legendPositionTokens[1].ToLower();
            }
        }
    }
}
