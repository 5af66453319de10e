using System;
using UnityEngine;

/// <summary>
/// The carousel's cross-promotion card: shows the promoted game's image and hands its config on when clicked.
/// </summary>
public class CarouselCrossPromoLogic : MonoBehaviour
{
	public CrossPromotion Config { get; set; }
	public event Action<CrossPromotion> OnClick;

	private void Start()
	{
		tk2dUIItem item = GetComponent<tk2dUIItem>();
		if (item != null)
		{
			item.OnClick += () =>
			{
				if (OnClick != null)
					OnClick(Config);
			};
		}
	}

	public void SetTexture(Texture2D texture)
	{
		GetComponent<Renderer>().material.mainTexture = texture;
	}
}
