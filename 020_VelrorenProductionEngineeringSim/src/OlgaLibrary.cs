using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// OLGA Library Class Used to hold Items that are not equipments
    /// </summary>
    public static class OlgaLibrary
    {
        /// <summary>
        /// Holds the Flowpaths Library
        /// </summary>
        public static OlgaFlowpathLibrary FlowpathLibrary
        {
            get { return olgaFlowpathLibrary; }
            set { olgaFlowpathLibrary = value;}
        }
        static OlgaFlowpathLibrary olgaFlowpathLibrary = new OlgaFlowpathLibrary();     
    }


    /// <summary>
    /// Container for all OLGA Flowpath Library Items
    /// </summary>
    public class OlgaFlowpathLibrary
    {
        private List<OlgaLibraryItem> _items =null;
        /// <summary>
        /// Gets or Sets the Items in the Library
        /// </summary>
        public List<OlgaLibraryItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Initializes a new instance of FlowpathLibrary
        /// </summary>
        public OlgaFlowpathLibrary()
        {
            // Items starts as an empty list, so InList on a fresh library returns false without
            // any null check.
            _items = new List<OlgaLibraryItem>();
        }

        /// <summary>
        /// Goes through the olga flowpath library if the item already exists in the library
        /// </summary>
        /// <param name="newItem">The item to be added</param>
        /// <returns>True if the item exists in the library else returns false</returns>
        public bool InList(OlgaLibraryItem newItem)
        {
            // This scans the shared static library, not this instance's Items, so the result holds
            // only when this instance is OlgaLibrary.FlowpathLibrary.
            foreach (OlgaLibraryItem item in OlgaLibrary.FlowpathLibrary.Items)
            {
                // Duplicates are matched only on the first label value. Items of different kinds
                // that share a label count as the same, and both items must already have at least
                // one label value or indexing throws.
                if (item.Label.Values[0] == newItem.Label.Values[0])
                    return true;

            }
            return false;
        }

    }

    /// <summary>
    /// Olga Flowpath Library Item base class
    /// </summary>
    public class OlgaLibraryItem : OlgaKeyword
    {
        private OlgaVariable _label;
        /// <summary>
        /// Label Keyword
        /// </summary>
        public OlgaVariable Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public OlgaLibraryItem()
        {
            _label = new OlgaVariable("LABEL");
        }
    }

    /// <summary>
    /// OLGA Wall Library Item
    /// </summary>
    public class OlgaWall : OlgaLibraryItem
    {
        private const double default_heat_capacity = 20.0;
        private const double default_density = 20.0;

        private OlgaVariable _thickness;
        private OlgaVariable _material;

        /// <summary>
        /// Wall Thickness
        /// </summary>
        public OlgaVariable Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        /// <summary>
        /// Wall Materials
        /// </summary>
        public OlgaVariable Material
        {
            get { return _material; }
            set { _material = value; }
        }
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public OlgaWall()
        {
            _thickness = new OlgaVariable("THICKNESS");
            _material = new OlgaVariable("MATERIAL");
        }

        /// <summary>
        /// Generates a Olga Wall from a PipesimSection
        /// </summary>
        /// <param name="section">PipesimSection</param>
        public void GenerateFrom(PipeBase section)
        {
            // get unit manager
            UnitManager unitManager = UnitManager.Instance;

            // Spaces become underscores so the name can appear inside tags and labels, for example
            // "Riser 1" gives "Wall-Riser_1".
            string name = section.Name.Replace(" ", "_");
            
            Type = "WALL";
            Label.Values.Add("Wall-" + name);
            // The tag is built from Label.Values[0], so the label must be added first.
            Tag = "FlowpathLibrary." + Type + "." + Label.Values[0];

            PipeHeatTransfer heatTransfer = section.HeatTransfer;

            // Add thickness for internal wall
            Thickness.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            // The unit is read from the output unit set and the converted numbers below are
            // expressed in it, so unit and values always agree.
            Thickness.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            
            Thickness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length,
                section.WallThickness).ToString(CultureInfo.InvariantCulture));

            // define new material for internal wall
            OlgaMaterial mat = new OlgaMaterial();
            // Thickness and Material are parallel lists: entry n of each describes layer n. Each
            // Thickness append must be matched by exactly one Material append, in the same order.
            mat.GenerateFrom(section, ".PIPE_MATERIAL", heatTransfer.PipeConductivity, default_heat_capacity, default_density);
            Material.Values.Add(mat.Label.Values[0]);

            // Add thickness and material for coatings
            for (int i = 0; i < heatTransfer.CoatingProperties.Count; i++)
            {
                CoatingHeatTransfer coatProp = heatTransfer.CoatingProperties[i];

                Thickness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length,
                    coatProp.Thickness).ToString(CultureInfo.InvariantCulture));

                OlgaMaterial coatMat = new OlgaMaterial();
                // The coating index goes into the material label, which makes each coating layer a
                // distinct library item, e.g. "MATER-Riser_1.COATING_LAYER.0".
                coatMat.GenerateFrom(section, ".COATING_LAYER." + i, coatProp.ThermalConductivity, default_heat_capacity, default_density);
                Material.Values.Add(coatMat.Label.Values[0]);
            }

            // Add Default Thickness and Material for Pipe Environment
            Thickness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, 0.05).ToString(CultureInfo.InvariantCulture));
            
            OlgaMaterial envMat = new OlgaMaterial();
            // The pipe and coating layers use the class's 20.0 defaults for capacity and density,
            // while the surroundings layer takes its defaults from OlgaData strings parsed with
            // invariant culture.
            envMat.GenerateFrom(section, ".SURROUNDINGS_MATERIAL", heatTransfer.GroundConductivity,
                   Convert.ToDouble(OlgaData.DefaultMatCapacity, CultureInfo.InvariantCulture),
                   Convert.ToDouble(OlgaData.DefaultMatDensity, CultureInfo.InvariantCulture));
            Material.Values.Add(envMat.Label.Values[0]);


            // Adding The Wall to the library if it doesn't exist
            if (!OlgaLibrary.FlowpathLibrary.InList(this))
            {
                OlgaLibrary.FlowpathLibrary.Items.Add(this);
            }
        }
    }


    /// <summary>
    /// OLGA Material Library Item
    /// </summary>
    public class OlgaMaterial : OlgaLibraryItem
    {
        private OlgaVariable _capacity;
        private OlgaVariable _conductivity;
        private OlgaVariable _density;
        /// <summary>
        /// Material Heat Capacity
        /// </summary>
        public OlgaVariable Capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }

        /// <summary>
        /// Material Conductivity
        /// </summary>
        public OlgaVariable Conductivity
        {
            get { return _conductivity; }
            set { _conductivity = value; }
        }

        /// <summary>
        /// Material Density
        /// </summary>
        public OlgaVariable Density
        {
            get { return _density; }
            set { _density = value; }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public OlgaMaterial()
        {
            _capacity = new OlgaVariable("CAPACITY");
            _conductivity = new OlgaVariable("CONDUCTIVITY");
            _density = new OlgaVariable("DENSITY");
        }

        /// <summary>
        /// Generates a Olga Material from a PipesimSection
        /// </summary>
        /// <param name="section">PipesimSection</param>
        /// <param name="materialType">Material Type (Pipe, Coating, Surroundings)</param>
        /// <param name="conductivity">Conductivity</param>
        /// <param name="heatCapacity">Heat Capacity</param>
        /// <param name="density">Density</param>
        public void GenerateFrom(PipeBase section, string materialType, double conductivity, double heatCapacity, double density)
        {
            UnitManager unitManager = UnitManager.Instance;

            string name = section.Name.Replace(" ", "_");

            Type = "MATERIAL";
            // The label combines the section name with the material-type suffix. Two sections
            // whose names match once spaces become underscores produce the same label, so only the
            // first material is kept.
            Label.Values.Add("MATER-" + name + materialType);
            // The tag uses the first label value, so the label must be added before it.
            Tag = "FlowpathLibrary." + Type + "." + Label.Values[0];

            // Adding Heat Capacity
            Capacity.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Capacity).ToString();
            Capacity.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Capacity).ToString();
            Capacity.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Heat_Capacity,
                heatCapacity).ToString(CultureInfo.InvariantCulture));

            // Adding Thermal Conductivity
            Conductivity.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Thermal_Conductivity).ToString();
            Conductivity.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Thermal_Conductivity).ToString();
            Conductivity.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Thermal_Conductivity,
                conductivity).ToString(CultureInfo.InvariantCulture));

            // Adding Density
            Density.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Density).ToString();
            Density.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Density).ToString();
            Density.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Density,
                density).ToString(CultureInfo.InvariantCulture));


            // Adding The Material to the library if it doesn't exist
            if (!OlgaLibrary.FlowpathLibrary.InList(this))
            {
                OlgaLibrary.FlowpathLibrary.Items.Add(this);
            }
        }
    }

    /// <summary>
    /// OLGA Centrifugal Pump Curve Library Item
    /// </summary>
    public class OlgaCentPumpCurve : OlgaLibraryItem
    {
        private OlgaVariable _volumeFlow;
        private OlgaVariable _speed;
        private OlgaVariable _gasVolFraction;
        private OlgaVariable _desity;
        private OlgaVariable _efficiency;
        private OlgaVariable _head;

        /// <summary>
        /// Defines the Volume flow values
        /// </summary>
        public OlgaVariable VolumeFlow
        {
            get { return _volumeFlow; }
            set { _volumeFlow = value; }
        }

        /// <summary>
        /// Defines the speed values
        /// </summary>
        public OlgaVariable Speed 
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// Defines the GWF Values
        /// </summary>
        public OlgaVariable GasVolFraction 
        {
            get { return _gasVolFraction; }
            set { _gasVolFraction = value; }
        }

        /// <summary>
        /// Defines the density values
        /// </summary>
        public OlgaVariable Density 
        {
            get { return _desity; }
            set { _desity = value; }
        }

        /// <summary>
        /// Defines the efficiency values
        /// </summary>
        public OlgaVariable Efficiency 
        {
            get { return _efficiency; }
            set { _efficiency = value; }
        }

        /// <summary>
        /// Defines the head values
        /// </summary>
        public OlgaVariable Head
        {
            get { return _head; }
            set { _head = value; }
        }

        /// <summary>
        /// Creates a Olga Centrifugal Pump Curve
        /// </summary>
        public OlgaCentPumpCurve()
        {
            _volumeFlow = new OlgaVariable("VOLUMEFLOW");
            _speed = new OlgaVariable("SPEED");
            _gasVolFraction = new OlgaVariable("GVF");
            _desity = new OlgaVariable("DENSITY");
            _efficiency = new OlgaVariable("EFFICIENCY");
            _head = new OlgaVariable("HEAD");
        }

        /// <summary>
        /// Generates a Olga Centrifugal Pump Curve from a PIPESIM Generic Pump
        /// </summary>
        /// <param name="genericPump">PIPESIM Generic Pump</param>
        public void GenerateFrom(GenericPump genericPump)
        {
            // get unit manager
            UnitManager unitManager = UnitManager.Instance;

            this.Type = "CENTPUMPCURVE";
            // Only trailing spaces are trimmed here; spaces inside the pump name stay in the label
            // and the tag.
            this.Label.Values.Add("CentPumpCurve-" + genericPump.Name.TrimEnd(' '));
            this.Tag = "FlowpathLibrary." + this.Type + "." + this.Label.Values[0];

            // get Generic Pump Catalog Data
            GenericPumpCatalogData genericPumpCatData = ((Pump)(genericPump)).CatalogData as GenericPumpCatalogData;

            // configure units
            this.Head.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            this.Head.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            this.Efficiency.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Fraction).ToString();
            this.Efficiency.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Fraction).ToString();
            // The declared unit is the flowing liquid rate, and the values below are converted
            // as Flowing_Liquid_Flowrate, so the numbers are in that unit.
            this.VolumeFlow.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Flowing_Liquid_Flowrate).ToString();
            this.VolumeFlow.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Flowing_Liquid_Flowrate).ToString();
            this.Speed.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
            this.Speed.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();


            // The curve is copied into a new list before looping, so the loop runs over a
            // snapshot. Each point must be a CurveData or the cast throws.
            foreach (CurveData item in new List<ModelItem>(genericPumpCatData.PerformanceCurve))
            {
                // VolumeFlow, Speed, Head and Efficiency grow together as parallel lists, with
                // entry n of each describing curve point n.
                this.VolumeFlow.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Flowing_Liquid_Flowrate,
                                                                            item.Flowrate).ToString(CultureInfo.InvariantCulture));
                // Every curve point gets the same base speed, so the pump curve covers a single
                // speed line.
                this.Speed.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Rotational_Velocity,
                                                                            genericPumpCatData.BaseSpeed).ToString(CultureInfo.InvariantCulture));
                this.Head.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length,
                                                                            item.Head).ToString(CultureInfo.InvariantCulture));
                this.Efficiency.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Fraction,
                                                                            item.Efficiency).ToString(CultureInfo.InvariantCulture));
            }

            // Adding The Pump Curve to the library if it doesn't exist
            if (!OlgaLibrary.FlowpathLibrary.InList(this))
            {
                OlgaLibrary.FlowpathLibrary.Items.Add(this);
            }

        }
    }	
}
