/*
 * Runs a tutorial as an ordered list of commands, one at a time, driven by a per-frame OnUpdate. A
 * subclass fills commandList, executes each command in OnGotoCommand and advances with NextStep or
 * GotoStep. Global skip flags on LegendTutorial can jump to the last command or end the tutorial
 * early. Past the last command, the tutorial removes itself from TutorialManager.
 */
using System.Collections.Generic;

namespace Libra.Unity
{
	public abstract class BaseTutorial : ITutorial
	{
		/// <summary>
		/// Host hooks set through SetHandler; IsCanStart, OnStart and OnEnd call them, so
		/// SetHandler must run first.
		/// </summary>
		public interface IHandler
		{
			bool IsPreviousFinsh(byte tutorialId);
			void StartTutorial(byte tutorialId);
			void FinishTutorial(byte tutorialId);
		}

		private byte m_TutorialId;
		/// <summary>
		/// Set while a command runs; OnUpdate does nothing until NextStep or GotoStep clears it.
		/// </summary>
		private bool m_IsExcuteCommand = false;
		private int m_CommandId = 0;

		private bool m_SkipPrevFinish;

		protected List<BaseTutorialCommand> commandList = new List<BaseTutorialCommand>();

		private BaseTutorial.IHandler m_Handler;

		/// <summary>
		/// An implementation must eventually call NextStep or GotoStep, or the tutorial stays on
		/// this command.
		/// </summary>
		protected abstract void OnGotoCommand(BaseTutorialCommand command);

		protected abstract bool IsTriggerMatch();

		public BaseTutorial(byte tutorialId, bool skipPrevFinish = false)
		{
			m_TutorialId = tutorialId;
			m_SkipPrevFinish = skipPrevFinish;
		}

		public void SetHandler(BaseTutorial.IHandler handler)
		{
			m_Handler = handler;
		}

		public bool IsCanStart()
		{
			// With skipPrevFinish the handler is never asked, because the OR short-circuits.
			return (m_SkipPrevFinish || m_Handler.IsPreviousFinsh(m_TutorialId)) && IsTriggerMatch();
		}

		public virtual void OnStart()
		{
			m_Handler.StartTutorial(m_TutorialId);
		}

		public virtual void OnUpdate()
		{
			if (m_IsExcuteCommand)
			{
				return;
			}

			Skip();
			// Example: with 5 commands, an index of 5 exceeds 4, so the manager removes the
			// tutorial and its behaviour calls OnEnd.
			if (m_CommandId > commandList.Count - 1)
			{
				TutorialManager.GetInstance().RemoveTutorial(this);
				return;
			}

			m_IsExcuteCommand = true;
			var command = commandList[m_CommandId];
			OnGotoCommand(command);
		}

		/// <summary>
		/// Setting the index to Count ends the tutorial on this update; Count-1 jumps to its last
		/// command. SkipToFirstBattle and SkipEndStory are cleared by whichever tutorial updates
		/// first, even one whose id is not 5 or 8.
		/// </summary>
		private void Skip()
		{
			if (LegendTutorial.SkipToDrawCard)
			{
				// The flag stays set, ending every tutorial below id 4, until tutorial 4 updates.
				if (m_TutorialId < 4)
				{
					m_CommandId = commandList.Count;
				}

				if (m_TutorialId == 4)
				{
					LegendTutorial.SkipToDrawCard = false;
				}
			}

			if (LegendTutorial.SkipToFirstBattle)
			{
				LegendTutorial.SkipToFirstBattle = false;
				if (m_TutorialId == 5)
				{
					m_CommandId = commandList.Count - 1;
				}
			}

			if (LegendTutorial.SkipFirstBattle && m_TutorialId == 6)
			{
				// Outside this scene tutorial 6 still runs its last command; inside it the
				// tutorial ends at once. SkipToEndStory is then handed on to tutorial 7.
				if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("main_1_xiaoguai"))
				{
					m_CommandId = commandList.Count - 1;
				}
				else
				{
					m_CommandId = commandList.Count;
				}

				LegendTutorial.SkipFirstBattle = false;
				LegendTutorial.SkipToEndStory = true;
			}

			if (LegendTutorial.SkipToEndStory && m_TutorialId == 7)
			{
				m_CommandId = commandList.Count;
				LegendTutorial.SkipToEndStory = false;
			}
			
			if (LegendTutorial.SkipEndStory)
			{
				LegendTutorial.SkipEndStory = false;
				if (m_TutorialId == 8)
				{
					m_CommandId = commandList.Count - 1;
				}
			}
		}

		public virtual void OnEnd()
		{
			m_Handler.FinishTutorial(m_TutorialId);
		}

		protected void NextStep()
		{
			m_CommandId++;
			m_IsExcuteCommand = false;
		}

		/// <summary>
		/// The index is not range-checked; any value past the end ends the tutorial on the next
		/// update.
		/// </summary>
		protected void GotoStep(int commandId)
		{
			m_CommandId = commandId;
			m_IsExcuteCommand = false;
		}
	}

	/// <summary>
	/// One step of a tutorial: commandId selects what OnGotoCommand does and args carries its
	/// parameters.
	/// </summary>
	public class BaseTutorialCommand
	{
		public BaseTutorialCommand(byte _CommandId, params object[] _args)
		{
			commandId = _CommandId;
			args = _args;
		}

		public BaseTutorialCommand()
		{
		}

		public byte commandId { get; set; }

		public object[] args { get; set; }
	}
}
