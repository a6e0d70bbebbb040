/*
 * Holds the WMS form state (CRS code, version, image format and layer list) and turns it into
 * WmsMapServiceSettings. The constructor fills the choice lists and defaults. ApplySettings loads
 * an existing settings object into the form, and CreateWebServiceSettings builds a new one with
 * the layer list tidied. Both per-property and form-level validation only require Layers to
 * contain non-whitespace text.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    public class WMSEditorViewModel : ViewModel
    {
        #region Constants
        /// <summary>
        /// These codes and versions are the same values the constructor puts in CrsVersions and
        /// Versions as literals.
        /// </summary>
        internal const string EsriWebMercatorCode = "102100";
        internal const string EpsgWebMercatorCode = "3857";
        internal const string WmsVersion100 = "1.0.0";
        internal const string WmsVersion110 = "1.1.0";
        internal const string WmsVersion111 = "1.1.1";
        internal const string WmsVersion130 = "1.3.0";
        #endregion

        #region Fields
        private string _CrsCode;
        private List<string> _CrsVersions;
        private bool _IsReadOnly;
        private string _Layers;
        private MapServiceFormat _SelectedFormat;
        private string _SelectedVersion;
        private List<string> _Versions;
        #endregion

        #region Public Methods
        /// <summary>
        /// Defaults are code 102100, WMS 1.3.0 and PNG. Layers starts null, so a new form fails
        /// validation until layers are entered.
        /// </summary>
        public WMSEditorViewModel(bool isReadOnly = false)
        {
            IsReadOnly = isReadOnly;
            CrsVersions = new List<string> { "102100", "3857" };
            Versions = new List<string> { "1.0.0", "1.1.0", "1.1.1", "1.3.0" };
            CrsCode = "102100";
            SelectedVersion = "1.3.0";
            SelectedFormat = MapServiceFormat.ImagePng;
        }

        /// <summary>
        /// Any string is stored; nothing checks it against CrsVersions.
        /// </summary>
        public string CrsCode
        {
            get
            {
                return _CrsCode;
            }
            set
            {
                _CrsCode = value;
            }
        }

        public List<string> CrsVersions
        {
            get
            {
                return _CrsVersions;
            }
            private set
            {
                _CrsVersions = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _IsReadOnly;
            }
            private set
            {
                _IsReadOnly = value;
            }
        }

        public string Layers
        {
            get
            {
                return _Layers;
            }
            set
            {
                _Layers = value;
            }
        }

        public MapServiceFormat SelectedFormat
        {
            get
            {
                return _SelectedFormat;
            }
            set
            {
                _SelectedFormat = value;
            }
        }

        public string SelectedVersion
        {
            get
            {
                return _SelectedVersion;
            }
            set
            {
                _SelectedVersion = value;
            }
        }

        public override string Title
        {
            get
            {
                return string.Empty;
            }
        }

        public List<string> Versions
        {
            get
            {
                return _Versions;
            }
            private set
            {
                _Versions = value;
            }
        }

        public IMapServiceSettings CreateWebServiceSettings()
        {
            // Layers pass through AdjustLayersString, so " a, ,b ," is sent as "a,b"; the other
            // values are copied unchanged.
            WmsMapServiceSettings wmsSettings = new WmsMapServiceSettings
            {
                CrsId = this.CrsCode,
                Format = this.SelectedFormat,
                Layers = AdjustLayersString(),
                Version = this.SelectedVersion,
            };

            return wmsSettings;
        }

        /// <summary>
        /// Copies values as given, without trimming Layers or checking the version and CRS code
        /// against the choice lists. IsReadOnly is left as it was.
        /// </summary>
        internal void ApplySettings(IWmsMapServiceSettings wmsSettings)
        {
            this.SelectedVersion = wmsSettings.Version;
            this.Layers = wmsSettings.Layers;
            this.CrsCode = wmsSettings.CrsId;
            this.SelectedFormat = wmsSettings.Format;
        }
        #endregion

        #region Protected Methods

        #region ViewModel

        /// <summary>
        /// Only Layers gets a check here, and its error text is returned when it fails. Every other
        /// case, including a valid Layers value, falls through to the base class.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            string errorResult = string.Empty;
            string layersProperty = GetPropertyName(() => this.Layers);

            if (propertyName.Equals(layersProperty))
            {
                if (!ValidateLayers(ref errorResult))
                    return errorResult;
            }

            return base.GetPropertyError(propertyName);
        }

        /// <summary>
        /// Form-level validation checks Layers only; the error text is discarded and only the
        /// result is returned.
        /// </summary>
        protected override bool OnValidate()
        {
            string errorResult = string.Empty;
            return ValidateLayers(ref errorResult);
        }

        #endregion ViewModel

        #endregion

        #region Private Methods

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise the comma-separated entries are
        /// trimmed, blank ones dropped and the rest rejoined with commas, so a whitespace-only
        /// value like "  " becomes an empty string.
        /// </summary>
        private string AdjustLayersString()
        {
            if (string.IsNullOrEmpty(Layers))
                return Layers;

            string[] layers = Layers.Split(new char[] { ',' });

            StringBuilder sb = new StringBuilder();
            foreach (string layer in layers.Where(x => !String.IsNullOrEmpty(x.Trim())))
            {
                sb.Append(layer.Trim() + ",");
            }

            // Removes the comma appended after the last kept entry; skipped when no entry
            // survived.
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);

            return sb.ToString();
        }

        /// <summary>
        /// Null, empty and whitespace-only values fail with the CoreStrings message. On success
        /// errorMessage is left as it was passed in.
        /// </summary>
        private bool ValidateLayers(ref string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(Layers))
            {
                errorMessage = CoreStrings.Empty_MapServiceLayers;
                return false;
            }

            return true;
        }
        #endregion
    }
}
