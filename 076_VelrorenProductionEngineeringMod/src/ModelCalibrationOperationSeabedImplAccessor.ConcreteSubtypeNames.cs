/*
 * Adds a static list of the fully qualified names of two concrete model calibration operation
 * interfaces to the query processor nested in the model calibration operation accessor. That
 * processor extends the single-branch operation accessor's query processor, so it inherits that
 * behavior and this part of the partial class only holds the subtype names.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelCalibrationOperationSeabedImplAccessor : ImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Class QueryProcessor
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Both entries are plain text, so renaming or moving either interface is not caught by
            /// the compiler and these strings must be updated by hand. The field is static, so
            /// every processor instance shares one array.
            /// </summary>
            private static String[] ms_ConcreteSubtypeNames = new String[] {"Velroren.Production.Engineering.Model.Infrastructure.PIPESIMIntegration.IImplPIPESIMModelCalibrationOperation", "Velroren.Production.Engineering.Model.Infrastructure.PROSPERIntegration.IImplPROSPERModelCalibrationOperation"};
        }
        #endregion
    } // class ModelCalibrationOperationSeabedImplAccessor
} // namespace Velroren.Production.Engineering.Model.StandardDomain
