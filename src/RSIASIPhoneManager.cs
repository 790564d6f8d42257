#if (UNITY_IPHONE && !UNITY_EDITOR)
using StarPlugins;
#endif

public class RSIASIPhoneManager 
#if (UNITY_IPHONE && !UNITY_EDITOR)
: DontDestroyMonoBehaviour
#endif
{

}
