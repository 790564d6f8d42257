// Stand-in for the Boomlagoon JSON and DarkTonic MasterAudio plugins: the game only names their namespaces in `using` lines.
namespace Boomlagoon.JSON
{
	public class JSONObject
	{
	}
}

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
	}
}
