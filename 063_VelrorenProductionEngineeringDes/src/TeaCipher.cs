internal class TeaCipher
{
	internal void ProcessBlock(ref uint[] n, ref uint[] b)
	{
		uint num = n[0];
		uint num2 = n[1];
		uint num3 = 32u;
		uint delta = ngd6hypfrjpqj9wa0iv4elym.jwau1fzt[0] ^ ngd6hypfrjpqj9wa0iv4elym.ifojzhgl[0];
		// Delta times 32, wrapping modulo 2^32, is the sum reached after 32 encryption rounds.
		uint sum = delta << 5;
		while (num3-- != 0)
		{
			// Halves are undone in reverse order.
			num2 -= (num << 4) + b[2] ^ (num + sum) ^ ((num >> 5) + b[3]);
			num -= (num2 << 4) + b[0] ^ (num2 + sum) ^ ((num2 >> 5) + b[1]);
			sum -= delta;
		}
		n[0] = num;
		n[1] = num2;
	}
}
