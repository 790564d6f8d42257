#if (UNITY_IPHONE && !UNITY_EDITOR)
using StarPlugins;
#endif



public class RSIASIPhoneEventListener 
#if (UNITY_IPHONE && !UNITY_EDITOR)
: SIEventListener
#endif
{


}
