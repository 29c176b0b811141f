using Libra.Unity.UI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A box of text over the screen; a tap on it closes it and then onDialogOver runs.
/// </summary>
public class LegendDialogBox : LIBUnityUIObj<BaseUGUI>
{
	private readonly string m_Text;

	public LegendDialogBox(string text, UnityAction onDialogOver)
	{
		m_Text = text;
		onObjDestroy = onDialogOver;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Story/UIDialogBox", string.Empty);
		UIScript.transform.Find("Text").GetComponent<Text>().text = m_Text;
		UIScript.GetComponent<Button>().onClick.AddListener(Finish);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
