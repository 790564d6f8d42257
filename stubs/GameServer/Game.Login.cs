// Stand-in for the game's auth and session servers: the ids of server events pushed to a signed-in player (no request
// of their own).
namespace GameServer
{
	sealed partial class Game
	{
		// IF_LEVELUP_ACK, MY_ALERT_ACK, IF_OBJECTEXP_ACK, IF_OBJECTPOWER_ACK, BT_POSITIVEEFFECT_ACK, IF_OBJECTSTATUS_ACK
		internal const ushort LEVELUP = 8749, ALERT = 8507, OBJECTEXP = 8721, OBJECTPOWER = 8725, POSITIVEEFFECT = 9475, OBJECTSTATUS = 8719;
	}
}
