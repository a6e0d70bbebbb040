namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// An option that is Some, or failed with the exception that kept it from a value.
  /// </summary>
  /// <typeparam name="TValue">
  /// Type of option.
  /// </typeparam>
  public interface IFallibleOption<out TValue> : IStrictOption<TValue>, ICanFail
  {
  }
}
