using System.Collections;
using legend.battle.logic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The battle scene's manager (minimal: the battle, the story state and the scene bundle that
/// LegendRoot asks about; later issues fill it out).
/// </summary>
public class SceneManager3D : MonoBehaviour
{
	private static SceneManager3D s_Instance;

	public BattleManager battleManager;

	public bool isStoryState;

	private bool m_KeepBundle;

	public static SceneManager3D GetInstance()
	{
		return s_Instance;
	}

	void Awake()
	{
		s_Instance = this;
	}

	/// <summary>
	/// Tells the level's story for the state; no story is known yet, so none is told.
	/// </summary>
	public void OpenStoryMode(int levelId, int index, int storyState)
	{
		isStoryState = false;
	}

	/// <summary>
	/// Keeps the scene's bundle loaded when the scene is left.
	/// </summary>
	public void DontDestroyBundle()
	{
		m_KeepBundle = true;
	}

	public IEnumerator DoWaitForCondition(LegendRoot.CoroutineCondition condition, UnityAction dodo)
	{
		while (!condition())
		{
			yield return 0;
		}
		dodo();
	}
}
