// Stands in for DOTween (DG.Tweening). A plain stand-in: no tween is animated; the end scale is set at once.
using UnityEngine;

namespace DG.Tweening {

	public delegate void TweenCallback ();

	/// <summary>
	/// A tween that has already finished.
	/// </summary>
	public class Tweener {

		/// <summary>
		/// Runs the callback right away, since the tween is already done.
		/// </summary>
		public Tweener OnComplete (TweenCallback action)
		{
			action ();
			return this;
		}
	}

	/// <summary>
	/// The DOScale extension the game calls.
	/// </summary>
	public static class ShortcutExtensions {

		public static Tweener DOScale (this RectTransform target, Vector3 endValue, float duration)
		{
			target.localScale = endValue;
			return new Tweener ();
		}
	}
}
