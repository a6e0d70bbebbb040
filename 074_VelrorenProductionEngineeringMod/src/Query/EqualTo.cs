/*
 * Compares a named field with a value using the "==" symbol. Clone copies the name string but
 * shares the Value object with the original.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    class EqualTo : Operator
    {
        public EqualTo(string name, object value)
            : base(name, "==", value)
        {
        }

        internal override Operator Create(string name, object value)
        {
            return new EqualTo(name, value);
        }

        public override object Clone()
        {
            return new EqualTo(this.Name.Clone() as string, this.Value);
        }
    }
}
