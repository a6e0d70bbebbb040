namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The parameter of a command whose caller wants a result back: the command reads <see cref="Value"/>
    /// and leaves what it made in <see cref="ResultValue"/>.
    /// </summary>
    public class RelayCommandParameter
    {
        public RelayCommandParameter(object value)
        {
            this.Value = value;
        }

        public object Value { get; }

        public object ResultValue { get; set; }
    }
}
