// Stand-in for ADO Extensions, a Windows COM library that this machine lacks: only the members
// that 113 calls. Creating a database fails as it does where the Access engine is not
// installed; the catalog is read only through an open ADO connection, which never opens here.
using System;
using System.Runtime.InteropServices;

namespace ADOX
{
    public interface Property
    {
        object Value { get; }
    }

    public interface Properties
    {
        Property this[object Item] { get; }
    }

    public interface Table
    {
        string Name { get; set; }

        string Type { get; }

        Properties Properties { get; }
    }

    public interface Tables
    {
        int Count { get; }

        Table this[object Item] { get; }
    }

    public interface Procedure
    {
        string Name { get; }
    }

    public interface Procedures
    {
        int Count { get; }

        Procedure this[object Item] { get; }
    }

    public class Catalog
    {
        public object ActiveConnection { get; set; }

        public Tables Tables => throw new InvalidOperationException("The catalog has no open connection.");

        public Procedures Procedures => throw new InvalidOperationException("The catalog has no open connection.");

        public object Create(string ConnectString)
        {
            throw new COMException("The Access database engine is not installed on this machine.", unchecked((int)0x80040154));
        }
    }

    public class CatalogClass : Catalog
    {
    }
}
