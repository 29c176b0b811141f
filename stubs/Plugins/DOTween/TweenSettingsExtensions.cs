// Stand-in for the DOTween plug-in: the chained settings of a tween.
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// DOTween ignores SetLoops, SetDelay and SetRelative once the tween has started, but these
	/// stubs set the value whenever they are called.
	/// </summary>
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.m_Ease = ease;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.m_Loops = loops == 0 ? 1 : loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.m_LoopType = loopType;
			return t.SetLoops(loops);
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.m_Delay = delay;
			return t;
		}

		public static T SetRelative<T>(this T t) where T : Tween
		{
			return t.SetRelative(true);
		}

		public static T SetRelative<T>(this T t, bool isRelative) where T : Tween
		{
			t.m_Relative = isRelative;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.m_OnComplete = action == null ? null : new System.Action(action);
			return t;
		}
	}
}
