// Stand-in for the Unity engine: SystemLanguage.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		French = 14,
		German = 15,
		Japanese = 22,
		Korean = 23,
		Russian = 30,
		Spanish = 34,
		Thai = 37,
		Vietnamese = 39,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42
	}
}
