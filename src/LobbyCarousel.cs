/*
 * Builds a horizontally scrolling lobby carousel of cards and advances it automatically. Populate
 * instantiates one card per kept item, then starts UpdateCarousel and hooks up the arrows. An item
 * is dropped when it has no mapped prefab, fails its experiment filter, or is a cross-promo or
 * sale with nothing to show. TryAdvancePage is called by both the coroutine and the arrows. It
 * shares IsScrolling and LastAdvanced between them and wraps around at both ends.
 */
using Engine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LobbyCarousel : MonoBehaviour
{
	public tk2dUIScrollableArea ScrollArea;
	public tk2dUIItem LeftScrollArrow;
	public tk2dUIItem RightScrollArrow;
	public float Spacing = 18.0f;
	public CarouselPrefabMap[] PrefabMapping;
	public Action<CrossPromotion> OnCrossPromoClick { get; set; }
	private bool IsScrolling { get; set; }
	private List<GameObject> Cards { get; set; }
	private CarouselCrossPromoLogic CrossPromoCard { get; set; }

	private DateTime LastAdvanced { get; set; }
	/// <summary>
	/// This interval is both the coroutine's wait and the idle time required before an automatic
	/// advance.
	/// </summary>
	private static TimeSpan DisplayDuration = TimeSpan.FromSeconds(6.0);

	#region MonoBehaviour

	private void Start()
	{

	}

	#endregion

	#region Public Methods

	public void SetCrossPromoImage(CrossPromotion crossPromo, Texture2D texture)
	{
		if (CrossPromoCard != null)
		{
			CrossPromoCard.Config = crossPromo;
			CrossPromoCard.SetTexture(texture);
		}
	}

	public void Populate(List<LobbyCarouselItem> carouselItems)
	{
		if (carouselItems == null)
			return;
		// Populating runs at most once; later calls return without changes because Cards is
		// already set.
		if (Cards != null)
			return;
		if (ScrollArea == null)
			return;
		
		Cards = new List<GameObject>();
		float position = 0f;
		foreach(var item in carouselItems)
		{
			if (item == null)
				continue;
			GameObject prefab = null;
			foreach (CarouselPrefabMap map in PrefabMapping)
			{
				if (map.CarouselType == item.CarouselType)
				{
					prefab = map.Prefab;
					break;
				}
			}
			if (prefab == null)
			{
				Debug.LogError("Unable to find carousel prefab for " + item.CarouselType);
				continue;
			}

			if (!string.IsNullOrEmpty(item.Experiment))
			{
				int experimentValue = UserManager.Instance.GetExperiment(item.Experiment);
				if (item.Variant == -1)
				{
					//-1 means show if we're included in the experiment at all. so just check if we belong to any group
					if (experimentValue == 0)
						continue;
				}
				else
				{
					//otherwise, show if we match the variant
					if (item.Variant != experimentValue)
						continue;
				}
			}

			GameObject card = GameObject.Instantiate(prefab) as GameObject;
			card.transform.parent = ScrollArea.contentContainer.transform;
			// Kept cards sit Spacing apart in order, e.g. the third kept card at x = 36 with the
			// default 18.
			card.transform.localPosition = new Vector3(position, 0f, 0f);

			if (item.CarouselType == CarouselType.CrossPromo)
			{
				CrossPromotion crossPromo;
				if (!LobbyBaseBehaviour.TryGetCrossPromo(out crossPromo))
				{
					// The card is dropped before position advances, so a skipped card leaves no
					// gap.
					GameObject.Destroy(card);
					continue;
				}

				// Only the last kept cross-promo card is reachable through SetCrossPromoImage.
				CrossPromoCard = card.GetComponent<CarouselCrossPromoLogic>();
				if (CrossPromoCard != null)
				{
					CrossPromoCard.OnClick += (config) =>
						{
							StatsManager.Instance.LogEvent("clickCarousel", new Dictionary<string, object>
								{
									{"item", "CrossPromo"}
								});
							if (OnCrossPromoClick != null)
								OnCrossPromoClick(config);
						};
				}
			}
			else if (item.CarouselType == CarouselType.Sale)
			{
				if (SaleManager.Instance.ActiveSale == null)
				{
					GameObject.Destroy(card);
					continue;
				}

				SaleLobbyLogic sale = card.GetComponent<SaleLobbyLogic>();
				if (sale != null && sale.SaleButton != null)
				{
					sale.SaleButton.OnClick += () =>
						{
							StatsManager.Instance.LogEvent("clickCarousel", new Dictionary<string, object>
								{
									{"item", "Sale"}
								});
						};
				}
			}

			Cards.Add(card);
			position += Spacing;
		}

		if (ScrollArea != null)
		{
			// Each card is one page, so the page index equals the card index and the content
			// length is card count times Spacing.
			ScrollArea.PageSize = Spacing;
			ScrollArea.ContentLength = position;

			if (position > 0)
				StartCoroutine(UpdateCarousel());
		}

		if (LeftScrollArrow != null)
			LeftScrollArrow.OnClick += () => TryAdvancePage(-1);
		if (RightScrollArrow != null)
			RightScrollArrow.OnClick += () => TryAdvancePage(1);
	}

	#endregion

	#region Private Methods

	private IEnumerator UpdateCarousel()
	{
		while (true)
		{
			yield return new WaitForSeconds((float)DisplayDuration.TotalSeconds);

			// An arrow click within the last interval postpones the automatic step. Because the
			// check runs only every six seconds, a click at 5s makes the 6s check skip and the
			// next advance happen at 12s.
			if (DateTime.Now - LastAdvanced >= DisplayDuration)
				TryAdvancePage(1);
		}
	}

	private void TryAdvancePage(int direction)
	{
		// Requests are ignored while a tween is running, so rapid clicks don't stack.
		if (IsScrolling)
			return;
		if (Cards == null || Cards.Count == 0 || ScrollArea == null)
			return;

		Transform contentContainer = ScrollArea.contentContainer.transform;
		// Content is shifted left by page times PageSize, so x = -36 with PageSize 18 rounds to
		// page 2.
		int currentPage = (int)Mathf.Round(-contentContainer.localPosition.x / ScrollArea.PageSize);
		int nextPage = currentPage + direction;
		// Moving past the last card returns to page 0, and moving before the first goes to the
		// last.
		if (nextPage >= Cards.Count)
			nextPage = 0;
		if (nextPage < 0)
			nextPage = Cards.Count - 1;

		LastAdvanced = DateTime.Now;
		IsScrolling = true;
		// IsScrolling clears only when the 0.2-second tween completes.
		HOTween.To(contentContainer, 0.2f, new TweenParms()
				.Prop("localPosition", new Vector3(-nextPage * ScrollArea.PageSize, contentContainer.localPosition.y, contentContainer.localPosition.z))
				.OnComplete(t => this.IsScrolling = false));
	}

	#endregion

	/// <summary>
	/// Inspector entry pairing a carousel type with its prefab; Populate uses the first match.
	/// </summary>
	[Serializable]
	public class CarouselPrefabMap
	{
		public CarouselType CarouselType;
		public GameObject Prefab;
	}
}
