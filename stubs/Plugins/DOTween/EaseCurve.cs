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
			case Ease.InSine:
				return 1f - (float)Math.Cos(t * Math.PI / 2);
			case Ease.OutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case Ease.InOutSine:
				return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
			case Ease.InQuad:
				return t * t;
			case Ease.InOutQuad:
				return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case Ease.InCubic:
				return t * t * t;
			case Ease.OutCubic:
				return 1f + (t - 1f) * (t - 1f) * (t - 1f);
			case Ease.InOutCubic:
				return t < 0.5f ? 4f * t * t * t : 1f + 4f * (t - 1f) * (t - 1f) * (t - 1f);
			case Ease.InCirc:
				return 1f - (float)Math.Sqrt(1f - t * t);
			case Ease.OutCirc:
				return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
			case Ease.InOutCirc:
				return t < 0.5f ? (1f - (float)Math.Sqrt(1f - 4f * t * t)) / 2f : ((float)Math.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f) / 2f;
			default:
				return t * (2f - t);
			}
		}
	}
}
