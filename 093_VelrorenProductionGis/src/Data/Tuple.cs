using Velroren.Production.Gis.Data;
using System;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Represents an two element, linear tuple containing Start and End
    /// object.
    /// </summary>
    public class Tuple : ITuple
    {
        /// <summary>
        /// Add uses null in Start to mean "empty", so a null start value cannot be told apart from
        /// an unset one.
        /// </summary>
        private Object _start;
        private Object _end;

        /// <summary>
        /// Constructor
        /// </summary>
        public Tuple() { }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="start">Start Object</param>
        /// <param name="end">End Object</param>
        public Tuple(Object start, Object end)
        {
            this._start = start;
            this._end = end;
        }

        /// <summary>
        /// Allow to populate the start then end of the tuple.
        /// </summary>
        /// <param name="obj"></param>
        public void Add(Object obj)
        {
            // Once Start is set, every further Add overwrites End, so adding three objects keeps
            // the first and the last.
            if (_start == null)
                _start = obj;
            else
                _end = obj;
        }

        /// <summary>
        /// Start object
        /// </summary>
        public Object Start
        {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// End object
        /// </summary>
        public Object End
        {
            get { return _end; }
            set { _end = value; }
        }

    }
}
