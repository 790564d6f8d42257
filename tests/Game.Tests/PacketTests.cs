/*
 * Each test writes a Packet, copies its bytes into a receiving Packet, and checks the header, the
 * field order and how reads behave on a short buffer.
 */
using System;
using Xunit;

// The packet encoding every request and answer rests on (SystemSocket.cs).
public class PacketTests
{
	static Packet RoundTrip(Packet sent)
	{
		// Only GetTotalPacketSize bytes are copied, so the reader sees what a sender puts on the
		// wire and none of the writer's spare buffer.
		var bytes = new byte[sent.GetTotalPacketSize()];
		Array.Copy(sent.m_pData, bytes, bytes.Length);
		return new Packet(bytes);
	}

	[Fact]
	public void EachFieldTypeReadsBackInOrder()
	{
		var p = new Packet(8448);
		p.Write((byte)7); p.Write((ushort)60000); p.Write(123456); p.Write(4000000000u); p.Write("brother");
		var r = RoundTrip(p);
		Assert.Equal(8448, r.GetID());
		Assert.Equal(7, r.ReadByte());
		Assert.Equal(60000, r.ReadWord());
		Assert.Equal(123456, r.ReadInt());
		Assert.Equal(4000000000u, r.ReadDWord());
		Assert.Equal("brother", r.ReadString());
		Assert.Equal(0, r.GetRemainDataSize());
	}

	[Fact]
	public void HeaderHoldsIdAndPayloadSize()
	{
		var p = new Packet(0x2101);
		p.Write((ushort)1); p.Write("ab");
		// The header is little-endian: id 0x2101 as 01 21, then payload size 7 (2 for the u16, 5
		// for "ab"). The total of 11 is the 4 header bytes plus 7.
		Assert.Equal(new byte[] { 0x01, 0x21, 7, 0 }, p.m_pData[..4]);
		Assert.Equal(11, p.GetTotalPacketSize());
	}

	[Fact]
	public void SizeClaimLongerThanDataIsClamped()
	{
		// The header claims 200 payload bytes but only 9 and 8 follow, so the remaining size is 2
		// and a further read yields 0.
		var r = new Packet(new byte[] { 1, 0, 200, 0, 9, 8 });
		Assert.Equal(2, r.GetRemainDataSize());
		Assert.Equal(9, r.ReadByte());
		Assert.Equal(8, r.ReadByte());
		Assert.Equal(0u, r.ReadDWord());
	}
}
