/*
 * Loads a shapefile and its attribute database from two URIs and exposes the parsed shapes as an
 * observable list. Setting either source property runs PropertyUpdated. Once both are set, it
 * clears earlier results and calls ImportAsync, which opens both files and hands the readers to
 * ParseShapes, where OfmShapeFileUtil reads the header and then one record after another. Records
 * holding a single point go to PointList and every other non-null record to the record collection,
 * whose change notifications are re-raised on the dispatcher thread. The IList members forward
 * directly to that collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Infragistics;
using Infragistics.Controls.Maps;
using Infragistics.DragDrop;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Media.Media3D;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeFile
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class OfmShapefileConverter : DependencyObjectNotifier, IList<ShapefileRecord>, INotifyCollectionChanged
    {
        #region Events

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event AsyncCompletedEventHandler ImportCompleted;

        #endregion Events

        #region Properties

        public int Count => _records.Count;

        [System.Runtime.CompilerServices.DontObfuscate()]
        public System.Uri DatabaseSource
        {
            // Reads the dependency property through Dispatcher.Invoke, which runs the lambda on
            // the dispatcher thread and waits for it, so the getter can be called from another
            // thread. The setter has no such step.
            get
            {
                System.Uri result = null;
                base.Dispatcher.Invoke((Action)(() => {
                    result = GetValue(DatabaseSourceProperty) as System.Uri;
                }));
                return result;
            }
            set
            {
                SetValue(DatabaseSourceProperty, value);
            }
        }

        /// <summary>
        /// Collection&lt;T&gt; implements ICollection&lt;T&gt;.IsReadOnly explicitly, hence the
        /// cast. For this collection it is false.
        /// </summary>
        public bool IsReadOnly => ((IList<ShapefileRecord>)_records).IsReadOnly;

        /// <summary>
        /// Setting an index replaces the item, which the collection reports as a Replace change
        /// through CollectionChanged.
        /// </summary>
        public ShapefileRecord this[int index] { get => _records[index];
            set
            {
                _records[index] = value;
            }
        }

        [System.Runtime.CompilerServices.DontObfuscate()]
        private ObservableCollection<ShapefileRecord> Records { get => _records;
            set => _records = value;
        }

        /// <summary>
        /// Filled by ParseShapes with single-point records. As a plain List it raises no change
        /// notification, unlike the record collection.
        /// </summary>
        [System.Runtime.CompilerServices.DontObfuscate()]
        public List<GeoPoint> PointList { get => _pointList;
            set => _pointList = value;
        }
        [System.Runtime.CompilerServices.DontObfuscate()]
        public System.Uri ShapefileSource
        {
            get
            {
                System.Uri result = null;
                base.Dispatcher.Invoke((Action)(() => {
                    result = GetValue(ShapefileSourceProperty) as System.Uri;
                }));
                return result;
            }
            set
            {
                SetValue(ShapefileSourceProperty, value);
            }
        }

        /// <summary>
        /// Set from the shapefile header's bounds during parsing. PropertyUpdated runs only when
        /// the value actually changes and, since this is not a source name, it only raises the
        /// property change.
        /// </summary>
        [System.Runtime.CompilerServices.DontObfuscate()]
        public Rect WorldRect { get => _worldRect;
            private set
            {
                if (_worldRect != value)
                {
                    var oldValue = _worldRect;
                    _worldRect = value;
                    PropertyUpdated("WorldRect", oldValue, _worldRect);
                }
            }
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// The change callback routes into PropertyUpdated, so assigning a URI can start an import
        /// synchronously inside SetValue.
        /// </summary>
        public static readonly DependencyProperty DatabaseSourceProperty = DependencyProperty
           .Register("DatabaseSource", typeof(Uri), typeof(OfmShapefileConverter), new PropertyMetadata(null, (d, e) => (d as OfmShapefileConverter)?.PropertyUpdated("DatabaseSource", e.OldValue, e.NewValue)));

        public static readonly DependencyProperty ShapefileSourceProperty = DependencyProperty
            .Register("ShapefileSource", typeof(Uri), typeof(OfmShapefileConverter), new PropertyMetadata(null, (d, e) => (d as OfmShapefileConverter)?.PropertyUpdated("ShapefileSource", e.OldValue, e.NewValue)));

        private ObservableCollection<ShapefileRecord> _records;
        private List<GeoPoint> _pointList;
        private Rect _worldRect;

        #endregion Fields

        #region Methods & Functions

        public OfmShapefileConverter()
        {
            Records = new ObservableCollection<ShapefileRecord>();
            PointList = new List<GeoPoint>();
            // Re-raises each change of the record collection to this object's subscribers on the
            // dispatcher thread, with this converter as sender. An exception thrown by a
            // subscriber is discarded, so it does not reach the code that changed the collection.
            NotifyCollectionChangedEventHandler handler = delegate (object sender, NotifyCollectionChangedEventArgs e)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            CollectionChanged?.Invoke(this, e);
                        }
                        catch (Exception)
                        {
                        }
                    }));
                };
            Records.CollectionChanged += handler;
        }

        public void Add(ShapefileRecord item)
        {
            _records.Add(item);
        }

        public void Clear()
        {
            _records.Clear();
        }

        public bool Contains(ShapefileRecord item)
        {
            return _records.Contains(item);
        }

        public void CopyTo(ShapefileRecord[] array, int arrayIndex)
        {
            _records.CopyTo(array, arrayIndex);
        }

        public IEnumerator<ShapefileRecord> GetEnumerator()
        {
            return _records.GetEnumerator();
        }

        /// <summary>
        /// Despite its name, this runs synchronously on the caller's thread. It raises
        /// ImportCompleted only on failure, carrying the error, leaving whatever records were read
        /// before it.
        /// </summary>
        private void ImportAsync()
        {
            try
            {
                // Both files are opened by LocalPath with read access. A failure to open either
                // one goes to the catch and is reported through ImportCompleted.
                BinaryReader shpReader = new BinaryReader(new FileStream(ShapefileSource.LocalPath, FileMode.Open, FileAccess.Read));
                BinaryReader dbfReader = new BinaryReader(new FileStream(DatabaseSource.LocalPath, FileMode.Open, FileAccess.Read));
                // A stream that cannot seek is copied whole into memory, because ParseShapes reads
                // Position and Length of the base stream.
                if (!shpReader.BaseStream.CanSeek)
                {
                    System.IO.MemoryStream memoryStream = new MemoryStream();
                    byte[] rgb = new byte[512];
                    // Starting at 1 makes the loop run at least once. It stops when Read returns
                    // 0, and that last pass writes zero bytes.
                    int count = 1;
                    while (count > 0)
                    {
                        count = shpReader.Read(rgb, 0, rgb.Length);
                        memoryStream.Write(rgb, 0, count);
                    }
                    // Rewound so parsing starts at the first byte of the copy.
                    memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);
                    shpReader = new BinaryReader(memoryStream);
                }
                // Records are added to the collections while parsing runs; both readers are closed
                // only afterwards.
                ParseShapes(shpReader, dbfReader);
                shpReader.Close();
                ((IDisposable)shpReader).Dispose();
                dbfReader.Close();
                ((IDisposable)dbfReader).Dispose();
            }
            catch (Exception ex)
            {
                OnImportCompleted(new AsyncCompletedEventArgs(ex, false, null));
            }
        }

        public int IndexOf(ShapefileRecord item)
        {
            return _records.IndexOf(item);
        }

        public void Insert(int index, ShapefileRecord item)
        {
            _records.Insert(index, item);
        }

        private void OnImportCompleted(AsyncCompletedEventArgs e)
        {
            ImportCompleted?.Invoke(this, e);
        }

        private void ParseShapes(BinaryReader shpReader, BinaryReader dbfReader)
        {
            // A null header ends the import with no records and no change to WorldRect.
            Header header = OfmShapeFileUtil.ReadHeader(shpReader, dbfReader);
            if (header == null)
            {
                return;
            }

            WorldRect = header.Bounds;

            long previousPosition = shpReader.BaseStream.Position;

            // Length is re-read after every record together with Position, and the loop stops once
            // Position reaches it.
            long count = shpReader.BaseStream.Length;

            while (previousPosition < count)
            {
                try
                {
                    var record = OfmShapeFileUtil.ReadShape(header, shpReader, dbfReader);
                    if (record != null)
                    {
                        // A record with one part of one point is stored as a GeoPoint. For
                        // example, Points [[(3, 4)]] gives GeoPoint(3, 4, record) in PointList,
                        // while [[(3, 4), (5, 6)]] or two one-point parts go to Records.
                        if (record.Points.Count == 1 && (record.Points[0].Count == 1))
                        {
                            var tmpPoint = new GeoPoint(record.Points[0].First().X, record.Points[0].First().Y, record);
                            PointList.Add(tmpPoint);
                        }
                        else
                        {
                            Records.Add(record);
                        }
                    }
                    previousPosition = shpReader.BaseStream.Position;
                    count = shpReader.BaseStream.Length;
                }
                catch (Exception)
                {
                    // Any read error ends parsing without a report, keeping the records read so
                    // far. Unlike errors caught in ImportAsync, it raises no ImportCompleted.
                    break;
                }
            }
        }

        /// <summary>
        /// Shared change handler for both source properties and WorldRect. Every call ends by
        /// raising the property change, after any import it started has finished.
        /// </summary>
        private void PropertyUpdated(string propertyName, object oldValue, object newValue)
        {
            switch (propertyName)
            {
                case "ShapefileSource":
                case "DatabaseSource":
                    // The import runs when either source changes and both are set, so changing
                    // only one source reimports from both. The old records are cleared first,
                    // so the new ones replace them.
                    if (ShapefileSource != null && DatabaseSource != null)
                    {
                        Records.Clear();
                        PointList.Clear();
                        ImportAsync();
                    }
                    break;
            }
            OnPropertyChanged(propertyName);
        }

        public bool Remove(ShapefileRecord item)
        {
            return _records.Remove(item);
        }

        public void RemoveAt(int index)
        {
            _records.RemoveAt(index);
        }

        /// <summary>
        /// Non-generic enumeration also walks the record collection only, so PointList entries are
        /// not enumerated through this object.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _records.GetEnumerator();
        }

        #endregion Methods & Functions
    }
}
