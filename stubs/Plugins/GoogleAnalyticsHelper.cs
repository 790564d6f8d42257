// Stand-in for the Google Analytics plugin (GoogleAnalyticsHelper): records nothing and sends nothing.
public class GoogleAnalyticsHelper
{
	public static readonly GoogleAnalyticsHelper Instance = new GoogleAnalyticsHelper();

	public void Settings(string accountId, string domain)
	{
	}
}
