/*
 * Presents a legend model to a WPF view as bindable properties that raise change notifications.
 * Most properties read and write the wrapped OfmLegend directly. Each color comes as a group: a
 * custom value, a default value, a flag, and a read-only property that picks between them. Because
 * of that, every setter in a group also raises the name of the computed property. The legend's
 * alignment is derived from the model's three-word position string, which PopulateModelToViewModel
 * re-parses only when that string differs from the one last seen. Layout sizes and LegendPosition
 * go through the base class's GetValue/SetValue helpers instead.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Text.RegularExpressions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    public class DcaLegendViewModel : OfmViewModelBase, IIdentifiable
    {
        /// <summary>
        /// Starts at the enum default, Top, and changes only when TranslateLegendPositionToVm
        /// parses a valid vertical word.
        /// </summary>
        private VerticalAlignment _legendVerticalAlignment;
        private HorizontalAlignment _legendHorizontalAlignment = HorizontalAlignment.Right;
        /// <summary>
        /// Has the same form TranslateLegendPositionToVm builds: an edge word followed by a
        /// lowercased side word, so "Outside" plus "right" gives this starting value.
        /// </summary>
        private string _legendEdgeAlignment = "Outsideright";
        /// <summary>
        /// Holds the last position string taken from the model, so the string is parsed again only
        /// when the model reports a different one.
        /// </summary>
        private string _legendPositionString;
        private LegendTree _legendTree;
        /// <summary>
        /// Set only by the model constructor, to the same instance handed to the base. All the
        /// color getters and setters read and write it.
        /// </summary>
        private readonly OfmLegend ofmLegend;
        private TextBoxViewModel _legendFont;
        public DcaLegendViewModel()
            : base(new OfmLegend(), false)
        {
            // A fresh GUID per instance satisfies IIdentifiable, so two view models over one model
            // still get different ids.
            Id = Guid.NewGuid().ToString();
        }

        public DcaLegendViewModel(OfmLegend model)
            : base(model, false)
        {
            Id = Guid.NewGuid().ToString();
            ofmLegend = model;
            // Wraps the model's font settings in a text box view model, made visible and given the
            // text "Text".
            LegendFont = new TextBoxViewModel(model.LegendFont) { IsVisible = true ,Text = "Text"};
            LegendTree = new LegendTree(model);
        }
        public LegendTree LegendTree
        {
            get
            {
                return _legendTree;
            }
            set
            {
                // Reassigning the same tree instance raises nothing; TriggerLegendTreeEvent exists
                // for forcing a refresh in that case.
                if (_legendTree == value) return;
                _legendTree = value;
                OnPropertyChanged("LegendTree");
            }
        }
        /// <summary>
        /// Raises the LegendTree notification without replacing the tree, so bindings re-read the
        /// current instance, which the setter's same-instance check would otherwise suppress.
        /// </summary>
        public void TriggerLegendTreeEvent()
        {
            OnPropertyChanged("LegendTree");
        }
        /// <summary>
        /// These flag properties keep no local copy. Each reads and writes the model and notifies
        /// only when the new value differs from the model's current one.
        /// </summary>
        public bool IsLegendVisible
        {
            get { return Model.IsLegendVisible; }
            set
            {
                if (Model.IsLegendVisible == value)
                    return;
                Model.IsLegendVisible = value;
                OnPropertyChanged("IsLegendVisible");
            }
        }
        public bool ShowTitles
        {
            get { return Model.ShowTitles; }
            set
            {
                if (Model.ShowTitles == value)
                    return;
                Model.ShowTitles = value;
                OnPropertyChanged("ShowTitles");
            }
        }
        public bool ShowSubTitles
        {
            get { return Model.ShowSubTitles; }
            set
            {
                if (Model.ShowSubTitles == value)
                    return;
                Model.ShowSubTitles = value;
                OnPropertyChanged("ShowSubTitles");
            }
        }
        public bool ShowFullTitles
        {
            get { return Model.ShowFullTitles; }
            set
            {
                if (Model.ShowFullTitles == value)
                    return;
                Model.ShowFullTitles = value;
                OnPropertyChanged("ShowFullTitles");
            }
        }
        public bool HasFullTitle
        {
            get { return Model.HasFullTitle; }
            set
            {
                if (Model.HasFullTitle == value)
                    return;
                Model.HasFullTitle = value;
                OnPropertyChanged("HasFullTitle");
            }
        }

        /// <summary>
        /// The private setter means only position parsing changes this, and a notification fires
        /// only on a real change.
        /// </summary>
        public VerticalAlignment LegendVerticalAlignment
        {
            get { return _legendVerticalAlignment; }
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
            get { return _legendHorizontalAlignment; }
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
            get { return _legendEdgeAlignment; }
            private set
            {
                if (_legendEdgeAlignment != value)
                {
                    _legendEdgeAlignment = value;
                    OnPropertyChanged("LegendEdgeAlignment");
                }
            }
        }
        /// <summary>
        /// Unlike the other setters, this one notifies even when the same instance is assigned
        /// again.
        /// </summary>
        public TextBoxViewModel LegendFont
        {
            get { return _legendFont; }
            set
            {
                _legendFont = value;
                OnPropertyChanged("LegendFont");
            }
        }

        /// <summary>
        /// The sizes and float bounds below are stored through the base class's GetValue/SetValue
        /// helpers, not in the model or a field here.
        /// </summary>
        public double LegendWidth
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

        public double BottomHeight
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        public double FloatTop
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

        public double FloatLeft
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

        public double FloatWidth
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
        public double FloatHeight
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
        /// TranslateLegendPositionToVm does not parse this string; it reads
        /// Model.LegendPositionString instead.
        /// </summary>
        public string LegendPosition
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// The getter converts the model's OfmColor to a WPF Color. The setter builds a new
        /// OfmColor from the A, R, G and B channels and raises LegendBackground too, since that
        /// computed color may now differ.
        /// </summary>
        public Color CustomLegendBackground
        {
            get
            {
                return ofmLegend.CustomLegendBackground.ToColor();
            }
            set
            {
                ofmLegend.CustomLegendBackground = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendBackground");
                OnPropertyChanged("LegendBackground");
            }
        }

        public Color DefaultLegendBackground
        {
            get
            {
                return ofmLegend.DefaultLegendBackground.ToColor();
            }
            set
            {
                ofmLegend.DefaultLegendBackground = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendBackground");
                OnPropertyChanged("LegendBackground");
            }
        }

        /// <summary>
        /// Raises all four background names, including both stored colors, so every bound
        /// background control refreshes when the choice flips. It has no equality check, so setting
        /// the same value still notifies.
        /// </summary>
        public bool IsDefaultLegendBackground
        {
            get
            {
                return ofmLegend.IsDefaultLegendBackground;
            }
            set
            {
                ofmLegend.IsDefaultLegendBackground = value;
                OnPropertyChanged("IsDefaultLegendBackground");
                OnPropertyChanged("LegendBackground");
                OnPropertyChanged("CustomLegendBackground");
                OnPropertyChanged("DefaultLegendBackground");
            }
        }

        /// <summary>
        /// Read-only and never stored. With the flag true it returns DefaultLegendBackground,
        /// otherwise CustomLegendBackground. It is refreshed through notifications raised by the
        /// three properties it depends on.
        /// </summary>
        public Color LegendBackground
        {
            get
            {
                return IsDefaultLegendBackground ? DefaultLegendBackground : CustomLegendBackground;
            }
        }
        /// <summary>
        /// Same pattern as the background: it writes the model's custom foreground and notifies the
        /// computed LegendForeground.
        /// </summary>
        public Color CustomLegendForeground
        {
            get
            {
                return ofmLegend.CustomLegendForeground.ToColor();
            }
            set
            {
                ofmLegend.CustomLegendForeground = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendForeground");
                OnPropertyChanged("LegendForeground");
            }
        }

        public Color DefaultLegendForeground
        {
            get
            {
                return ofmLegend.DefaultLegendForeground.ToColor();
            }
            set
            {
                ofmLegend.DefaultLegendForeground = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendForeground");
                OnPropertyChanged("LegendForeground");
            }
        }

        /// <summary>
        /// Switches LegendForeground between the default and custom colors. Only the flag and the
        /// computed name are raised here, not the two stored colors.
        /// </summary>
        public bool IsDefaultLegendForeground
        {
            get
            {
                return ofmLegend.IsDefaultLegendForeground;
            }
            set
            {
                ofmLegend.IsDefaultLegendForeground = value;
                OnPropertyChanged("IsDefaultLegendForeground");
                OnPropertyChanged("LegendForeground");
            }
        }

        /// <summary>
        /// Returns the default foreground when IsDefaultLegendForeground is true, otherwise the
        /// custom one.
        /// </summary>
        public Color LegendForeground
        {
            get
            {
                return IsDefaultLegendForeground ? DefaultLegendForeground : CustomLegendForeground;
            }
        }

        /// <summary>
        /// Title colors follow the same custom/default/flag pattern, with LegendTitleColor as the
        /// computed result.
        /// </summary>
        public Color CustomLegendTitleColor
        {
            get
            {
                return ofmLegend.CustomLegendTitleColor.ToColor();
            }
            set
            {
                ofmLegend.CustomLegendTitleColor = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendTitleColor");
                OnPropertyChanged("LegendTitleColor");
            }
        }

        public Color DefaultLegendTitleColor
        {
            get
            {
                return ofmLegend.DefaultLegendTitleColor.ToColor();
            }
            set
            {
                ofmLegend.DefaultLegendTitleColor = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendTitleColor");
                OnPropertyChanged("LegendTitleColor");
            }
        }

        public bool IsDefaultLegendTitleColor
        {
            get
            {
                return ofmLegend.IsDefaultLegendTitleColor;
            }
            set
            {
                ofmLegend.IsDefaultLegendTitleColor = value;
                OnPropertyChanged("IsDefaultLegendTitleColor");
                OnPropertyChanged("LegendTitleColor");
            }
        }

        /// <summary>
        /// Picks DefaultLegendTitleColor or CustomLegendTitleColor according to
        /// IsDefaultLegendTitleColor.
        /// </summary>
        public Color LegendTitleColor
        {
            get
            {
                return IsDefaultLegendTitleColor ? DefaultLegendTitleColor : CustomLegendTitleColor;
            }
        }

        /// <summary>
        /// Subtitle colors repeat the pattern, and each setter raises LegendSubTitleColor so bound
        /// text refreshes.
        /// </summary>
        public Color CustomLegendSubTitleColor
        {
            get
            {
                return ofmLegend.CustomLegendSubTitleColor.ToColor();
            }
            set
            {
                ofmLegend.CustomLegendSubTitleColor = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomLegendSubTitleColor");
                OnPropertyChanged("LegendSubTitleColor");
            }
        }

        public Color DefaultLegendSubTitleColor
        {
            get
            {
                return ofmLegend.DefaultLegendSubTitleColor.ToColor();
            }
            set
            {
                ofmLegend.DefaultLegendSubTitleColor = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultLegendSubTitleColor");
                OnPropertyChanged("LegendSubTitleColor");
            }
        }

        public bool IsDefaultLegendSubTitleColor
        {
            get
            {
                return ofmLegend.IsDefaultLegendSubTitleColor;
            }
            set
            {
                ofmLegend.IsDefaultLegendSubTitleColor = value;
                OnPropertyChanged("IsDefaultLegendSubTitleColor");
                OnPropertyChanged("LegendSubTitleColor");
            }
        }

        public Color LegendSubTitleColor
        {
            get
            {
                return IsDefaultLegendSubTitleColor ? DefaultLegendSubTitleColor : CustomLegendSubTitleColor;
            }
        }

        /// <summary>
        /// Border colors repeat the pattern, and each setter raises BorderColor as well as its own
        /// name.
        /// </summary>
        public Color CustomBorderColor
        {
            get
            {
                return ofmLegend.CustomBorderColor.ToColor();
            }
            set
            {
                ofmLegend.CustomBorderColor = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("CustomBorderColor");
                OnPropertyChanged("BorderColor");
            }
        }

        public Color DefaultBorderColor
        {
            get
            {
                return ofmLegend.DefaultBorderColor.ToColor();
            }
            set
            {
                ofmLegend.DefaultBorderColor = new Api.PlugIn.OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("DefaultBorderColor");
                OnPropertyChanged("BorderColor");
            }
        }

        /// <summary>
        /// Setting this flag raises BorderColor because the computed color switches source even
        /// though neither stored color changed.
        /// </summary>
        public bool IsDefaultBorderColor
        {
            get
            {
                return ofmLegend.IsDefaultBorderColor;
            }
            set
            {
                ofmLegend.IsDefaultBorderColor = value;
                OnPropertyChanged("IsDefaultBorderColor");
                OnPropertyChanged("BorderColor");
            }
        }

        /// <summary>
        /// Returns DefaultBorderColor when IsDefaultBorderColor is true, otherwise
        /// CustomBorderColor.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return IsDefaultBorderColor ? DefaultBorderColor : CustomBorderColor;
            }
        }

        public string Id { get; }

        protected override void PopulateModelToViewModel()
        {
            IsLegendVisible = Model.IsLegendVisible;
            // The cached string starts as null, so the first non-null model string is always
            // parsed. An empty string is cached, but TranslateLegendPositionToVm returns without
            // changing anything for it.
            if (_legendPositionString != Model.LegendPositionString)
            {
                _legendPositionString = Model.LegendPositionString;
                TranslateLegendPositionToVm(_legendPositionString);
            }
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
            
        }

        #region Private Properties

        /// <summary>
        /// Casts the base-held model to OfmLegend on every access; both constructors pass an
        /// OfmLegend to the base.
        /// </summary>
        private OfmLegend Model
        {
            get { return (OfmLegend)_ofmModel; }
        }

        #endregion

        #region Legend Position

        /// <summary>
        /// Expects "Vertical Horizontal Edge". For "Bottom Right Outside" it sets Bottom, Right and
        /// "Outsideright". For "Top Center Inside" it sets Top, Center and "Insidetop", because a
        /// centered horizontal takes the vertical word as the side. Strings without exactly three
        /// parts change nothing.
        /// </summary>
        private void TranslateLegendPositionToVm(string legendPosition)
        {
            if (string.IsNullOrEmpty(legendPosition)) return;

            //Split position into array for verticalAlignment, horizontalAlignment and 
            //edgeAlignment
            string[] alignmentArray = Regex.Split(legendPosition, " ");

            // Splitting on a single space means doubled or trailing spaces add empty parts, so the
            // count is no longer three and the whole string is ignored.
            if (alignmentArray.Length == 3)
            {
                // The initializer is overwritten by TryParse. The alignment is assigned only on
                // success, so an unrecognized word such as a lowercase "bottom" keeps the previous
                // value, since this TryParse overload is case-sensitive.
                VerticalAlignment vAlign = VerticalAlignment.Bottom;
                if (Enum.TryParse(alignmentArray[0], out vAlign))
                {
                    LegendVerticalAlignment = vAlign;
                }

                // A word that fails to parse leaves LegendHorizontalAlignment unchanged, but the
                // edge string below is still rebuilt from the raw words.
                HorizontalAlignment hAlign = HorizontalAlignment.Right;
                if (Enum.TryParse(alignmentArray[1], out hAlign))
                {
                    LegendHorizontalAlignment = hAlign;
                }

                // The edge word is assigned first and then replaced with the combined form, so a
                // change here can raise two notifications in a row.
                LegendEdgeAlignment = alignmentArray[2];
                // Contains is case-sensitive, so "center" in lowercase does not count as centered
                // and the horizontal word is appended instead.
                LegendEdgeAlignment = LegendEdgeAlignment + (alignmentArray[1].Contains("Center") ? alignmentArray[0].ToLower() : alignmentArray[1].ToLower());
            }
        }
        #endregion
    }
}
