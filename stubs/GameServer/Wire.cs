// Stand-in for the game's auth and session servers: packet reader/writer matching the client's Packet class
// (src/SystemSocket.cs): little-endian ints, strings as u8 byte count + UTF-16LE, reads past the end give 0 / "".
using System;
using System.Collections.Generic;
using System.Text;

namespace GameServer
{
	sealed class W
	{
		public readonly List<byte> B = new List<byte>();
		public W U8(int v) { B.Add((byte)v); return this; }
		public W U16(int v) { B.Add((byte)v); B.Add((byte)(v >> 8)); return this; }
		public W U32(long v) { for (int i = 0; i < 4; i++) B.Add((byte)(v >> (8 * i))); return this; }
		public W U64(ulong v) { for (int i = 0; i < 8; i++) B.Add((byte)(v >> (8 * i))); return this; }
		public W Str(string s)
		{
			byte[] b = Encoding.Unicode.GetBytes(s ?? "");
			if (b.Length > 254) Array.Resize(ref b, 254);
			B.Add((byte)b.Length); B.AddRange(b); return this;
		}
		// RSTime: T6 = six u16 (Y M D h m s); T7 = u16 year + five u8.
		public W T6(DateTime t) => U16(t.Year).U16(t.Month).U16(t.Day).U16(t.Hour).U16(t.Minute).U16(t.Second);
		public W T7(DateTime t) => U16(t.Year).U8(t.Month).U8(t.Day).U8(t.Hour).U8(t.Minute).U8(t.Second);
		public byte[] Frame(ushort id)
		{
			var f = new byte[4 + B.Count];
			f[0] = (byte)id; f[1] = (byte)(id >> 8); f[2] = (byte)B.Count; f[3] = (byte)(B.Count >> 8);
			B.CopyTo(f, 4);
			return f;
		}
	}

	sealed class R
	{
		readonly byte[] d; int p;
		public R(byte[] data) { d = data; }
		public int Size => d.Length;
		public byte U8() => p < d.Length ? d[p++] : (byte)0;
		public ushort U16() => (ushort)(U8() | U8() << 8);
		public uint U32() => (uint)(U16() | U16() << 16);
		public string Str()
		{
			int n = U8(); if (p + n > d.Length) n = d.Length - p;
			string s = Encoding.Unicode.GetString(d, p, n & ~1); p += n;
			return s.TrimEnd('\0');
		}
		// Login fields: ASCII bytes XORed with 26, then written as a string (CharacterObject.AccountRequests.cs EncryptData).
		public string Xor() { var c = Str().ToCharArray(); for (int i = 0; i < c.Length; i++) c[i] = (char)(c[i] ^ 26); return new string(c); }
	}
}
