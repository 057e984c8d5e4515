// Stand-in for ScottGarland.BigInteger (big-integer library), written from this project's calls;
// the arithmetic is System.Numerics.BigInteger's.
namespace ScottGarland
{
	public struct BigInteger
	{
		readonly System.Numerics.BigInteger m_Value;

		BigInteger(System.Numerics.BigInteger value) { m_Value = value; }

		public BigInteger(string value) { m_Value = System.Numerics.BigInteger.Parse(value); }

		public static implicit operator BigInteger(long value) { return new BigInteger(new System.Numerics.BigInteger(value)); }

		public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value + b.m_Value); }
		public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value - b.m_Value); }
		public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value * b.m_Value); }
		public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.m_Value / b.m_Value); }

		public static bool operator ==(BigInteger a, BigInteger b) { return a.m_Value == b.m_Value; }
		public static bool operator !=(BigInteger a, BigInteger b) { return a.m_Value != b.m_Value; }

		public override bool Equals(object obj) { return obj is BigInteger && ((BigInteger)obj).m_Value == m_Value; }
		public override int GetHashCode() { return m_Value.GetHashCode(); }
	}
}
