// Stand-in for the DOTween plug-in: how a looped tween restarts.
namespace DG.Tweening
{
	public enum LoopType
	{
		Restart,
		Yoyo
	}
}
