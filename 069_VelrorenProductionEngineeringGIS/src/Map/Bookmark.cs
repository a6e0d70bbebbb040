namespace Velroren.Production.Engineering.GISNetwork.Map
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Windows.Threading;
    using Velroren.Production.Engineering.GeographicalNetwork.Views;
    using Velroren.Production.Engineering.GISNetwork.Data;
    using Velroren.Production.Engineering.GISNetwork.Shape;

    /// <summary>
    /// This class describes a rectangular area on the map.
    /// </summary>
    [Serializable]
    public class Bookmark : ISerializable, ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the category key used by serialize and deserialize routines.
        /// </summary>
        private const string CategoryKey = nameof(Category);

        /// <summary>
        /// Holds the readonly Crs.
        /// </summary>
        private const string CrsKey = nameof(Crs);

        /// <summary>
        /// Holds the Description.
        /// </summary>
        private const string DescriptionKey = nameof(Description);

        /// <summary>
        /// Holds the initial.
        /// </summary>
        private const string InitialKey = nameof(Initial);

        /// <summary>
        /// Holds the max x.
        /// </summary>
        private const string MaxxKey = nameof(Maxx);

        /// <summary>
        /// Holds the min x.
        /// </summary>
        private const string MinxKey = nameof(Minx);

        /// <summary>
        /// Holds the min y.
        /// </summary>
        private const string MinyKey = nameof(Miny);

        /// <summary>
        /// Holds the max y.
        /// </summary>
        private const string MaxyKey = nameof(Maxy);

        /// <summary>
        /// Holds the name.
        /// </summary>
        private const string NameKey = nameof(Name);

        /// <summary>
        /// Holds the dispatcher.
        /// </summary>
        private readonly Dispatcher dispatcher;

        /// <summary>
        /// Holds the bookmark category.
        /// </summary>
        private string category;

        /// <summary>
        /// Holds the bookmark description.
        /// </summary>
        private string description;

        /// <summary>
        /// Holds the record identifier.
        /// </summary>
        private string id;

        /// <summary>
        /// Holds the initialization flag.
        /// </summary>
        private bool isInitial;

        /// <summary>
        /// Holds the read only flag.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Holds the property changed event delegate.
        /// </summary>
        private PropertyChangedEventHandler inpc;

        /// <summary>
        /// Holds the coordinate system code attribute.
        /// </summary>
        private string readOnlyCrs = XorTextHelper.ApplyXor(string.Empty, 8297);

        /// <summary>
        /// Holds the maxx value.
        /// </summary>
        private double readOnlyMaxx = double.NaN;

        /// <summary>
        /// Holds the maxy value.
        /// </summary>
        private double readOnlyMaxy = double.NaN;

        /// <summary>
        /// Hold the minx value.
        /// </summary>
        private double readOnlyMinx = double.NaN;

        /// <summary>
        /// Holds the miny value.
        /// </summary>
        private double readOnlyMiny = double.NaN;

        /// <summary>
        /// Holds the name.
        /// </summary>
        private string readOnlyName = XorTextHelper.ApplyXor(string.Empty, 60632);

        /// <summary>
        /// Initializes a new instance of the <see cref="Bookmark" /> class.
        /// </summary>
        public Bookmark()
        {
            this.dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Bookmark" /> class.
        /// </summary>
        /// <param name="name">The name of the bookmark.</param>
        /// <param name="extent">The extent of the area to bookmark.</param>
        public Bookmark(string name, IExtent extent)
        {
            this.dispatcher = Dispatcher.CurrentDispatcher;

            this.Name = name;
            this.Crs = Bookmark.GetCrs(extent.Crs);
            this.Minx = extent.Minx;
            this.Maxx = extent.Maxx;
            this.Miny = extent.Miny;
            this.Maxy = extent.Maxy;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Bookmark" /> class.
        /// </summary>
        /// <param name="name">The name of the bookmark.</param>
        /// <param name="extent">The extent of the area to bookmark.</param>
        /// <param name="initial">The initial extent flag.</param>
        public Bookmark(string name, IExtent extent, bool initial)
        {
            this.dispatcher = Dispatcher.CurrentDispatcher;

            this.Name = name;
            this.Crs = Bookmark.GetCrs(extent.Crs);
            this.Minx = extent.Minx;
            this.Maxx = extent.Maxx;
            this.Miny = extent.Miny;
            this.Maxy = extent.Maxy;
            this.isInitial = initial;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Bookmark" /> class.
        /// </summary>
        /// <param name="si">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected Bookmark(SerializationInfo si, StreamingContext context)
        {
            var members = new Dictionary<string, object>();
            var sie = si.GetEnumerator();
            while (sie.MoveNext())
            {
                members.Add(sie.Name, sie.Value);
            }

            object propertyValue;
            if (members.TryGetValue(Bookmark.CrsKey, out propertyValue))
            {
                this.Crs = propertyValue as string;
            }

            if (members.TryGetValue(nameof(this.Name), out propertyValue))
            {
                this.Name = propertyValue as string;
            }

            if (members.TryGetValue(Bookmark.CategoryKey, out propertyValue))
            {
                this.Category = propertyValue as string;
            }

            if (members.TryGetValue(Bookmark.DescriptionKey, out propertyValue))
            {
                this.Description = propertyValue as string;
            }

            if (members.TryGetValue(Bookmark.MinxKey, out propertyValue))
            {
                this.Minx = (double)propertyValue;
            }

            if (members.TryGetValue(Bookmark.MinyKey, out propertyValue))
            {
                this.Miny = (double)propertyValue;
            }

            if (members.TryGetValue(Bookmark.MaxxKey, out propertyValue))
            {
                this.Maxx = (double)propertyValue;
            }

            if (members.TryGetValue(Bookmark.MaxyKey, out propertyValue))
            {
                this.Maxy = (double)propertyValue;
            }

            if (members.TryGetValue(Bookmark.InitialKey, out propertyValue))
            {
                this.Initial = (bool)propertyValue;
            }

            if (members.TryGetValue(nameof(this.IsReadOnly), out propertyValue))
            {
                this.IsReadOnly = (bool)propertyValue;
            }
        }

        /// <summary>
        /// Inits the property changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = this.inpc;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler temp = (PropertyChangedEventHandler)System.Delegate.Combine(assumed, value);
                    handler = Interlocked.CompareExchange(ref this.inpc, temp, assumed);
                }
                while (handler != assumed);
            }

            remove
            {
                PropertyChangedEventHandler handler = this.inpc;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler temp = (PropertyChangedEventHandler)System.Delegate.Remove(assumed, value);
                    handler = Interlocked.CompareExchange(ref this.inpc, temp, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Id => this.id = string.IsNullOrWhiteSpace(this.id) ? Guid.NewGuid().ToString() : this.id;

        /// <summary>
        /// Gets or sets the category of the bookmark.
        /// </summary>
        /// <value>
        /// The category to which the bookmark belongs.
        /// </value>
        public string Category
        {
            get
            {
                return this.category;
            }

            set
            {
                this.category = value;
                this.OnPropertyChanged(nameof(this.Category));
            }
        }

        /// <summary>
        /// Gets or sets the code assigned to the current coordinate system.
        /// </summary>
        /// <value>
        /// The coordinate system code.
        /// </value>
        public string Crs
        {
            get
            {
                return this.readOnlyCrs;
            }

            set
            {
                this.readOnlyCrs = value;
                this.OnPropertyChanged(nameof(this.Crs));
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>
        /// The Description.
        /// </value>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
                this.OnPropertyChanged(nameof(this.Description));
            }
        }

        /// <summary>
        /// Gets or sets the Initial.
        /// </summary>
        /// <value>
        /// The Initial.
        /// </value>
        public bool Initial
        {
            get
            {
                return this.isInitial;
            }

            set
            {
                this.isInitial = value;
                this.OnPropertyChanged(nameof(this.Initial));
            }
        }

        /// <summary>
        /// Gets or sets the Read Only.
        /// </summary>
        /// <value>
        /// The Read Only.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                this.isReadOnly = value;
                this.OnPropertyChanged(nameof(this.IsReadOnly));
            }
        }

        /// <summary>
        /// Gets or sets the max x.
        /// </summary>
        /// <value>
        /// The max x.
        /// </value>
        public double Maxx
        {
            get
            {
                return this.readOnlyMaxx;
            }

            set
            {
                this.readOnlyMaxx = value;
                this.OnPropertyChanged(nameof(this.Maxx));
            }
        }

        /// <summary>
        /// Gets or sets the max y.
        /// </summary>
        /// <value>
        /// The max y.
        /// </value>
        public double Maxy
        {
            get
            {
                return this.readOnlyMaxy;
            }

            set
            {
                this.readOnlyMaxy = value;
                this.OnPropertyChanged(nameof(this.Maxy));
            }
        }

        /// <summary>
        /// Gets or sets the min x.
        /// </summary>
        /// <value>
        /// The min x.
        /// </value>
        public double Minx
        {
            get
            {
                return this.readOnlyMinx;
            }

            set
            {
                this.readOnlyMinx = value;
                this.OnPropertyChanged(nameof(this.Minx));
            }
        }

        /// <summary>
        /// Gets or sets the min y.
        /// </summary>
        /// <value>
        /// The min y.
        /// </value>
        public double Miny
        {
            get
            {
                return this.readOnlyMiny;
            }

            set
            {
                this.readOnlyMiny = value;
                this.OnPropertyChanged(nameof(this.Miny));
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Name
        {
            get
            {
                return this.readOnlyName;
            }

            set
            {
                this.readOnlyName = value;
                this.OnPropertyChanged(nameof(this.Name));
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public object Clone()
        {
            Bookmark we = new Bookmark();

            we.Minx = this.Minx;
            we.Maxx = this.Maxx;
            we.Miny = this.Miny;
            we.Maxy = this.Maxy;
            we.Crs = this.Crs;
            we.Name = this.Name;
            we.Category = this.Category;
            we.Description = this.Description;
            we.Initial = this.Initial;
            we.IsReadOnly = this.IsReadOnly;

            return we;
        }

        /// <summary>
        /// Populates the serialization information with data needed to serialize the target object.
        /// </summary>
        /// <param name="si">The data to populate the SerializationInfo with.</param>
        /// <param name="context">The destination for this serialization. Must not be null.</param>
        public void GetObjectData(SerializationInfo si, StreamingContext context)
        {
            // Serialize local values
            si.AddValue(MinxKey, this.Minx);
            si.AddValue(MinyKey, this.Miny);
            si.AddValue(MaxxKey, this.Maxx);
            si.AddValue(MaxyKey, this.Maxy);
            si.AddValue(CrsKey, this.Crs);
            si.AddValue(nameof(this.Name), this.Name);
            si.AddValue(CategoryKey, this.Category);
            si.AddValue(DescriptionKey, this.Description);
            si.AddValue(InitialKey, this.Initial);
            si.AddValue(nameof(this.IsReadOnly), this.IsReadOnly);
        }

        /// <summary>
        /// Converts a bookmark to extent.
        /// </summary>
        /// <returns>A geographical extent.</returns>
        public IExtent ToExtent() => new Extent(
            this.Crs == null ? CoordinateSystem.GetUnknown() : new CoordinateSystem(Convert.ToInt32(this.Crs)), this.Minx, this.Miny, this.Maxx, this.Maxy);

        /// <summary>
        /// Implementation of the INotifyPropertyChanged.PropertyChanged method.
        /// </summary>
        /// <param name="property">Name of the property that was changed.</param>
        protected void OnPropertyChanged(string property)
        {
            PropertyChangedEventHandler inpc = this.inpc;
            if (inpc != null)
            {
                if (this.dispatcher != null && !this.dispatcher.CheckAccess())
                {
                    this.dispatcher.BeginInvoke(
                        new Action(() => inpc(this, new PropertyChangedEventArgs(property))));
                }
                else
                {
                    inpc(this, new PropertyChangedEventArgs(property));
                }
            }
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <param name="coordinateSystem">The coordinate system.</param>
        /// <returns>A string representing the coordinate system code.</returns>
        private static string GetCrs(ICoordinateSystem coordinateSystem) =>
            coordinateSystem == null ? XorTextHelper.ApplyXor(string.Empty, 15068) : coordinateSystem.Code.ToString();
    }
}
