// Stand-in for the DOTween plug-in: the running tweens, stepped each frame by a component on a
// kept object, as the plug-in does in the engine.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		private static readonly List<Tween> s_Tweens = new List<Tween>();

		private static DOTweenComponent s_Component;

		internal static void Add(Tween t)
		{
			if (s_Component == null)
			{
				GameObject go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				s_Component = go.AddComponent<DOTweenComponent>();
			}
			s_Tweens.Add(t);
		}

		internal static void Remove(Tween t)
		{
			s_Tweens.Remove(t);
		}

		internal static void Update(float delta)
		{
			foreach (Tween t in s_Tweens.ToArray())
			{
				t.Step(delta);
			}
		}

		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in s_Tweens.ToArray())
			{
				if (Equals(t.target, targetOrId))
				{
					t.Kill(complete);
					n++;
				}
			}
			return n;
		}

		public static int KillAll(bool complete = false)
		{
			int n = s_Tweens.Count;
			foreach (Tween t in s_Tweens.ToArray())
			{
				t.Kill(complete);
			}
			return n;
		}
	}
}
