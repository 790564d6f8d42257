// Stand-in for the game's auth and session servers: server events pushed to a signed-in player (no request of their own).
namespace GameServer
{
	sealed partial class Game
	{
		const ushort LEVELUP = 8749, ALERT = 8507;	// IF_LEVELUP_ACK, MY_ALERT_ACK

		// IF_LEVELUP: user type 1 = the elder, else the brother; then the power block GetPowerInfoPacket reads.
		internal bool LevelUp(Conn c, byte type, ushort level)
		{
			if (c?.Acc == null || (type != 1 && c.Acc.Bro == null)) return false;
			var w = new W().U8(type);
			lock (this)
			{
				var a = c.Acc;
				if (type == 1) w.U32(a.Id).U16(level).U16(10).U16(10).U16(10).U16(10).U16(10).U16(a.Hp).U16(a.HpMax).U16(a.Ap).U16(ApMax)
					.U32(a.Gold).U64(100).U16(10).U16(10).U16(0).U16(0).U16(0).U16(0).U64(100).U64(300);
				else w.U32(a.Bro.Id).U16(level).U16(10).U16(10).U16(10).U16(10).U16(10).U16(a.Bro.Hp).U16(a.Bro.HpMax)
					.U32(0).U64(100).U16(10).U16(10).U16(0).U16(0).U64(100).U64(300);
			}
			c.Send(LEVELUP, w);
			return true;
		}

		// MY_ALERT: 1, 4, 7 = the brother is being attacked; 2, 5, 8 = that is over.
		internal bool Alert(Conn c, ushort code)
		{
			if (c?.Acc == null) return false;
			c.Send(ALERT, new W().U16(code));
			return true;
		}
	}
}
