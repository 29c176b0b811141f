/*
 * Runs tutorials by attaching one TutorialBehaviour per tutorial to a root GameObject that
 * survives scene loads. Each behaviour polls IsCanStart every frame, calls OnStart once it is
 * true, then calls OnUpdate every frame. RemoveTutorial ends and destroys one behaviour;
 * ClearTutorial destroys them all without calling OnEnd and resets the tutorial UI blocks.
 */
using System.Collections.Generic;
using UnityEngine;
using Libra.Unity.UI;

namespace Libra.Unity
{
	public class TutorialManager
	{
		private static TutorialManager k_Instance;

		private GameObject m_TutorialRoot;

		private Dictionary<ITutorial, TutorialBehaviour> m_TutorialDic = new Dictionary<ITutorial, TutorialBehaviour>();

		public TutorialManager()
		{
		}

		/// <summary>
		/// Created lazily on first use together with the "TutorialRoot" object; later calls reuse
		/// both.
		/// </summary>
		public static TutorialManager GetInstance()
		{
			if (k_Instance == null)
			{
				k_Instance = new TutorialManager();
				GameObject go = new GameObject("TutorialRoot");
				Object.DontDestroyOnLoad(go);
				k_Instance.m_TutorialRoot = go;
			}

			return k_Instance;
		}

		public void AddTutorial(ITutorial tutorial)
		{
			if (!m_TutorialDic.ContainsKey(tutorial))
			{
				// A tutorial already present is ignored, so it never gets two behaviours.
				TutorialBehaviour behaviour = m_TutorialRoot.AddComponent<TutorialBehaviour>();
				behaviour.tutorial = tutorial;
				m_TutorialDic.Add(tutorial, behaviour);
			}
		}
		
		public void RemoveTutorial(ITutorial tutorial)
		{
			if (m_TutorialDic.ContainsKey(tutorial))
			{
				// End calls OnEnd only if the tutorial had started.
				m_TutorialDic[tutorial].End();
				Object.Destroy(m_TutorialDic[tutorial]);
				m_TutorialDic.Remove(tutorial);
			}
		}

		public void ClearTutorial()
		{
			foreach (var tutorial in m_TutorialDic)
			{
				// Disabled first so Update cannot run again before Unity performs the deferred
				// Destroy.
				tutorial.Value.enabled = false;
				Object.Destroy(tutorial.Value);
			}
			m_TutorialDic.Clear();
			
			// Up to two "TutorialClick" UI instances are uninstalled.
			for (int i = 0; i < 2; i++)
			{
				GameObject UITutorialClick = UIRootScript.SearchUI("TutorialClick");
				if (UITutorialClick != null)
				{
					UIRootScript.UninstallUIPrefab(UITutorialClick);
				}
			}
			TapObjectScript.TutorialBlock = false;
			MouseCameraScript.TutorialBlock = false;
		}
	}

	internal class TutorialBehaviour : MonoBehaviour
	{
		public ITutorial tutorial;

		private bool isStart;

		public void End()
		{
			if (isStart)
			{
				tutorial.OnEnd();
			}
		}

		private void Update()
		{
			if (isStart)
			{
				tutorial.OnUpdate();
			}
			else
			{
				if (tutorial.IsCanStart())
				{
					isStart = true;
					tutorial.OnStart();
				}
			}
		}
	}
}
