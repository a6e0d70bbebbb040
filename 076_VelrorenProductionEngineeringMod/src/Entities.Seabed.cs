/*
 * Nests a query processor inside the partial model accessor, derived from the model-item
 * accessor's query processor, and gives it a fixed list of concrete subtype names.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Immutable;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Xml.XPath;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.StandardDomain;

    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Holds exactly one name, "Model"; being static, one array is shared by every instance
            /// of this processor.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { "Model" };
        }
    }
}
