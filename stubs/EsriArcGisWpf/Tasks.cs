// Stand-in for the ESRI ArcGIS API for WPF, which can't be had here: the server tasks. No server
// is called: each request reports that it failed.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Client.Tasks
{
    public enum LinearUnit { Foot, Meter, Kilometer, SurveyMile, StatuteMile, NauticalMile, Yard, Inch, Centimeter, Millimeter, Decimeter }

    public class TaskFailedEventArgs : EventArgs
    {
        public Exception Error { get; set; }
    }

    public class AreasAndLengths
    {
        private readonly List<double> _areas = new List<double>(), _lengths = new List<double>();

        public List<double> Areas { get { return _areas; } }

        public List<double> Lengths { get { return _lengths; } }
    }

    public class AreasAndLengthsEventArgs : EventArgs
    {
        public AreasAndLengths Results { get; set; }
    }

    public class LengthsEventArgs : EventArgs
    {
        public List<double> Results { get; set; }
    }

    public class FeatureSet
    {
        private readonly List<Graphic> _features = new List<Graphic>();

        public List<Graphic> Features { get { return _features; } }
    }

    public class QueryEventArgs : EventArgs
    {
        public FeatureSet FeatureSet { get; set; }
    }

    public class Query
    {
        private readonly List<string> _outFields = new List<string>();

        public Geometry.Geometry Geometry { get; set; }

        public List<string> OutFields { get { return _outFields; } }
    }

    /// <summary>
    /// A task on a map server, which can't be reached here.
    /// </summary>
    public class ServerTask
    {
        public ServerTask(string url) { Url = url; }

        public string Url { get; private set; }

        public event EventHandler<TaskFailedEventArgs> Failed;

        protected void Fail()
        {
            EventHandler<TaskFailedEventArgs> handler = Failed;
            if (handler != null) handler(this, new TaskFailedEventArgs { Error = new InvalidOperationException("The server " + Url + " can't be reached here.") });
        }
    }

    public class GeometryService : ServerTask
    {
        public GeometryService(string url) : base(url) { }

        public event EventHandler<AreasAndLengthsEventArgs> AreasAndLengthsCompleted;

        public event EventHandler<LengthsEventArgs> LengthsCompleted;

        public void AreasAndLengthsAsync(IList<Graphic> graphics, LinearUnit? lengthUnit, LinearUnit? areaUnit, object userToken)
        {
            Fail();
        }

        public void LengthsAsync(IList<Graphic> graphics, LinearUnit? lengthUnit, bool geodesic, object userToken)
        {
            Fail();
        }
    }

    public class QueryTask : ServerTask
    {
        public QueryTask(string url) : base(url) { }

        public event EventHandler<QueryEventArgs> ExecuteCompleted;

        public void ExecuteAsync(Query query)
        {
            Fail();
        }
    }
}
