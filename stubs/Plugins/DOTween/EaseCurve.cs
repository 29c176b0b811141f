// Stand-in for the DOTween plug-in: the value of an ease curve at a time from 0 to 1.
using System;

namespace DG.Tweening
{
	internal static class EaseCurve
	{
		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
			case Ease.Linear:
				return t;
			case Ease.OutCirc:
				return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
			default:
				return t * (2f - t);
			}
		}
	}
}
