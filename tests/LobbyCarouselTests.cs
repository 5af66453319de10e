/*
 * Checks the lobby carousel's layout, paging, automatic advance and card taps. Populated builds
 * the carousel as a scene would: an inactive holder of template cards, one per type with the
 * components that type needs, mapped in PrefabMapping. The constructor sets a cross promotion and
 * the first sale as active before each test, since the carousel leaves those cards out without
 * them, and both are static and shared across tests. Cards and Page read the content container's
 * children and its x offset, which is how layout and scrolling are observed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LobbyCarouselTests
{
	private static LobbyCarousel.CarouselPrefabMap Map(GameObject prefabs, CarouselType type)
	{
		// Templates are named after their type, so the laid-out cards read as RateApp, CrossPromo
		// and Sale in Cards.
		GameObject card = new GameObject(type.ToString());
		card.transform.parent = prefabs.transform;
		card.AddComponent<tk2dUIItem>();
		if (type == CarouselType.RateApp)
			card.AddComponent<CarouselRateAppLogic>();
		if (type == CarouselType.CrossPromo)
		{
			card.AddComponent<Renderer>();
			card.AddComponent<CarouselCrossPromoLogic>();
		}
		if (type == CarouselType.Sale)
			card.AddComponent<SaleLobbyLogic>().SaleButton = card.GetComponent<tk2dUIItem>();
		return new LobbyCarousel.CarouselPrefabMap { CarouselType = type, Prefab = card };
	}

	private static LobbyCarousel Populated(params LobbyCarouselItem[] items)
	{
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		LobbyCarousel carousel = new GameObject("Carousel").AddComponent<LobbyCarousel>();
		carousel.ScrollArea = carousel.gameObject.AddComponent<tk2dUIScrollableArea>();
		carousel.ScrollArea.contentContainer = new GameObject("Content");
		carousel.LeftScrollArrow = new GameObject("Left").AddComponent<tk2dUIItem>();
		carousel.RightScrollArrow = new GameObject("Right").AddComponent<tk2dUIItem>();
		carousel.PrefabMapping = new[] { Map(prefabs, CarouselType.RateApp), Map(prefabs, CarouselType.CrossPromo), Map(prefabs, CarouselType.Sale) };
		// With no items given, the carousel gets one of each type in the order RateApp,
		// CrossPromo, Sale.
		carousel.Populate(new List<LobbyCarouselItem>(items.Length > 0 ? items : new[] { Item(CarouselType.RateApp), Item(CarouselType.CrossPromo), Item(CarouselType.Sale) }));
		return carousel;
	}

	/// <summary>
	/// By default an item has no experiment, so it is shown to every player.
	/// </summary>
	private static LobbyCarouselItem Item(CarouselType type, string experiment = null, int variant = 0)
	{
		return new LobbyCarouselItem { CarouselType = type, Experiment = experiment, Variant = variant };
	}

	private static string Cards(LobbyCarousel carousel)
	{
		Transform content = carousel.ScrollArea.contentContainer.transform;
		List<string> cards = new List<string>();
		for (int i = 0; i < content.childCount; i++)
			cards.Add(content.GetChild(i).gameObject.name + "@" + content.GetChild(i).localPosition.x);
		return string.Join(" ", cards);
	}

	private static float Page(LobbyCarousel carousel)
	{
		return carousel.ScrollArea.contentContainer.transform.localPosition.x;
	}

	public LobbyCarouselTests()
	{
		LobbyBaseBehaviour.CrossPromo = new CrossPromotion();
		SaleManager.Instance.ActiveSale = PlatformConstants.Sales[0];
	}

	[Fact]
	public void PopulateLaysOutTheCardsThatThePlayerIsShown()
	{
		// The player holds variant 2 of LobbyTest. The plain RateApp, the -1 CrossPromo and the
		// variant-2 Sale are kept, while variant 1 is dropped. NotJoined is dropped even at -1, so
		// -1 still needs the player to hold some variant.
		UserManager.Instance.User.Experiments["LobbyTest"] = 2;
		LobbyCarousel carousel = Populated(
			Item(CarouselType.RateApp),
			Item(CarouselType.CrossPromo, "LobbyTest", -1),
			Item(CarouselType.Sale, "LobbyTest", 2),
			Item(CarouselType.RateApp, "LobbyTest", 1),
			Item(CarouselType.RateApp, "NotJoined", -1));
		// With a spacing of 18, the three cards sit at 0, 18 and 36, the page size is one spacing,
		// and the content length is 3 × 18 = 54.
		Assert.Equal("RateApp@0 CrossPromo@18 Sale@36", Cards(carousel));
		Assert.Equal(18f, carousel.ScrollArea.PageSize);
		Assert.Equal(54f, carousel.ScrollArea.ContentLength);

		// With no promotion and no sale, only RateApp remains and the length shrinks to 18.
		LobbyBaseBehaviour.CrossPromo = null;
		SaleManager.Instance.ActiveSale = null;
		LobbyCarousel bare = Populated();
		Assert.Equal("RateApp@0", Cards(bare));
		Assert.Equal(18f, bare.ScrollArea.ContentLength);
	}

	[Fact]
	public void ArrowsScrollAPageAndWrapAround()
	{
		LobbyCarousel carousel = Populated();
		// Left from the first page wraps to the last, at -36. Right from there wraps back to 0,
		// and a further right moves to -18.
		carousel.LeftScrollArrow.Click();
		Host.Run(0.3f);
		Assert.Equal(-36f, Page(carousel));
		carousel.RightScrollArrow.Click();
		Host.Run(0.3f);
		Assert.Equal(0f, Page(carousel));
		carousel.RightScrollArrow.Click();
		Host.Run(0.3f);
		Assert.Equal(-18f, Page(carousel));
	}

	[Fact]
	public void CarouselAdvancesByItselfEverySixSeconds()
	{
		LobbyCarousel carousel = Populated();
		// The carousel is still on its first page at 5.5 s and has moved one page by 6.5 s.
		Host.Run(5.5f);
		Assert.Equal(0f, Page(carousel));
		Host.Run(1f);
		Assert.Equal(-18f, Page(carousel));
	}

	[Fact]
	public void CardClicksAreLoggedAndHandedOn()
	{
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		LobbyCarousel carousel = Populated();
		CrossPromotion clicked = null;
		carousel.OnCrossPromoClick = promo => clicked = promo;
		Texture2D image = new Texture2D();
		carousel.SetCrossPromoImage(LobbyBaseBehaviour.CrossPromo, image);
		Host.Run(0.1f);
		Transform content = carousel.ScrollArea.contentContainer.transform;
		// Child 1 is the cross-promotion card, given the layout order, and SetCrossPromoImage puts
		// the texture in its renderer's material.
		Assert.Same(image, content.GetChild(1).GetComponent<Renderer>().material.mainTexture);

		content.GetChild(1).GetComponent<tk2dUIItem>().Click();
		Assert.Same(LobbyBaseBehaviour.CrossPromo, clicked);
		content.GetChild(2).GetComponent<tk2dUIItem>().Click();
		content.GetChild(0).GetComponent<tk2dUIItem>().Click();
		string printed = log.ToString();
		Assert.Contains("Event clickCarousel: item=CrossPromo", printed);
		Assert.Contains("Event clickCarousel: item=Sale", printed);
		Assert.Contains("Event clickCarousel: item=RateApp", printed);
		// A rate-app tap logs an accept event with the player's level, opens the store page and
		// records LastRatingDate.
		Assert.Contains("Event reviewRequestDialogAccept: level=", printed);
		Assert.Contains("OpenURL: market://details?id=com.CalreTro.SlotsInferno", printed);
		// The date must be recent, since the tap just set it to the current UTC time.
		Assert.True(DateTime.UtcNow - UserManager.Instance.User.Dates["LastRatingDate"] < TimeSpan.FromMinutes(1));
	}
}
