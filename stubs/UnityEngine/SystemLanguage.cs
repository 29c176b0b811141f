// Stand-in for the Unity engine: UnityEngine.SystemLanguage, the device language.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		Arabic, Chinese, English, Japanese, Korean, Portuguese, Russian, Thai, Vietnamese, ChineseSimplified,
		ChineseTraditional
	}
}
