// Stand-in for the Unity engine: Animator; keeps its state, triggers and parameters, and steps its state time with the frames (no clips).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

		private AnimatorStateInfo m_State;

		private float m_Started;

		public float speed = 1f;

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = 0;
				foreach (char c in name)
				{
					h = h * 31 + c;
				}
				return h;
			}
		}

		public void Play(string stateName)
		{
			Play(stateName, -1, 0f);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_State = new AnimatorStateInfo();
			m_State.m_Name = stateName;
			m_State.length = 1f;
			m_Started = Time.time - normalizedTime;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			Play(stateName);
		}

		public void SetTrigger(string name)
		{
			m_Parameters[name] = true;
		}

		public void SetBool(string name, bool value)
		{
			m_Parameters[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = m_State;
			info.normalizedTime = (Time.time - m_Started) * speed / (info.length > 0f ? info.length : 1f);
			return info;
		}

		/// <summary>
		/// Whether the controller has the state; a stand-in controller holds none.
		/// </summary>
		public bool HasState(int layerIndex, int stateID)
		{
			return false;
		}
	}
}
