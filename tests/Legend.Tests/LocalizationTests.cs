/*
 * Checks that strings come from the language set before InitConfig: the English phrase with its
 * count and item name filled in, a missing key returned as written, and then the Chinese phrase
 * from the same key.
 */
using UnityEngine;
using Xunit;

[Collection("Tables")]
public class LocalizationTests
{
	[Fact]
	public void LocalizedStringsTakeArgumentsAndShowMissingKeys()
	{
		LocalizationManager.GetInstance().SetLanguage(SystemLanguage.English);
		GameApp.GetInstance().InitConfig();
		Assert.Equal("English", LocalizationManager.GetInstance().currentLanguage);
		string name = LocalizationManager.GetInstance().GetString("ITEM_NAME_16001");
		Assert.Equal("Got 3 x Awakening Stone", LocalizationManager.GetInstance().GetString("${UI_CHA_58}", 3, name));
		Assert.Equal("${UI_NO_SUCH_KEY}", LocalizationManager.GetInstance().GetString("${UI_NO_SUCH_KEY}"));

		LocalizationManager.GetInstance().SetLanguage(SystemLanguage.ChineseSimplified);
		GameApp.GetInstance().InitConfig();
		Assert.Equal("获得3个觉醒石", LocalizationManager.GetInstance().GetString("${UI_CHA_58}", 3, LocalizationManager.GetInstance().GetString("${ITEM_NAME_16001}")));
	}
}
