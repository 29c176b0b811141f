using Libra.Unity.UI;

/// <summary>
/// A tap on a key level reports its id.
/// </summary>
public class ComSelectKey : ComSelect
{
	public delegate void KeyLevelAction(int levelID);

	public KeyLevelAction onSelectMail;

	protected override void OnTapIcon(IconView iconView)
	{
		if (onSelectMail != null)
		{
			onSelectMail((int)iconView.obj);
		}
	}
}
