// Stand-in for the HOTween tween library, which no registry serves: only the members that the game
// scripts call. A tween moves a property or field (float, Vector3 or Color) of its target from the
// value it has when the tween starts to the target value along the ease, frame by frame, then calls
// OnComplete; HOTween's own MonoBehaviour advances the tweens in the host loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseInQuad,
		EaseOutQuad
	}

	public class TweenParms
	{
		internal string property;
		internal object value;
		internal EaseType ease;
		internal Action<TweenEvent> onComplete;

		/// <summary>
		/// Each call replaces the property and value, so only the last Prop takes effect, unlike
		/// HOTween, where several Prop calls tween several properties at once.
		/// </summary>
		public TweenParms Prop(string property, object value)
		{
			this.property = property;
			this.value = value;
			return this;
		}

		public TweenParms Ease(EaseType ease)
		{
			this.ease = ease;
			return this;
		}

		public TweenParms OnComplete(Action<TweenEvent> onComplete)
		{
			this.onComplete = onComplete;
			return this;
		}
	}

	public class Tweener
	{
		internal float StartTime;
		private object target;
		private float duration;
		private TweenParms parms;
		private MemberInfo member;
		private object from;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
		}

		private object Value
		{
			get { return member is PropertyInfo ? ((PropertyInfo)member).GetValue(target) : ((FieldInfo)member).GetValue(target); }
			set
			{
				if (member is PropertyInfo)
					((PropertyInfo)member).SetValue(target, value);
				else
					((FieldInfo)member).SetValue(target, value);
			}
		}

		/// <summary>
		/// Moves the value to where the ease puts it now; true once the tween is over.
		/// </summary>
		internal bool Step(float now)
		{
			if (now < StartTime)
				return false;
			float t = duration > 0f ? Math.Min((now - StartTime) / duration, 1f) : 1f;
			if (parms.property != null)
			{
				if (member == null)
				{
					member = target.GetType().GetMember(parms.property)[0];
					from = Value;
				}
				Value = TweenPlugins.Lerp(from, Convert.ChangeType(parms.value, from.GetType()), TweenPlugins.Ease(parms.ease, t));
			}
			if (t < 1f)
				return false;
			if (parms.onComplete != null)
				parms.onComplete(new TweenEvent());
			return true;
		}
	}

	public static class HOTween
	{
		internal static List<Tweener> Tweens = new List<Tweener>();
		private static HOTweenComponent runner;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener tweener = new Tweener(target, duration, parms);
			Add(tweener, Time.time);
			return tweener;
		}

		internal static void Add(Tweener tweener, float startTime)
		{
			if (runner == null)
				runner = new GameObject("HOTween").AddComponent<HOTweenComponent>();
			tweener.StartTime = startTime;
			Tweens.Add(tweener);
		}
	}

	public class Sequence
	{
		private Dictionary<Tweener, float> times = new Dictionary<Tweener, float>();

		public void Insert(float time, Tweener tweener)
		{
			HOTween.Tweens.Remove(tweener);
			times[tweener] = time;
		}

		public void InsertCallback(float time, Action callback)
		{
			Insert(time, new Tweener(null, 0f, new TweenParms().OnComplete(delegate { callback(); })));
		}

		public void Play()
		{
			foreach (KeyValuePair<Tweener, float> item in times)
				HOTween.Add(item.Key, Time.time + item.Value);
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenEvent
	{
	}

	public class HOTweenComponent : MonoBehaviour
	{
		private void Update()
		{
			foreach (Tweener tweener in HOTween.Tweens.ToArray())
			{
				if (tweener.Step(Time.time))
					HOTween.Tweens.Remove(tweener);
			}
		}
	}
}

namespace Holoville.HOTween.Plugins
{
	public static class TweenPlugins
	{
		public static float Ease(EaseType ease, float t)
		{
			if (ease == EaseType.EaseInQuad)
				return t * t;
			if (ease == EaseType.EaseOutQuad)
				return t * (2f - t);
			return t;
		}

		public static object Lerp(object from, object to, float t)
		{
			if (from is Vector3)
			{
				Vector3 a = (Vector3)from;
				Vector3 b = (Vector3)to;
				return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
			}
			if (from is Color)
			{
				Color c = (Color)from;
				Color d = (Color)to;
				return new Color(Lerp(c.r, d.r, t), Lerp(c.g, d.g, t), Lerp(c.b, d.b, t), Lerp(c.a, d.a, t));
			}
			// Any other type is unboxed as float, so an int or Vector2 member throws here, unlike
			// HOTween, whose plugins tween those types.
			return Lerp((float)from, (float)to, t);
		}

		private static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * t;
		}
	}
}
