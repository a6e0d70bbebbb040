/*
 * Nested creation-arguments type for GLDiagnosticsOperation that carries only a name, exposed
 * through a lowercase name property backed by m_Name.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
namespace Velroren.Production.Engineering.Model.StandardDomain {
	public partial class GLDiagnosticsOperation {
		[ExcludeFromCodeCoverage]
		public class GLDiagnosticsOperationCreateArgs : ICreateArgs{
			string m_Name;
			public string name {
				get { return m_Name; }
				set { m_Name = value; }
			}
		}
	}
}
