/// <summary>
/// Only stores data: the static constructor fills every array once, before the class is first used.
/// No code in this class reads the arrays afterwards, and the empty instance constructor adds
/// nothing.
/// </summary>
internal class LookupTables
{
	internal static int[] SingleStepInts;

	internal static uint[] SeedA;

	internal static uint[] SeedB;

	internal static int[] StepOffsetInts;

	internal static uint[] PairTableLarge;

	internal static uint[] PairTableSmall;

	internal static uint[] RangeTableD;

	internal static uint[] RangeTableB;

	internal static uint[] RangeTableC;

	internal static uint[] RangeTableF;

	internal static uint[] RangeTableE;

	internal static uint[] RangeTableA;

	public LookupTables()
	{
	}

	static LookupTables()
	{
		SingleStepInts = new int[1]
		{
			1
		};
		SeedA = new uint[1]
		{
			3820143914u
		};
		SeedB = new uint[1]
		{
			3197672213u
		};
		StepOffsetInts = new int[1]
		{
			11
		};
		// Entries come in pairs whose first values rise steadily. The list ends with a
		// uint.MaxValue marker followed by one more value.
		PairTableLarge = new uint[34]
		{
			15208u,
			196u,
			17912u,
			65u,
			26952u,
			155u,
			27924u,
			158u,
			37888u,
			347u,
			55108u,
			25u,
			118632u,
			410u,
			131900u,
			109u,
			132152u,
			65u,
			140544u,
			130u,
			186900u,
			36u,
			187092u,
			548u,
			233436u,
			793u,
			241928u,
			245u,
			253408u,
			69u,
			258304u,
			74u,
			uint.MaxValue,
			704445137u
		};
		// The second values match PairTableLarge, and each first value is 871936 higher, as 15208
		// + 871936 = 887144. Only the value after the marker differs.
		PairTableSmall = new uint[34]
		{
			887144u,
			196u,
			889848u,
			65u,
			898888u,
			155u,
			899860u,
			158u,
			909824u,
			347u,
			927044u,
			25u,
			990568u,
			410u,
			1003836u,
			109u,
			1004088u,
			65u,
			1012480u,
			130u,
			1058836u,
			36u,
			1059028u,
			548u,
			1105372u,
			793u,
			1113864u,
			245u,
			1125344u,
			69u,
			1130240u,
			74u,
			uint.MaxValue,
			579782324u
		};
		// Each range table has six entries, and the last three are uint.MaxValue.
		RangeTableD = new uint[6]
		{
			0u,
			1u,
			231320u,
			uint.MaxValue,
			uint.MaxValue,
			uint.MaxValue
		};
		RangeTableB = new uint[6]
		{
			0u,
			1u,
			230557u,
			uint.MaxValue,
			uint.MaxValue,
			uint.MaxValue
		};
		RangeTableC = new uint[6]
		{
			23u,
			1u,
			229983u,
			uint.MaxValue,
			uint.MaxValue,
			uint.MaxValue
		};
		// F, E and A repeat D, B and C with the third entry raised by 871936, as 231320 + 871936 =
		// 1103256.
		RangeTableF = new uint[6]
		{
			0u,
			1u,
			1103256u,
			uint.MaxValue,
			uint.MaxValue,
			uint.MaxValue
		};
		RangeTableE = new uint[6]
		{
			0u,
			1u,
			1102493u,
			uint.MaxValue,
			uint.MaxValue,
			uint.MaxValue
		};
		RangeTableA = new uint[6]
		{
			23u,
			1u,
			1101919u,
			uint.MaxValue,
			uint.MaxValue,
			uint.MaxValue
		};
	}
}
