// Stand-in for the DOTween plug-in: a tween, stepped by the engine stand-in's frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal float m_Duration;

		internal float m_Elapsed;

		internal float m_Delay;

		internal int m_Loops = 1;

		internal int m_CompletedLoops;

		internal LoopType m_LoopType = LoopType.Restart;

		internal Ease m_Ease = Ease.OutQuad;

		internal bool m_Relative;

		internal bool m_Started;

		internal Action m_OnComplete;

		public object target { get; internal set; }

		public bool active { get; internal set; }

		internal abstract void Begin();

		internal abstract void Apply(float eased);

		internal void Step(float delta)
		{
			if (!active)
			{
				return;
			}
			if (m_Delay > 0f)
			{
				m_Delay -= delta;
				if (m_Delay > 0f)
				{
					return;
				}
				delta = -m_Delay;
			}
			if (!m_Started)
			{
				m_Started = true;
				Begin();
			}
			m_Elapsed += delta;
			while (m_Duration <= 0f || m_Elapsed >= m_Duration)
			{
				m_Elapsed = m_Duration <= 0f ? 0f : m_Elapsed - m_Duration;
				m_CompletedLoops++;
				bool last = m_Loops >= 0 && m_CompletedLoops >= m_Loops;
				bool backwards = m_LoopType == LoopType.Yoyo && (m_CompletedLoops - 1) % 2 == 1;
				Apply(backwards ? 0f : 1f);
				if (last)
				{
					Complete();
					return;
				}
				if (m_Duration <= 0f)
				{
					return;
				}
			}
			float t = m_Elapsed / m_Duration;
			if (m_LoopType == LoopType.Yoyo && m_CompletedLoops % 2 == 1)
			{
				t = 1f - t;
			}
			Apply(EaseCurve.Evaluate(m_Ease, t));
		}

		private void Complete()
		{
			active = false;
			DOTween.Remove(this);
			if (m_OnComplete != null)
			{
				m_OnComplete();
			}
		}

		public void Kill(bool complete = false)
		{
			if (!active)
			{
				return;
			}
			if (complete)
			{
				if (!m_Started)
				{
					Begin();
				}
				Apply(1f);
				Complete();
				return;
			}
			active = false;
			DOTween.Remove(this);
		}
	}
}
