// Stand-in for the DOTween plug-in: the ease curves.
namespace DG.Tweening
{
	public enum Ease
	{
		Unset,
		Linear,
		InSine,
		OutSine,
		InOutSine,
		InQuad,
		OutQuad,
		InOutQuad,
		InCubic,
		OutCubic,
		InOutCubic,
		InCirc = 20,
		OutCirc,
		InOutCirc
	}
}
