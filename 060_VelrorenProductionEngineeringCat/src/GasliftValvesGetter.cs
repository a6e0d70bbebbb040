/*
 * Gives a single IValve list that comes from either the VPC valve catalog or the standard gas lift
 * valve catalog. The choice is made once, when the object is built, and stored as a delegate. Each
 * read of Valves calls that delegate, so the catalog data service is queried again on every read.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Catalogs.VPC;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs
{
    public class GasliftValvesGetter
    {
        private readonly ICatalogDataService _catalogDataService;
        private Func<IEnumerable<IValve>> _valves;

        /// <summary>
        /// The VPC flag is read once here. Later changes to the flag do not affect this instance.
        /// </summary>
        public GasliftValvesGetter()
            : this(VpcFlag.IsVpcActive())
        {
        }

        /// <summary>
        /// The isVpc argument selects whether Valves reads VpcValve or
        /// GasLiftValve rows.
        /// </summary>
        public GasliftValvesGetter(bool isVpc)
        {
            _catalogDataService = ServiceDirectory.GetService<ICatalogDataService>();
            AssignValveGetMethod(isVpc);
        }

        public IEnumerable<IValve> Valves
        {
            get
            {
                return _valves();
            }
        }

        /// <summary>
        /// Storing the method group avoids repeating the branch on every read of Valves.
        /// </summary>
        private void AssignValveGetMethod(bool isVpc)
        {
            if (isVpc)
            {
                _valves = VpcValves;
            }
            else
            {
                _valves = DefaultValves;
            }
        }

        private IEnumerable<IValve> VpcValves()
        {
            return _catalogDataService.Get<VpcValve>(false);
        }

        private IEnumerable<IValve> DefaultValves()
        {
            return _catalogDataService.Get<GasLiftValve>(false);
        }
    }
}
