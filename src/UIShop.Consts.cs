// Popup slide states, check types and sell types of the shop, as the shop code sets them.
public partial class UIShop
{
	// A slide-in popup goes INIT (sliding in), RIGHTVIEW (in place), SCENECHANGE (sliding out), INIT.
	public const int POPUPSTATUS_INIT = 0;
	public const int POPUPSTATUS_RIGHTVIEW = 1;
	public const int POPUPSTATUS_SCENECHANGE = 2;

	public const int SHOP_CHECK_TYPE_BUY = 0;
	public const int SHOP_CHECK_TYPE_SELL = 1;

	public const int SHOP_SELL_GOLD = 1;
	public const int SHOP_SELL_INDIVIDUAL = 2;
	public const int SHOP_SELL_CASH = 3;
	public const int SHOP_SELL_GUILD = 4;
	public const int SHOP_SELL_STAR = 5;
}
