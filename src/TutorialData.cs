using Libra.Unity;

/// <summary>
/// The commands a LegendTutorial plays.
/// </summary>
public class TutorialData
{
	/// <summary>
	/// One step: its type and the arguments that type takes (see LegendTutorial.OnGotoCommand).
	/// </summary>
	public class Command : BaseTutorialCommand
	{
		public enum CommandType : byte
		{
			Custom,
			WaitScene,
			WaitTime,
			WaitForScreenFadeout,
			Story,
			ClickCom,
			ClickBuilding,
			WaitUI,
			Dialog
		}

		public Command(string name, CommandType type, object[] args)
			: base((byte)type, args)
		{
		}

		public CommandType commandType
		{
			get
			{
				return (CommandType)commandId;
			}
		}
	}
}
