/*
 * Holds an ordered collection of historical raster sets, one per historical key, and steps through
 * them with a cursor. Add files each set under its historical value (the key) and its Id (the
 * name). It keeps parallel lists, a name-to-key table and a key-to-set table in step, and widens
 * the combined extent. Compare sets the key order, reading keys as integers or, when the last
 * added set is date based, as dates. With a shape record set attached, Count, FirstKey, LastKey
 * and every cursor move are passed to it; otherwise the class keeps its own position. Update
 * replaces a set by name and raises AnimationSetUpdatedEvent.
 */
using System.Collections;
using System;
using System.Collections.Generic;

using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    public class AnimatableRasterSet : IAnimatableRasterSet, IEnumerable, IEnumerator
    {
        /// <summary>
        /// Static, so every instance shares this one lock; Add and Update hold it while the lists
        /// and tables change.
        /// </summary>
        private static string _locker = "lockit";
        /// <summary>
        /// Overwritten by each Add with that set's HistoricalByDate, so the last added set decides
        /// whether Compare parses keys as dates or as integers.
        /// </summary>
        private bool _historicalDate = false;

        private string _theSignature = "AnimatableRasterSet: ";

        private string _id = "Unknown";

        private string _category = "Unknown";

        /// <summary>
        /// These three lists are filled in step by AddSet, but only _historicalKeys is ever
        /// re-sorted, so positions in _historicalNames and _sets keep insertion order.
        /// </summary>
        private List<string> _historicalKeys = new List<string>();
        private List<string> _historicalNames = new List<string>();
        private List<IHistoricalRasterSet> _sets = new List<IHistoricalRasterSet>();
        /// <summary>
        /// Maps historical key to set; Get and Current look sets up here by key, so they follow the
        /// sorted key order rather than insertion order.
        /// </summary>
        private Hashtable _sortableSets = new Hashtable();

        /// <summary>
        /// Maps a set's Id to its historical key so Update and DeleteSet can find the key from the
        /// name alone.
        /// </summary>
        private Hashtable _nameToKey = new Hashtable();

        /// <summary>
        /// Set by every Add; FirstKey, LastKey and Reset sort the key list in place while it is
        /// true.
        /// </summary>
        private bool tobesorted = true;

        private ICoordinateSystem _crs = CoordinateSystem.GetWgs84();

        private IExtent _extent = new Extent();

        /// <summary>
        /// The bounds start at opposite infinities, so the first extent merged by UpdateExtent
        /// replaces all four.
        /// </summary>
        private double _minx = Double.PositiveInfinity;
        private double _maxx = Double.NegativeInfinity;
        private double _miny = Double.PositiveInfinity;
        private double _maxy = Double.NegativeInfinity;

        private ShapeType _shapeType = ShapeType.RASTER;

        /// <summary>
        /// -1 means before the first key; the next MoveNext moves it to 0.
        /// </summary>
        private int _position = -1;
        private SetType _setType = SetType.ANIMATIONSET;
        private IRasterCreateOperation _rasterCreateOperation;
        private object _renderer;
        private string _name = "UnknownName";
        private IAnimatableShapeRecordSet _animatableShapeRecordSet;

        public event EventHandler<AnimatableSetEventArgs> AnimationSetUpdatedEvent;

        private bool _split;

        private StorageType _storageType;
        private int _zLevel = -1;

        public AnimatableRasterSet(AnimatableShapeRecordSet animatableShapeRecordSet, IRasterCreateOperation
                                                                                       rasterCreateOperation)
        {
            this._animatableShapeRecordSet
                = animatableShapeRecordSet;
            this._rasterCreateOperation = rasterCreateOperation;

            // A null record set keeps the default extent.
            if (animatableShapeRecordSet != null)
            {
                this._animatableShapeRecordSet.Reset();

                HistoricalRasterSet historicalRasterSet = null;
                // One HistoricalRasterSet is built per historical record, each over the whole
                // animatable record set but carrying that record's historical value.
                foreach (IHistoricalShapeRecordSet historicalShapeRecordSet in animatableShapeRecordSet)
                {
                    bool historicalByDate = animatableShapeRecordSet.
                                            HistoricalByDate;
                    string historicalValue = historicalShapeRecordSet.HistoricalValue;

                    historicalRasterSet = new HistoricalRasterSet(animatableShapeRecordSet,
                                                                  rasterCreateOperation, historicalByDate, historicalValue);
                    IHistoricalRasterSet set = historicalRasterSet;
                    // HistoricalRasterSet takes its Id from the animatable record set, so it is
                    // overwritten with each record's Id; otherwise every set would share one name
                    // and the second Add would throw "Duplicated name".
                    set.Id = historicalShapeRecordSet.Id;
                    Add(set);
                }
                // Replaces the extent accumulated by Add with the record set's own extent; the
                // Minx..Maxy fields still hold the bounds accumulated from the sets.
                this._extent = animatableShapeRecordSet.Extent;
            }
        }

        public IAnimatableShapeRecordSet AnimatableShapeRecordSet
        {
            get { return _animatableShapeRecordSet; }
            set { _animatableShapeRecordSet = value; }
        }

        public IRasterCreateOperation RasterCreateOperation
        {
            get { return _rasterCreateOperation; }
            set { _rasterCreateOperation = value; }
        }

        /// <summary>
        /// A set that is not an IHistoricalRasterSet becomes null in the cast and is then skipped
        /// by the other overload.
        /// </summary>
        public void Add(IHistoricalSpatialSet set)
        {
            Add(set as IHistoricalRasterSet);
        }

        public void Add(IHistoricalRasterSet set)
        {
            if (set != null && set != null)
            {
                lock (_locker)
                {
                    string historicalValue = set.HistoricalValue;
                    string name = set.Id;
                    this._historicalDate = set.HistoricalByDate;

                    // Keys and names must both be unique; a repeat of either throws before the
                    // lists and tables are touched.
                    if (_historicalKeys.Contains(historicalValue))
                    {
                        throw new Exception(_theSignature + "--> Add ...Duplicated key "
                                            + historicalValue);
                    }
                    if (_historicalNames.Contains(name))
                    {
                        throw new Exception(_theSignature + "--> Add ...Duplicated name " + name);
                    }
                    // AddSet runs before UpdateExtent so that a Crs taken from this set is already
                    // in place when the extent is rebuilt.
                    AddSet(set, historicalValue, name);
                    UpdateExtent(set.Extent);
                    tobesorted = true;
                }
            }
        }

        private void AddSet(IHistoricalRasterSet set, string historicalKey, string name)
        {
            _sets.Add(set);
            _historicalKeys.Add(historicalKey);
            _historicalNames.Add(name);

            _nameToKey.Add(name, historicalKey);
            _sortableSets.Add(historicalKey, set);

            // The collection adopts the Crs of the most recently added set that has one.
            if (set.Crs != null)
            {
                _crs = set.Crs;
            }
        }

        public int Count
        {
            get
            {
                // With a record set attached, the count comes from it rather than from the stored
                // keys.
                if (_animatableShapeRecordSet != null)
                {
                    return _animatableShapeRecordSet.Count;
                }
                return _historicalKeys.Count;
            }
        }

        public string FirstKey
        {
            get
            {
                if (_animatableShapeRecordSet != null)
                {
                    return _animatableShapeRecordSet.FirstKey;
                }
                // The keys are sorted in place with Compare; on an empty collection the index
                // below throws ArgumentOutOfRangeException.
                if (tobesorted)
                {
                    Comparison<string> comparison = new Comparison<string>(this.Compare);
                    _historicalKeys.Sort(comparison);
                }
                return
                    _historicalKeys[0];
            }
        }

        public string LastKey
        {
            get
            {
                if (_animatableShapeRecordSet != null)
                {
                    return _animatableShapeRecordSet.LastKey;
                }
                if (tobesorted)
                {
                    Comparison<string> comparison = new Comparison<string>(this.Compare);
                    _historicalKeys.Sort(comparison);
                }
                // With no keys this indexes -1 and throws ArgumentOutOfRangeException.
                return _historicalKeys[_historicalKeys.Count - 1];
            }
        }

        protected virtual void RaisePositionChangedEvent(IdentifierEventArgs args)
        {
            if (PositionChangedEvent != null)
            {
                PositionChangedEvent(this, args);
            }
        }

        public string GetKey(int index)
        {
            // The index refers to the current order of _historicalKeys, which is sorted order only
            // once a sort has run.
            string key = this._historicalKeys[index];
            return key;
        }

        public int GetIndex(string key)
        {
            // Returns -1 for an unknown key.
            int index = this._historicalKeys.IndexOf(key);
            return index;
        }

        public IHistoricalSpatialSet Get(int index)
        {
            IHistoricalSpatialSet set = null;
            // Out-of-range indexes return null rather than throwing; the upper bound is Count,
            // which comes from the record set when one is attached.
            if (index >= 0 && index < Count)
            {
                string key = this.GetKey(index);
                set = this._sortableSets[key] as IHistoricalSpatialSet;
            }
            return set;
        }

        public IHistoricalSpatialSet Get(string key)
        {
            IHistoricalSpatialSet set = null;
            if (this._historicalKeys.Contains(key))
            {
                set = this._sortableSets[key] as IHistoricalSpatialSet;
            }
            return set;
        }

        public event EventHandler<IdentifierEventArgs> PositionChangedEvent;

        public bool HistoricalByDate
        {
            get { return _historicalDate; }
        }

        public SetType SetType
        {
            get { return _setType; }
            set { _setType = value; }
        }

        public IExtent Extent
        {
            get { return _extent; }
        }

        /// <summary>
        /// Grows the bounds to cover the given extent and never shrinks them. Example: after
        /// (-10,-5)-(10,5) and then (0,0)-(20,8), the bounds become (-10,-5)-(20,8).
        /// </summary>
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
            _extent = new Extent(_crs, _minx, _miny, _maxx, _maxy);
        }

        /// <summary>
        /// The corner properties read and write the current _extent object, not the Minx..Maxy
        /// fields.
        /// </summary>
        public IPoint LowerLeft
        {
            get
            {
                return _extent.LowerLeft;
            }
            set
            {
                _extent.LowerLeft = value;
            }
        }

        public IPoint LowerRight
        {
            get
            {
                return _extent.LowerRight;
            }
            set { _extent.LowerRight = value; }
        }
        public IPoint UpperRight
        {
            get
            {
                return _extent.UpperRight;
            }

            set { _extent.UpperRight = value; }
        }

        public IPoint UpperLeft
        {
            get
            {
                return _extent.UpperLeft;
            }
            set { _extent.UpperLeft = value; }
        }

        /// <summary>
        /// Minimum X ( W <--> E)
        /// </summary>
        public double Minx
        {
            get { return _minx; }
            // Setting a bound changes only the field; _extent is rebuilt from the fields at the
            // next UpdateExtent.
            set { _minx = value; }
        }

        /// <summary>
        /// Minimum Y ( S <--> N)
        /// </summary>
        public double Miny
        {
            get { return _miny; }
            set { _miny = value; }
        }

        /// <summary>
        /// Maximum X ( W <--> E)
        /// </summary>
        public double Maxx
        {
            get { return _maxx; }
            set { _maxx = value; }
        }

        /// <summary>
        ///  Maximum Y ( S <--> N)
        /// </summary>
        public double Maxy
        {
            get { return _maxy; }
            set { _maxy = value; }
        }

        public bool IsValid()
        {
            bool valid = true;
            if (_extent == null)
            {
                valid = false;
            }
            else
            {
                valid = _extent.IsValid();
            }
            return valid;
        }

        public IExtent ValidExtent
        {
            get
            {
                // When the extent is not valid, GeneralMapUtilities.AdjustExtent supplies the
                // result; a null _extent also takes this path.
                if (IsValid())
                {
                    return _extent;
                }
                return Velroren.Production.Gis.Utilities.GeneralMapUtilities.AdjustExtent(_extent);
            }
        }

        public ShapeType ShapeType
        {
            get { return _shapeType; }
        }

        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Identifier to be conformed to the xsd:Name
        /// http://www.w3.org/TR/REC-xml/#NT-Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Orders keys as integers unless the collection is date based. Example: "9" and "10"
        /// compare as 9 &lt; 10, so "9" sorts first, unlike ordinal string order. A key that is not
        /// an integer, or not a date in date mode, makes the conversion throw; DateTime.Parse uses
        /// the current culture.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (!_historicalDate)
            {
                int index_x = Convert.ToInt32(x);
                int index_y = Convert.ToInt32(y);
                if (index_x < index_y)
                {
                    return -1;
                }
                if (index_x == index_y)
                {
                    return 0;
                }
                return 1;
            }
            DateTime dateTime_x = DateTime.Parse(x as string);
            DateTime dateTime_y = DateTime.Parse(y as string);
            return DateTime.Compare(dateTime_x, dateTime_y);
        }

        /// <summary>
        /// Returns this instance, so every enumeration shares one cursor; a new foreach continues
        /// from the current position unless Reset is called first.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this;
        }

        public object Current
        {
            get
            {
                if (_animatableShapeRecordSet != null)
                {
                    object current = _animatableShapeRecordSet.Current;
                }
                // The index comes from the attached record set when there is one, but it is still
                // applied to _historicalKeys.
                int currentPosition = CurrentIndex;
                if (Count != 0 && currentPosition >= 0)
                {
                    string key = this._historicalKeys[currentPosition];
                    IdentifierEventArgs args = new IdentifierEventArgs(key);
                    // Every read of Current raises PositionChangedEvent with the current key.
                    RaisePositionChangedEvent(args);

                    return _sortableSets[key];
                }
                return null;
            }
        }

        public int CurrentIndex
        {
            get
            {
                if (_animatableShapeRecordSet != null)
                {
                    return _animatableShapeRecordSet.CurrentIndex;
                }
                return _position;
            }
        }

        public bool IsPositioned()
        {
            if (_animatableShapeRecordSet != null)
            {
                return _animatableShapeRecordSet.IsPositioned();
            }
            return _position >= 0;
        }

        public bool MoveNext()
        {
            if (_animatableShapeRecordSet != null)
            {
                return _animatableShapeRecordSet.MoveNext();
            }
            // From -1 after Reset, the first call lands on 0. With three keys, positions 0, 1 and
            // 2 return true and the fourth call returns false at 3.
            _position++;
            if (_position < _historicalKeys.Count)
            {
                return true;
            }
            return false;
        }

        public bool MovePrevious()
        {
            if (_animatableShapeRecordSet != null)
            {
                bool previous =  _animatableShapeRecordSet.MovePrevious();
                return previous;  
            }
            // The position keeps falling below zero; from 0 the call returns false at -1, and
            // MoveNext then lands on 0 again.
            _position--;

            if (_position < 0)
            {
               return false;
            }
            return true;
        }

        public void MoveLast()
        {
            if (_animatableShapeRecordSet != null)
            {
                _animatableShapeRecordSet.MoveLast();
                return;
            }
            _position = _historicalKeys.Count - 1;
        }

        public void MoveFirst()
        {
            if (_animatableShapeRecordSet != null)
            {
                _animatableShapeRecordSet.MoveFirst();
                return;
            }
            _position = 0;
        }

        public void MoveKey(string key)
        {
            if (_animatableShapeRecordSet != null)
            {
                _animatableShapeRecordSet.MoveKey(key);
                return;
            }
            // An unknown key moves the cursor to the first position instead of leaving it before
            // the start.
            _position = this._historicalKeys.IndexOf(key);
            if (_position < 0)
            {
                _position = 0;
            }
        }

        public void Reset()
        {
            if (_animatableShapeRecordSet != null)
            {
                _animatableShapeRecordSet.Reset();
                return;
            }
            // The keys are sorted before the cursor returns to -1, so iteration after Reset
            // follows Compare order.
            if (tobesorted)
            {
                Comparison<string> comparison = new Comparison<string>(this.Compare);
                _historicalKeys.Sort(comparison);
            }
            _position = -1;
        }

        public object Renderer
        {
            get { return _renderer; }
            set { _renderer = value; }
        }

        public bool Update(IHistoricalRasterSet set)
        {
            // Only a non-empty set whose Id is already present is replaced; anything else returns
            // false and changes nothing.
            if (set != null && set.Count > 0)
            {
                lock (_locker)
                {
                    string name = set.Id;
                    if (this._historicalNames.Contains(name))
                    {
                        string historicalValue = set.HistoricalValue;
                        // The replacement may keep its key or move to an unused key; taking a key
                        // held by another name throws.
                        if (_historicalKeys.Contains(historicalValue)
                            && (_nameToKey[name] as string) != historicalValue)
                        {
                            throw new Exception(_theSignature + "--> Update ...Duplicated key "
                                                + historicalValue);
                        }
                        //Last receiver wins delete then add
                        DeleteSet(name);
                        // Add takes _locker again, which the same thread may do because the lock
                        // is re-entrant. The old set's extent stays in the bounds, and the new one
                        // is merged in.
                        Add(set);

                        // The event is raised while _locker is still held, so handlers run inside
                        // the lock.
                        AnimatableSetEventArgs args = new AnimatableSetEventArgs(this);
                        RaiseAnimationSetUpdated(args);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes one set by name from all five lists and tables; it expects a name that is
        /// present, which Update checks first.
        /// </summary>
        private void DeleteSet(string name)
        {
            string key = _nameToKey[name] as string;
            IHistoricalRasterSet set = _sortableSets[key] as IHistoricalRasterSet;
            if (_sets.Contains(set))
            {
                _sets.Remove(set);
            }
            if (this._historicalKeys.Contains(key))
            {
                this._historicalKeys.Remove(key);
            }
            if (this._historicalNames.Contains(name))
            {
                this._historicalNames.Remove(name);
            }
            if (this._nameToKey.Contains(name))
            {
                this._nameToKey.Remove(name);
            }
            if (this._sortableSets.Contains(key))
            {
                this._sortableSets.Remove(key);
            }
        }

        protected virtual void RaiseAnimationSetUpdated(AnimatableSetEventArgs args)
        {
            if (AnimationSetUpdatedEvent != null)
            {
                AnimationSetUpdatedEvent(this, args);
            }
        }

        public bool Split
        {
            // _split is not assigned in this class, so this returns false.
            get { return _split; }
        }

        public StorageType StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }
    }
}
