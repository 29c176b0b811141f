using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// A help page of text alone, with a close button.
/// </summary>
public class LogicUIHelpPage : LIBUnityUIObj<BaseUGUI>
{
	private string m_Text;

	public void SetText(string text)
	{
		m_Text = text;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Help/UIHelpPage", string.Empty);
		UIScript.transform.Find("Text").GetComponent<Text>().text = m_Text;
		UIScript.transform.Find("CloseBtn").GetComponent<Button>().onClick.AddListener(Finish);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
