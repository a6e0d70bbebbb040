using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    /// <summary>
    /// Class UpgradeSdsCounterHelper. AS we see in upgrading steps,
    /// the sds counter field will be droped from meta table and a sds counter variable will be created.
    /// This helper will read current sds counter from meta table and stored the valve into the variable.
    /// After each upgrading step, we destory this object through disposing it, then the sds counter value of this variable will
    /// be written back to database.
    /// </summary>
    ///<example>
    /// using (new UpgradeSdsCounterHelper(sqlEngine))
    /// {
    ///      // Do something here            
    ///  }
    /// </example>
    public class UpgradeSdsCounterHelper : IDisposable
    {
        private int _sdsCounter;
        private readonly ISqlEngine _sqlEngine;
        private const string SdsCounter = "SDS_Counter";

        /// <summary>
        /// Gets the next sds counter.
        /// </summary>
        /// <value>The next counter.</value>
        public int NextCounter
        {
            get
            {
                return ++_sdsCounter;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeSdsCounterHelper"/> class.
        /// </summary>
        /// <param name="sqlEngine">The SQL engine.</param>
        public UpgradeSdsCounterHelper(ISqlEngine sqlEngine)
        {
            _sqlEngine = sqlEngine;
            var sdsCounterValue = sqlEngine.ExecuteQuery("Select Value from Meta where  Property like '" + SdsCounter + "'");
            if (!sdsCounterValue.Any())
            {
                _sdsCounter = 1;
            }
            else
            {
                _sdsCounter = Convert.ToInt32(sdsCounterValue.First()[0]);
            }
            _sdsCounter += 99;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            _sdsCounter++;
            _sqlEngine.ExecuteCommand("Insert into Meta(Property, Value) Select '" + SdsCounter + "', " + _sdsCounter.ToString());
        }
    }
}
