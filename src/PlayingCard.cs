using System;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// A card showing its front or its back; a flip narrows it to nothing, swaps the faces and widens it again.
/// </summary>
public class PlayingCard : MonoBehaviour
{
	public GameObject Front;
	public GameObject Back;

	public bool FaceUp { get; private set; }

	/// <summary>
	/// Turns the card to the face given, at once or over time seconds, then calls onComplete.
	/// </summary>
	public void FlipTo(bool faceUp, Action onComplete, bool instant, float time)
	{
		if (instant)
		{
			Show(faceUp);
			FaceUp = faceUp;
			onComplete();
			return;
		}
		Vector3 scale = transform.localScale;
		HOTween.To(transform, time / 2f, new TweenParms().Prop("localScale", new Vector3(0f, scale.y, scale.z)).Ease(EaseType.EaseInQuad).OnComplete(delegate
		{
			Show(faceUp);
			HOTween.To(transform, time / 2f, new TweenParms().Prop("localScale", scale).Ease(EaseType.EaseOutQuad).OnComplete(delegate
			{
				FaceUp = faceUp;
				onComplete();
			}));
		}));
	}

	private void Show(bool faceUp)
	{
		Front.SetActive(faceUp);
		Back.SetActive(!faceUp);
	}
}
