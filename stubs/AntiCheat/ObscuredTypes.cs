// Stand-in for the Anti-Cheat Toolkit's obscured types: values kept XOR-masked with a random key per value.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// Converting a plain value into one of these types draws a fresh key and stores the value XOR
	/// that key, with floats and doubles masked through their bit patterns, bools as 0 or 1, and
	/// strings char by char under one char key. Converting back, comparing, hashing and formatting
	/// all unmask first, so two values with different keys still compare equal by content. A null
	/// string converts to a null ObscuredString and back to null.
	/// </summary>
	static class ObscuredKeys
	{
		/// <summary>A new non-zero key. A default struct has key 0 and masked value 0, which reads back as 0.</summary>
		public static int Next()
		{
			return Random.Shared.Next(1, int.MaxValue);
		}

		public static long NextLong()
		{
			return Random.Shared.NextInt64(1, long.MaxValue);
		}
	}

	public struct ObscuredInt : IFormattable
	{
		int key;
		int masked;

		ObscuredInt(int value)
		{
			key = ObscuredKeys.Next();
			masked = value ^ key;
		}

		int Value { get { return masked ^ key; } }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }

		public static implicit operator int(ObscuredInt value) { return value.Value; }

		public override string ToString() { return Value.ToString(); }

		public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

		public override bool Equals(object obj)
		{
			return obj is ObscuredInt other && Value == other.Value;
		}

		public override int GetHashCode() { return Value.GetHashCode(); }
	}

	public struct ObscuredFloat : IFormattable
	{
		int key;
		int masked;

		ObscuredFloat(float value)
		{
			key = ObscuredKeys.Next();
			masked = BitConverter.SingleToInt32Bits(value) ^ key;
		}

		float Value { get { return BitConverter.Int32BitsToSingle(masked ^ key); } }

		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }

		public static implicit operator float(ObscuredFloat value) { return value.Value; }

		public override string ToString() { return Value.ToString(); }

		public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

		public override bool Equals(object obj)
		{
			return obj is ObscuredFloat other && Value.Equals(other.Value);
		}

		public override int GetHashCode() { return Value.GetHashCode(); }
	}

	public struct ObscuredDouble : IFormattable
	{
		long key;
		long masked;

		ObscuredDouble(double value)
		{
			key = ObscuredKeys.NextLong();
			masked = BitConverter.DoubleToInt64Bits(value) ^ key;
		}

		double Value { get { return BitConverter.Int64BitsToDouble(masked ^ key); } }

		public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }

		public static implicit operator double(ObscuredDouble value) { return value.Value; }

		public override string ToString() { return Value.ToString(); }

		public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

		public override bool Equals(object obj)
		{
			return obj is ObscuredDouble other && Value.Equals(other.Value);
		}

		public override int GetHashCode() { return Value.GetHashCode(); }
	}

	public struct ObscuredBool
	{
		int key;
		int masked;

		ObscuredBool(bool value)
		{
			key = ObscuredKeys.Next();
			masked = (value ? 1 : 0) ^ key;
		}

		bool Value { get { return (masked ^ key) != 0; } }

		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }

		public static implicit operator bool(ObscuredBool value) { return value.Value; }

		public override string ToString() { return Value.ToString(); }

		public override bool Equals(object obj)
		{
			return obj is ObscuredBool other && Value == other.Value;
		}

		public override int GetHashCode() { return Value.GetHashCode(); }
	}

	public sealed class ObscuredString
	{
		readonly char key;
		readonly char[] masked;

		ObscuredString(string value)
		{
			key = (char)Random.Shared.Next(1, char.MaxValue + 1);
			masked = new char[value.Length];
			for (int i = 0; i < value.Length; i++)
			{
				masked[i] = (char)(value[i] ^ key);
			}
		}

		string Value
		{
			get
			{
				char[] plain = new char[masked.Length];
				for (int i = 0; i < masked.Length; i++)
				{
					plain[i] = (char)(masked[i] ^ key);
				}
				return new string(plain);
			}
		}

		public static implicit operator ObscuredString(string value)
		{
			return value == null ? null : new ObscuredString(value);
		}

		public static implicit operator string(ObscuredString value)
		{
			return ReferenceEquals(value, null) ? null : value.Value;
		}

		// Only this pair: `obscured == "text"` then uses string's own ==, and `obscured == null`
		// stays unambiguous.
		public static bool operator ==(ObscuredString a, ObscuredString b) { return (string)a == (string)b; }

		public static bool operator !=(ObscuredString a, ObscuredString b) { return (string)a != (string)b; }

		public override string ToString() { return Value; }

		public override bool Equals(object obj)
		{
			return obj is ObscuredString other && Value == other.Value;
		}

		public override int GetHashCode() { return Value.GetHashCode(); }
	}
}
