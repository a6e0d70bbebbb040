/*
 * Loads one catalog pipeline by ID into editable properties for the flowline editor and keeps wall
 * thickness tied to the two diameters. The constructor fetches the entry through the catalog data
 * service and copies each field. Missing nullable numbers become NaN. It throws when no entry has
 * that ID. Setting either diameter recomputes wall thickness from the current pair, and nominal
 * diameter is exposed both in meters and as whole millimeters.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class FlowlineEditorModel : CatalogEditorViewModelBase
    {
        private readonly ICatalogDataService _catalogDataService;
        private double _insideDiameter;
        private double _outsideDiameter;
        private const double MeterToMillimeterFactor = 1000;


        public FlowlineEditorModel(ICatalogDataService catalogDataService, int pipelineID)
        {
            if (catalogDataService == null) throw new ArgumentNullException("catalogDataService");

            _catalogDataService = catalogDataService;
            // Only the first match is used; an ID with no entry reaches the exception in the else
            // branch.
            var flowline = _catalogDataService.Get<Pipeline>(i => i.ID == pipelineID).FirstOrDefault();
            if (flowline!=null)
            {
                ID = pipelineID;
                PipeType = flowline.PipeType;
                NominalDiameter = flowline.NominalDiameter ?? double.NaN;
                NominalDiameterEngineering = flowline.NominalDiameterEngineering;
                // Inside diameter is set while outside is still zero, so the setters briefly
                // derive a negative wall thickness; WallThickness is assigned afterwards, so the
                // stored catalog value replaces what the diameter setters derived.
                InsideDiameter = flowline.InsideDiameter;
                OutsideDiameter = flowline.OutsideDiameter;
                WeightPerLength = flowline.WeightPerLength ?? double.NaN;
                WallThickness = flowline.WallThickness;
                Schedule = flowline.Schedule;
                Roughness = flowline.Roughness ?? double.NaN;
                // The stored flag is an integer, and only 1 counts as user defined.
                UserDefined = flowline.UserDefined == 1;
            }
            else
            {
                throw new ArgumentNullException(string.Format("Pipeline with ID {0} could not be found in the catalog database.", pipelineID));
            }
        }

        public override string Title
        {
            get { return CoreStrings.Flowline; }
        }

        public int ID { get; private set; }

        public double OutsideDiameter
        {
            get
            {
                return _outsideDiameter;
            }

            set
            {
                _outsideDiameter = value;

                // Wall thickness is recomputed as half of outside minus inside diameter;
                // for example outside 0.2 and inside 0.18 give 0.01.
                WallThickness = (_outsideDiameter - InsideDiameter) / 2;
            }
        }

        public double NominalDiameter { get; private set; }

        public int NominalDiameterDisplaySI
        {
            // Converts meters to rounded millimeters; for example 0.1524 becomes 152.4 and then
            // 152.
            get { return (int)Math.Round(NominalDiameter * MeterToMillimeterFactor); }
            // The int is divided by a double constant, so 152 gives 0.152 m rather than an integer
            // result of 0.
            set { NominalDiameter = value / MeterToMillimeterFactor; }
        }

        public string NominalDiameterEngineering { get; set; }

        public double Roughness { get; set; }

        public double InsideDiameter
        {
            get
            {
                return _insideDiameter;
            }

            set
            {
                _insideDiameter = value;
                WallThickness = (OutsideDiameter - _insideDiameter) / 2;
            }
        }

        public double WallThickness { get; set; }

        public double WeightPerLength { get; set; }

        public string Schedule { get; set; }

        public bool UserDefined { get; set; }

        public string PipeType { get; set; }

        public override int EntityId => ID;
    }
}
