// Stand-in for the DOTween plug-in: the component that steps the tweens every frame.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenComponent : MonoBehaviour
	{
		private void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}
}
