// The game's Event (a quest event) hides UnityEngine.Event in the global namespace, so the GUI
// code's Event.current reaches the engine's current GUI event through here.
public partial class Event
{
	public static UnityEngine.Event current
	{
		get { return UnityEngine.Event.current; }
	}
}
