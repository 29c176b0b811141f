// Stand-in for the DOTween plug-in: the tweens of engine values that the project starts.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		private static Vector4 ToVector4(Vector3 v)
		{
			return new Vector4(v.x, v.y, v.z, 0f);
		}

		private static Vector3 ToVector3(Vector4 v)
		{
			return new Vector3(v.x, v.y, v.z);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => ToVector4(target.localScale), v => target.localScale = ToVector3(v), ToVector4(endValue), duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, () => new Vector4(target.localScale.y, 0f, 0f, 0f), v => target.localScale = new Vector3(target.localScale.x, v.x, target.localScale.z), new Vector4(endValue, 0f, 0f, 0f), duration);
		}

		/// <summary>
		/// The snapping argument is ignored here, whereas DOTween rounds the tweened values to
		/// whole numbers when it is true.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, () => ToVector4(target.position), v => target.position = ToVector3(v), ToVector4(endValue), duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, () => new Vector4(target.localPosition.y, 0f, 0f, 0f), v => target.localPosition = new Vector3(target.localPosition.x, snapping ? Mathf.Round(v.x) : v.x, target.localPosition.z), new Vector4(endValue, 0f, 0f, 0f), duration);
		}

		/// <summary>
		/// DOTween's default rotate mode takes the shortest way round, but here the Euler angles
		/// read at the start are interpolated straight, so a turn from 350 to 10 degrees sweeps
		/// back through 180.
		/// </summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => ToVector4(target.eulerAngles), v => target.eulerAngles = ToVector3(v), ToVector4(endValue), duration);
		}

		/// <summary>
		/// The snapping argument is ignored here, unlike DOTween, which snaps the anchored position
		/// to whole numbers.
		/// </summary>
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, () => ToVector4(target.anchoredPosition), v => target.anchoredPosition = ToVector3(v), ToVector4(endValue), duration);
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return new Tweener(target, () => new Vector4(target.color.a, 0f, 0f, 0f), v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x), new Vector4(endValue, 0f, 0f, 0f), duration);
		}

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			return new Tweener(target, () => target.color, v => target.color = v, endValue, duration);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return new Tweener(target, () => new Vector4(target.alpha, 0f, 0f, 0f), v => target.alpha = v.x, new Vector4(endValue, 0f, 0f, 0f), duration);
		}

		public static Tweener DOFade(this Material target, float endValue, string property, float duration)
		{
			return new Tweener(target, () => new Vector4(target.GetColor(property).a, 0f, 0f, 0f), v =>
			{
				Color c = target.GetColor(property);
				target.SetColor(property, new Color(c.r, c.g, c.b, v.x));
			}, new Vector4(endValue, 0f, 0f, 0f), duration);
		}
	}
}
