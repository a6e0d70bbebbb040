using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("UTEst.Velroren.Production.Engineering.Data.V2")]
