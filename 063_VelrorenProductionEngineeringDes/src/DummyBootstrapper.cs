internal class DummyBootstrapper
{
	/// <summary>
	/// Equals uint.MaxValue, all 32 bits set; the class holds no state.
	/// </summary>
	internal const uint MaxUnsignedValue = 0xffffffff;

	public DummyBootstrapper()
	{
	}
}
