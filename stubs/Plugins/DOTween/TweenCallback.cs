// Stand-in for the DOTween plug-in: a tween's callback.
namespace DG.Tweening
{
	public delegate void TweenCallback();
}
