// Stand-in for the DOTween plug-in: the ease curves.
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutQuad,
		OutCirc
	}
}
