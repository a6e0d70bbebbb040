/*
 * Tests that a named field differs from a value using the "!=" symbol. Create rebuilds the same
 * node type, and Clone shares Value with the original.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    class NotEqualTo : Operator
    {
        public NotEqualTo(string name, object value)
            : base(name, "!=", value)
        {
        }

        internal override Operator Create(string name, object value)
        {
            return new NotEqualTo(name, value);
        }

        public override object Clone()
        {
            return new NotEqualTo(this.Name.Clone() as string, this.Value);
        }
    }
}
