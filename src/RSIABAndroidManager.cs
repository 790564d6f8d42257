/// <summary>
/// Adds nothing to IABAndroidManager; StoreProductMgr.GetInfoPacket attaches it when no manager
/// exists.
/// </summary>
public class RSIABAndroidManager : IABAndroidManager
{
	public RSIABAndroidManager() : base()
	{
	}
}
