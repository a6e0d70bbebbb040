using System;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using System.Collections;

using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Utilities;


namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Elements are stored in insertion order, and their ids are kept in a separate list that sorts
    /// by number or date. The class keeps a running bounding box of all elements and acts as its
    /// own cursor for stepping through ids.
    /// </summary>
    public class SpatialIdentifierList : IIdentifiedExtent,
        IEnumerable, IEnumerator, IComparer
    {
        #region Event Members

        /// <summary>
        /// Position Change event. This event is raised when the current object is read.
        /// </summary>
        internal event EventHandler<IdentifierEventArgs> PositionChangedEvent;

        #endregion


        #region >> Class Level Variables <<
        /// <summary>
        /// Internal list of points.
        /// </summary>        
        ArrayList _collection = new ArrayList();

        /// <summary>
        /// Internal list for enumeration.
        /// </summary>
        ArrayList _identifiers = new ArrayList();

        /// <summary>
        /// Internal list for enumeration where id is the key.
        /// </summary>
        Hashtable _sortableCollection = new Hashtable();

        /// <summary>
        /// Initial position.
        /// </summary>
        int _position = -1;

        /// <summary>
        /// Identifier.
        /// </summary>
        string _id = "Unknown";

        /// <summary>
        /// Category ID.
        /// </summary>        
        string _category = "Unknown";

        /// <summary>
        /// Maximum value on x axis.
        /// </summary>
        double _maxx = MAXDEFAULT;

        /// <summary>
        /// Minimum value on x axis.
        /// </summary>
        double _minx = MINDEFAULT;

        /// <summary>
        /// Maximum value on y axis.
        /// </summary>
        double _maxy = MAXDEFAULT;

        /// <summary>
        /// Minimum value on y axis.
        /// </summary>
        double _miny = MINDEFAULT;

        /// <summary>
        /// Extent.
        /// </summary>
        IExtent _extent = new Extent();

        /// <summary>
        /// Flag to indicate state.
        /// </summary>
        bool tobesorted = true;

        /// <summary>
        /// Name of this identified set.
        /// </summary>
        string _name = "UnknownName";


        /// <summary>
        /// Z Level.
        /// </summary>        
        int _zLevel = -1;
        #endregion << Class Level Variables >>

        #region >> SetCollection Constructor <<
        /// <summary>
        /// Default constructor.
        /// </summary>        
        public SpatialIdentifierList()
        {
             
        }


        /// <summary>
        /// Internal event handling.
        /// </summary>
        /// <param name="args">Event Arguments.</param>
        protected virtual void OnRaisePositionChangedEvent(IdentifierEventArgs args)
        {
            // Copying the delegate to a local means a subscriber that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            EventHandler<IdentifierEventArgs> handler = PositionChangedEvent;

            // Event will be null if there are no subscribers 
            if (handler != null)
            {
                // Use the () operator to raise the event.
                handler(this, args);
            }
        }


        #endregion << SetCollection Constructor >>

        #region >> Methods <<

        /// <summary>
        /// Add points etc. to this collection.
        /// </summary>
        /// <param name="element"></param>
        public void Add(IIdentifiedExtent element)
        {

            // Ids must be unique. The check runs before any list changes, so a rejected element
            // leaves all three stores in step.
            string id = element.Id;
            if (_identifiers.Contains(id))
            {
                throw new Exception("SpatialIdentifierList:Add --> Duplicated id " + id);
            }

            _collection.Add(element);
            _identifiers.Add(id);
            _sortableCollection.Add(id, element);
            // The coordinate system follows the last element added, and every rebuilt extent uses
            // it.
            _crs = element.Crs;

            // On add the extent only grows. It never shrinks to drop an earlier element.
            UpdateExtent(element);
            // Any add invalidates the order. Sorting is applied when FirstId, LastId or Reset is
            // read.
            tobesorted = true;

        }
        /// <summary>
        /// Number of elements.
        /// </summary>
        /// <returns>Integer.</returns>
        public int Count
        {
            get
            {
                return _identifiers.Count;
            }
        }  
  
        /// <summary>
        /// Get the first Id. Order by the sort condition.
        /// </summary>
        public string FirstId
        {
            get 
            { 
                if (tobesorted)
                {
                    // Ids are sorted with this instance's Compare. On an empty list, index 0
                    // throws ArgumentOutOfRangeException.
                    _identifiers.Sort(this);                    
                }
                return  _identifiers[0] as string;
            }
        }

        /// <summary>
        /// Get the last Id. Order by the sort condition.
        /// </summary>
        public string LastId
        {
            get
            {
                if (tobesorted)
                {
                    _identifiers.Sort(this);
                }
                // On an empty list this reads index -1 and throws.
                return _identifiers[_identifiers.Count - 1] as string;
            }
        }     
        #endregion << Methods >>

        #region << IEnumerator >>

        /// <summary>
        /// Get the current object at the specific position.
        /// </summary>
        public object Current
        {
            get
            {
                // This reads the id order, which is sorted once a sort has run, not insertion
                // order. The position-changed event fires on every read, so reading Current twice
                // raises it twice.
                string id = _identifiers[_position] as string;

                IdentifierEventArgs args = new IdentifierEventArgs(id);
                OnRaisePositionChangedEvent(args);

                return _sortableCollection[id];
            }
        }

        /// <summary>
        /// Move the indexer to the next object.
        /// </summary>
        /// <returns>True if the object in next position is available.</returns>
        public bool MoveNext()
        {
            // This shares the single position with MovePrevious, MoveFirst, MoveLast and MoveId.
            _position++;
            if (_position < _identifiers.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Move backward
        /// </summary>
        /// <returns></returns>
        public bool MovePrevious()
        {
            // Stepping back from the first id leaves the position at -1 and returns false. A
            // following MoveNext lands on 0.
            _position--;            
            if (_position < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Last id.
        /// </summary>
        public void MoveLast()
        {
            // On an empty list this gives -1, the same as before the first id.
            _position = _identifiers.Count - 1;
        }

        /// <summary>
        /// First id.
        /// </summary>
        public void MoveFirst()
        {
            // This does not check for emptiness. Reading Current afterwards on an empty list
            // throws.
            _position = 0;
        }

        /// <summary>
        /// Move to a specifc id position.
        /// </summary>
        /// <param name="id"></param>
        public void MoveId(string id)
        {
            // An unknown id falls back to the first position, not -1, so Current stays readable on
            // a non-empty list.
            _position = _identifiers.IndexOf(id);
            if (_position < 0)
            {
                _position = 0;
            }
        }

        /// <summary>
        /// Reset the position to first object.
        /// </summary>
        public void Reset()
        {
            // Sorting here lets a walk that starts after Reset follow id order. GetEnumerator calls
            // Reset, so each loop starts from the first id.
            if (tobesorted)
            {
                _identifiers.Sort(this);
            }
            _position = -1;
        }


        /// <summary>
        /// Get IEnumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            Reset();
            return (IEnumerator)this;
        }

        #endregion << IEnumerator <<

        #region << IIdentifiedExtent >>
        /// <summary>
        /// Identifier.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Name of the SpatialIdentifier collecction.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        /// <summary>
        /// Category associated with this record set.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Update the extent for the provided element.
        /// </summary>
        /// <param name="extent">Element used to update the extent.</param>
        private void UpdateExtent(IIdentifiedExtent extent)
        {
               // Only LowerLeft is null-checked, so UpperRight must be set whenever LowerLeft is.
               // Both corners are fed in as points, and z is ignored.
               if (extent.LowerLeft != null)
                {
                    double x = extent.LowerLeft.X;
                    double y = extent.LowerLeft.Y;
                    double x2 = extent.UpperRight.X;
                    double y2 = extent.UpperRight.Y;                    
                    UpdateExtent(x, y, 0.0);
                    UpdateExtent(x2, y2, 0.0);
                }  
        }

        /// <summary>
        /// Gets the extent of this collection.
        /// </summary>        
        public IExtent Extent
        {
            get
            {
                return _extent;
            }

        }

        /// <summary>
        /// Update the extent for the provided extent.
        /// </summary>
        /// <param name="extent">Extent used to update the extent.</param>
        private void UpdateExtent(IExtent extent)
        {
            if (extent != null)
            {
                if (extent.Maxx > _maxx)
                {
                    _maxx = extent.Maxx;
                }

                if (extent.Minx < _minx)
                {
                    _minx = extent.Minx;
                }

                if (extent.Maxy > _maxy)
                {
                    _maxy = extent.Maxy;
                }

                if (extent.Miny < _miny)
                {
                    _miny = extent.Miny;
                }

                setExtent();
            }
        }

        private void setExtent()
        {
            // Each change builds a new Extent. An IExtent read earlier through Extent does not see
            // later growth.
            _extent = new Extent(_crs,_minx, _miny, _maxx, _maxy);
        }

        private void UpdateExtent(double x, double y,double z)
        {

            // The defaults are inverted infinities: max starts at negative infinity and min at
            // positive infinity. The first point therefore sets both bounds; for example, (3, 5)
            // gives x 3..3 and y 5..5.
            if (x > _maxx)
            {
                _maxx = x;
            }

            if (x < _minx)
            {
                _minx = x;
            }

            if (y > _maxy)
            {
                _maxy = y;
            }

            if (y < _miny)
            {
                _miny = y;
            }
            setExtent();
        }

        /// <summary>
        /// Update the extent using the elements in this collection.
        /// </summary>
        private void UpdateExtent()
        {
            //Recalculate boundary from scratch instead of just updating
            ResetExtent();
            foreach (IExtent extent in _collection)
            {
                UpdateExtent(extent);
            }
            return;
        }

        /// <summary>
        /// Reset the extent values.
        /// </summary>
        private void ResetExtent()
        {
            // After a reset, min is greater than max until a point is added, so the extent is
            // inverted.
            _maxx = MAXDEFAULT;
            _minx = MINDEFAULT;
            _maxy = MAXDEFAULT;
            _miny = MINDEFAULT;
            setExtent();
        }


        /// <summary>
        /// Gets or sets the lower left corrdinate of the Line.
        /// </summary>
        public IPoint LowerLeft
        {
            get
            {
                return _extent.LowerLeft;
            }
            set
            {
                // The corner setters write into the current Extent object. The next add replaces
                // that object, and these values are dropped.
                _extent.LowerLeft = value;               
            }
        }

        /// <summary>
        /// Gets or sets the lower right corrdinate of the Line.
        /// </summary>
        public IPoint LowerRight
        {
            get
            {
                return _extent.LowerRight;
            }
            set
            {
                _extent.LowerRight = value;
                
            }
        }

        /// <summary>
        /// Gets or sets the upper right corrdinate of the Line.
        /// </summary>
        public IPoint UpperRight
        {
            get
            {
                return _extent.UpperRight;
            }
            set
            {
                _extent.UpperRight = value;                
            }
        }

        /// <summary>
        /// Gets or sets the upper left corrdinate of the Line.
        /// </summary>
        public IPoint UpperLeft
        {
            get
            {
                return _extent.UpperLeft;                
            }
            set
            {
                _extent.UpperLeft = value;                
            }
        }

        /// <summary>
        /// Get the shape type.
        /// </summary>
        public ShapeType ShapeType
        {
            get
            {
                return ShapeType.EXTENT;
            }
        }
        #endregion << IIdentifiedExtent >>

        #region >> Properties <<
        /// <summary>
        /// Coordinate system.
        /// </summary>
        ICoordinateSystem _crs = CoordinateSystem.GetWgs84();
        public ICoordinateSystem Crs
        {
            get
            {
                return _crs;
            }
            set
            {
                _crs = value;
            }
        }
        #endregion
        #region >> Spatial <<
        /// <summary>
        /// Check to see if the extent is a valid extent.        
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            bool retval = true;
            IExtent extent = this.Extent;
            if (extent == null)
            {
                retval = false;
            }
            else
            {
                retval = extent.IsValid();
            }

            return retval;
        }

        /// <summary>
        /// Get a valid extent.        
        /// </summary>
        public IExtent ValidExtent
        {
            get
            {
                // With no elements the bounds are still infinite and inverted, and this path hands
                // them to AdjustExtent.
                if (IsValid())
                {
                    return this.Extent;
                }
                else
                {
                    return GeneralMapUtilities.AdjustExtent(Extent);
                }
            }
        }

        #endregion << Spatial >>

        #region << IComparer >>
        /// <summary>
        /// Compare the two ids. Mostly these are numeric or date.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(Object x, Object y)
        {
            // The comparison kind is chosen from x alone. If x parses as a date, y must parse too,
            // or DateTime.Parse throws FormatException. Otherwise both ids go through
            // Convert.ToInt32, which throws on non-numeric text.
            if (!IsDate(x as string))
            {
                int ix = Convert.ToInt32(x);
                int iy = Convert.ToInt32(y);
                if (ix < iy)
                {
                    return -1;
                }
                else
                {
                    if (ix == iy)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            else
            {
                // DateTime.Parse uses the current culture, so the same id text can order
                // differently on machines with different culture settings.
                DateTime d1 = DateTime.Parse(x as string);
                DateTime d2 = DateTime.Parse(y as string);
                return DateTime.Compare(d1, d2);
            }
        }

        private bool IsDate(string s)
        {
            bool retvalue = false;
            if (s != null)
            {
                try
                {
                    // A parse failure is the test for "not a date". A date id is parsed here and
                    // then again in Compare.
                    System.DateTime.Parse(s);
                    retvalue = true;
                }
                catch (Exception)
                {
                }
            }
            return retvalue;
        }

        /// <summary>
        /// Reference to default Minx value.
        /// </summary>
        public static double MINDEFAULT = Double.PositiveInfinity;

        /// <summary>
        /// Reference to default Maxx value.
        /// </summary>
        public static double MAXDEFAULT = Double.NegativeInfinity;
        #endregion << IComparer >>

        /// <summary>
        /// Get the id by index.
        /// </summary>
        /// <param name="index">Integer position.</param>
        /// <returns>Id.</returns>
        public string Getid(int index)
        {
            // The index follows the sorted order only after a sort has run. Before that it follows
            // insertion order.
            return _identifiers[index] as string;
        }

        /// <summary>
        /// Get the index using the id.
        /// </summary>
        /// <param name="id">Id to search.</param>
        /// <returns>Position of the id, or -1 if not found.</returns>
        public int GetIndex(string id)
        {
            return _identifiers.IndexOf(id);
        }

        /// <summary>
        /// Get the minimum x coordinate.
        /// </summary>
        public double Minx
        {
            get { return _minx; }
            // The bound setters change the fields but not Extent, which is rebuilt only on the
            // next add.
            set { _minx = value; }
        }

        /// <summary>
        /// Get the minimum y coordinate.
        /// </summary>
        public double Miny
        {
            get { return _miny; }
            set { _miny = value; }
        }

        /// <summary>
        /// Get the maximum x coordinate.
        /// </summary>
        public double Maxx
        {
            get { return _maxx; }
            set { _maxx = value; }
        }

        /// <summary>
        /// Get the maximum y coordinate.
        /// </summary>
        public double Maxy
        {
            get { return _maxy; }
            set { _maxy = value; }
        }

        /// <summary>
        /// Z Level.
        /// </summary>
        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }

        
    }
}
