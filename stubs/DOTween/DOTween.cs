// Replacement for DOTween (DG.Tweening), which no registry serves: the tweens that the scripts start
// on a Transform, ticked by the engine stand-in's player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// OutQuad is the ease of a tween that sets none.
	/// </summary>
	public enum Ease { OutQuad, Linear, OutBack, InQuint, OutQuint, OutBounce, InOutBack }

	public enum LoopType { Restart }

	public enum RotateMode { Fast, LocalAxisAdd }

	public enum PathType { Linear }

	public enum PathMode { Ignore }

	/// <summary>
	/// Starts after its delay and takes its start value then, eases through its points over its
	/// duration, repeats for its loops and calls OnComplete once after the last.
	/// </summary>
	public class Tween
	{
		internal readonly Transform target;
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly Func<Vector3, Vector3[]> plan;
		readonly float duration;
		float delay;
		float elapsed;
		int loops = 1;
		Ease ease = Ease.OutQuad;
		TweenCallback onComplete;
		Vector3[] points;
		internal bool paused;

		internal Tween(Transform target, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3[]> plan, float duration)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.plan = plan;
			this.duration = duration;
		}

		public Tween SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		public Tween SetDelay(float delay)
		{
			this.delay = delay;
			return this;
		}

		/// <summary>
		/// A loops value of -1, which DOTween treats as endless, here makes the tween complete on
		/// its first tick after the delay: time &gt;= duration * -1 holds at once, so the end point
		/// is set and OnComplete is called.
		/// </summary>
		public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
		{
			this.loops = loops;
			return this;
		}

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		/// <summary>
		/// False once the tween is done or its target is destroyed.
		/// </summary>
		internal bool Tick(float deltaTime)
		{
			if(target.destroyed)
				return false;
			if(paused)
				return true;
			elapsed += deltaTime;
			if(elapsed < delay)
				return true;
			if(points == null)
				points = plan(getter());
			float time = elapsed - delay;
			if(duration <= 0 || time >= duration * loops)
			{
				setter(points[points.Length - 1]);
				if(onComplete != null)
					onComplete();
				return false;
			}
			setter(Evaluate(Eased(time % duration / duration)));
			return true;
		}

		/// <summary>
		/// Straight lines through the points at an even speed.
		/// </summary>
		Vector3 Evaluate(float t)
		{
			if(points.Length == 2)
				return points[0] + (points[1] - points[0]) * t;
			float length = 0;
			for(int i = 1; i < points.Length; i++)
				length += Vector3.Distance(points[i - 1], points[i]);
			float distance = Math.Max(0, Math.Min(1, t)) * length;
			for(int i = 1; i < points.Length; i++)
			{
				float segment = Vector3.Distance(points[i - 1], points[i]);
				if(distance <= segment && segment > 0)
					return points[i - 1] + (points[i] - points[i - 1]) * (distance / segment);
				distance -= segment;
			}
			return points[points.Length - 1];
		}

		float Eased(float t)
		{
			const float back = 1.70158f;
			switch(ease)
			{
			case Ease.Linear:
				return t;
			case Ease.OutBack:
				return (t - 1) * (t - 1) * ((back + 1) * (t - 1) + back) + 1;
			case Ease.InQuint:
				return t * t * t * t * t;
			case Ease.OutQuint:
				return 1 - (float)Math.Pow(1 - t, 5);
			case Ease.OutBounce:
				return OutBounce(t);
			case Ease.InOutBack:
				const float inOut = back * 1.525f;
				float u = t * 2;
				if(u < 1)
					return 0.5f * u * u * ((inOut + 1) * u - inOut);
				u -= 2;
				return 0.5f * (u * u * ((inOut + 1) * u + inOut) + 2);
			default:
				return t * (2 - t);
			}
		}

		static float OutBounce(float t)
		{
			const float n = 7.5625f;
			const float d = 2.75f;
			if(t < 1 / d)
				return n * t * t;
			if(t < 2 / d)
				return n * (t -= 1.5f / d) * t + 0.75f;
			if(t < 2.5f / d)
				return n * (t -= 2.25f / d) * t + 0.9375f;
			return n * (t -= 2.625f / d) * t + 0.984375f;
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		internal static void Tick(float deltaTime)
		{
			foreach(Tween tween in tweens.ToArray())
			{
				if(!tween.Tick(deltaTime))
					tweens.Remove(tween);
			}
		}

		internal static Tween Add(Tween tween)
		{
			tweens.Add(tween);
			return tween;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// The snapping argument is ignored here and in every move shortcut below, whereas DOTween,
		/// when it is true, snaps the tweened values to whole numbers.
		/// </summary>
		public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Move(target, false, endValue, duration);
		}

		public static Tween DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Move(target, false, new Vector3(endValue, float.NaN, float.NaN), duration);
		}

		public static Tween DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Move(target, false, new Vector3(float.NaN, endValue, float.NaN), duration);
		}

		public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Move(target, true, endValue, duration);
		}

		public static Tween DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Move(target, true, new Vector3(endValue, float.NaN, float.NaN), duration);
		}

		public static Tween DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Move(target, true, new Vector3(float.NaN, endValue, float.NaN), duration);
		}

		public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Add(new Tween(target, () => target.localScale, v => target.localScale = v, start => new[] { start, endValue }, duration));
		}

		/// <summary>
		/// Fast turns the shortest way to the angles; LocalAxisAdd adds them to the current ones.
		/// </summary>
		public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return DOTween.Add(new Tween(target, () => target.eulerAngles, v => target.eulerAngles = v, start => new[] { start, start + (mode == RotateMode.LocalAxisAdd ? endValue
				: new Vector3(Mathf.DeltaAngle(start.x, endValue.x), Mathf.DeltaAngle(start.y, endValue.y), Mathf.DeltaAngle(start.z, endValue.z))) }, duration));
		}

		/// <summary>
		/// Rotation is kept as one set of Euler angles, so this turns the same angles as DORotate.
		/// </summary>
		public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return target.DORotate(endValue, duration, mode);
		}

		public static Tween DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10)
		{
			return DOTween.Add(new Tween(target, () => target.position, v => target.position = v, start =>
			{
				List<Vector3> points = new List<Vector3> { start };
				points.AddRange(path);
				return points.ToArray();
			}, duration));
		}

		/// <summary>
		/// Pauses every tween of the transform.
		/// </summary>
		public static int DOPause(this Transform target)
		{
			int count = 0;
			foreach(Tween tween in DOTween.tweens)
			{
				if(tween.target == target)
				{
					tween.paused = true;
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// An axis of endValue that is NaN keeps its current value.
		/// </summary>
		static Tween Move(Transform target, bool local, Vector3 endValue, float duration)
		{
			return DOTween.Add(new Tween(target, () => local ? target.localPosition : target.position, v =>
			{
				Vector3 moved = Keep(local ? target.localPosition : target.position, v, endValue);
				if(local)
					target.localPosition = moved;
				else
					target.position = moved;
			}, start => new[] { start, Keep(start, endValue, endValue) }, duration));
		}

		static Vector3 Keep(Vector3 current, Vector3 value, Vector3 endValue)
		{
			return new Vector3(float.IsNaN(endValue.x) ? current.x : value.x, float.IsNaN(endValue.y) ? current.y : value.y, float.IsNaN(endValue.z) ? current.z : value.z);
		}
	}
}
