using Libra.Unity.UI;
using System.Collections.Generic;

/// <summary>
/// The town's hero list: picking a hero opens its page, which can step through the list as shown
/// (filtered and sorted).
/// </summary>
public class LogicCharacterEDUList : LIBUnityUIObj<UICharacterList>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Character/UICharacterList");
		UIScript.onTapEsc = Finish;
		UIScript.onSelectCharacter = charData =>
		{
			List<CharacterData> shown = UIScript.GetCurrentViewCharacterList();
			LogicCharacterEDU edu = new LogicCharacterEDU(shown, shown.IndexOf(charData));
			edu.onObjDestroy = Refresh;
			LegendRoot.GetInstance().ActiveObj(edu);
		};
		Refresh();
	}

	private void Refresh()
	{
		UIScript.Refresh(GameData.GetInstance().GetCharacterList());
	}
}
