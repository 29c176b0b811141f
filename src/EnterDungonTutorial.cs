/*
 * Defines a tutorial made of one dialog built from three localization keys; its trigger check
 * never matches, so IsTriggerMatch never starts it.
 */
using Libra.Unity;

public class EnterDungonTutorial : LegendTutorial
{
	public EnterDungonTutorial()
		: base(TutorialType.EnterDungon, false)
	{
	}

	public override void OnStart()
	{
		base.OnStart();
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Dialog, new object[]
		{
			BuildGuideDialogStr(new string[]
			{
				"LOC_TUTORIAL_CONVERSATION_050",
				"LOC_TUTORIAL_CONVERSATION_051",
                "LOC_TUTORIAL_CONVERSATION_052"
			})
		}));
	}

	protected override bool IsTriggerMatch()
	{
		return false;
	}
}
