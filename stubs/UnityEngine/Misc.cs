// Stand-in for the Unity engine (UnityEngine), written from the game's callers: enums, attributes, settings, device
// information, Android bridge and asset bundles (never loaded).
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, Unknown = 42 }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }
	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
	public enum ShadowProjection { CloseFit, StableFit }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane }
	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit, pixelLightCount, antiAliasing, shadowCascades, vSyncCount, maximumLODLevel;
		public static float shadowDistance, lodBias;
		public static bool softVegetation;
		public static AnisotropicFiltering anisotropicFiltering;
		public static ShadowProjection shadowProjection;
		public static BlendWeights blendWeights;
		/// <summary>
		/// Changes nothing in this stub: the fields above keep whatever the game last set. Unity
		/// switches to the chosen level and loads that level's settings into them.
		/// </summary>
		public static void SetQualityLevel(int index) { }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// These device figures are fixed and the same on every run. Unity reports the values of
		/// the device the game runs on.
		/// </summary>
		public static int graphicsShaderLevel { get { return 20; } }
		public static int systemMemorySize { get { return 1024; } }
		public static int graphicsMemorySize { get { return 256; } }
		public static int processorCount { get { return 2; } }
		public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
	}

	public static class Profiler
	{
		public static uint usedHeapSize { get { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); } }
	}

	public sealed class iPhoneSettings
	{
		public static string uniqueIdentifier { get { return SystemInfo.deviceUniqueIdentifier; } }
		/// <summary>
		/// This is always Wi-Fi here. Unity reports the network state the device has at that
		/// moment.
		/// </summary>
		public static iPhoneNetworkReachability internetReachability { get { return iPhoneNetworkReachability.ReachableViaWiFiNetwork; } }
	}

	// No Java runtime: calls do nothing and return default values.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void CallStatic(string methodName, params object[] args) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// No bundle is ever built or downloaded, so nothing is found in one.
	public class AssetBundle : Object
	{
		public Object Load(string name) { return null; }
		public Object Load(string name, Type type) { return null; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
