/*
 * Supplies default environmental values read from an XML file in a Resources folder next to the
 * executing assembly: pressure, temperatures, geothermal gradient, wind speed, soil type and soil
 * thermal conductivity. The constructor starts the read on a background task. Every property
 * getter waits on that task before returning its field, so no getter returns a value until
 * PopulateData has finished. If loading fails, each getter's Wait throws.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class DefaultEnvironmentalDataService: IDefaultEnvironmentalDataService
    {
        private readonly Task readProcess;
        
        private double airPressure;
        private double airTemp;
        private double geotemp;
        private double tempSurface;
        private double windSpeed;
        private SoilType soilType;
        private double thermal;

        public DefaultEnvironmentalDataService()
        {
            readProcess = Task.Factory.StartNew(PopulateData);
        }

        private static double GetInnerDouble(XmlNode node)
        {
            // A missing element gives NaN instead of a number. Present text is parsed with
            // invariant culture, so "101.325" reads the same on any machine locale, and text that
            // is not a number throws.
            return (node == null ? double.NaN : Convert.ToDouble(node.InnerText, CultureInfo.InvariantCulture));
        }

        private void PopulateData()
        {
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resources", "EnvironmentalDataDefaults.xml");
            var doc = new XmlDocument();
            // With no resolver set, the document loads without fetching external resources such as
            // a DTD.
            doc.XmlResolver = null;
            doc.Load(path);

            airPressure = GetInnerDouble(doc.SelectSingleNode("EnvironmentalData/AtmosphericPressure"));
            airTemp = GetInnerDouble(doc.SelectSingleNode("EnvironmentalData/AirTemperature"));
            geotemp = GetInnerDouble(doc.SelectSingleNode("EnvironmentalData/GeothermalGradient"));
            tempSurface = GetInnerDouble(doc.SelectSingleNode("EnvironmentalData/SeaSurfaceTemperature"));
            windSpeed = GetInnerDouble(doc.SelectSingleNode("EnvironmentalData/WindSpeed"));
            
            // Assuming only one SoilSurveyData element:
            XmlNode soilData = null;
            // Soil data is looked up under SoilData first and, only when that finds no nodes,
            // under Soil. In either case only the first SoilSurveyData element is used.
            XmlNodeList list = doc.SelectNodes("EnvironmentalData/SoilData/SoilSurveyData");
            if ((list == null) || (list.Count < 1))
            {
                list = doc.SelectNodes("EnvironmentalData/Soil/SoilSurveyData");
                if ((list != null) && (list.Count > 0))
                {
                    soilData = list[0];
                }
            }
            else
            {
                soilData = list[0];
            }
            if (soilData != null)
            {
                XmlNode node = soilData.Attributes["SoilType"];
                // A missing or unrecognised SoilType attribute falls back to Generic.
                // Enum.TryParse accepts member names as well as numeric text.
                if ((node == null) || !Enum.TryParse(node.InnerText, out this.soilType))
                {
                    this.soilType = SoilType.Generic;
                }

                node = soilData.Attributes["ThermalConductivity"];
                // A missing or unparsable conductivity becomes 0.0, unlike the element values
                // above, which become NaN.
                if ((node == null) || !double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out this.thermal))
                {
                    this.thermal = 0.0;
                }
            }
            else
            {
                this.soilType = SoilType.Generic;
                this.thermal = 0.0;
            }
        }

        public double AtmosphericPressure
        {
            get
            {
                // Blocks the caller until the load has finished. Once it has, Wait returns
                // immediately.
                readProcess.Wait();
                return airPressure;
            }
        }

        public double AirTemperature
        {
            get
            {
                readProcess.Wait();
                return airTemp;
            }
        }

        public double GeothermalGradient
        {
            get
            {
                readProcess.Wait();
                return geotemp;
            }
        }

        public double SeawaterSurfaceTemperature
        {
            get
            {
                readProcess.Wait();
                return tempSurface;
            }
        }

        public double SoilConductivity
        {
            get {
                readProcess.Wait();
                return thermal;
            }
        }

        public SoilType SoilType
        {
            get {
                readProcess.Wait();
                return soilType;
            }
        }

        public double WindSpeed
        {
            get
            {
                readProcess.Wait();
                return windSpeed;
            }
        }
    }
}
