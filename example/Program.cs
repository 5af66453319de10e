// The start: a console program doing Unity's part and no more. It builds the scene that a scene file
// would hold, makes the calls that the rest of the game makes, presses what a player presses, runs
// the frames and prints what happens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the scene objects that Main builds so that Run can read their state after each stretch of
/// frames. clock adds up the seconds that Run has passed to Host.Run, and every printed line is
/// stamped with it.
/// </summary>
public static class Program
{
	private static float clock;
	private static BigWin bigWin;
	private static PlayingCard card;
	private static LobbyCarousel carousel;
	/// <summary>
	/// One sprite per map pin, for levels 1 to 4. Run prints the names of the pins whose sprite
	/// name is lobby_pin_light.
	/// </summary>
	private static List<tk2dSprite> pins = new List<tk2dSprite>();

	public static void Main()
	{
		Console.WriteLine("Store page: " + PlatformConstants.GetConfig<RateAppConfig>().Url);
		Console.WriteLine("Packages: " + string.Join(", ", PlatformConstants.GetPackageNames()));
		// Only the legacy packages carry a button index and an experiment variant. The package
		// list is therefore narrowed by type before variant 0's buttons are asked for.
		List<LegacyPurchasePackage> legacy = PlatformConstants.PurchaseManager.Packages.OfType<LegacyPurchasePackage>().ToList();
		Console.WriteLine("Store buttons of variant 0: " + string.Join(", ", legacy.GetPackagesWithExperimentVariant(0).Select(p => p.ButtonIndex + " " + p.Id)));

		// The player as the game loads them, the lobby's cross promotion and the sale now running.
		UserManager.Instance.User.Level.LevelNum = 3;
		// The carousel tests show that the cross-promotion and sale cards are left out when there
		// is no cross promotion or no active sale. Both are therefore set before Populate runs.
		LobbyBaseBehaviour.CrossPromo = new CrossPromotion();
		SaleManager.Instance.ActiveSale = PlatformConstants.Sales[0];

		// The scene: card prefabs, the carousel, the big win, the card test, map pins and a friend cell.
		GameObject prefabs = new GameObject("Prefabs");
		// The holder is inactive, so the template cards parented under it stay out of the running
		// scene. PrefabMapping below ties each template to its carousel type.
		prefabs.SetActive(false);
		GameObject rateApp = Card(prefabs, "RateAppCard");
		rateApp.AddComponent<CarouselRateAppLogic>();
		GameObject crossPromo = Card(prefabs, "CrossPromoCard");
		// The cross-promotion card needs a Renderer because CarouselCrossPromoLogic.SetTexture
		// writes the promoted image into that renderer's material.
		crossPromo.AddComponent<Renderer>();
		crossPromo.AddComponent<CarouselCrossPromoLogic>();
		GameObject sale = Card(prefabs, "SaleCard");
		// The sale button is the card's own tk2dUIItem, the same item that a tap on the card goes
		// through.
		sale.AddComponent<SaleLobbyLogic>().SaleButton = sale.GetComponent<tk2dUIItem>();

		carousel = new GameObject("Carousel").AddComponent<LobbyCarousel>();
		carousel.ScrollArea = carousel.gameObject.AddComponent<tk2dUIScrollableArea>();
		carousel.ScrollArea.contentContainer = new GameObject("Content");
		carousel.LeftScrollArrow = new GameObject("LeftArrow").AddComponent<tk2dUIItem>();
		carousel.RightScrollArrow = new GameObject("RightArrow").AddComponent<tk2dUIItem>();
		carousel.PrefabMapping = new[]
		{
			new LobbyCarousel.CarouselPrefabMap { CarouselType = CarouselType.RateApp, Prefab = rateApp },
			new LobbyCarousel.CarouselPrefabMap { CarouselType = CarouselType.CrossPromo, Prefab = crossPromo },
			new LobbyCarousel.CarouselPrefabMap { CarouselType = CarouselType.Sale, Prefab = sale }
		};
		// Taps on the cross-promotion card reach this handler with the card's CrossPromotion.
		carousel.OnCrossPromoClick = promo => Console.WriteLine("Cross promotion handed on to the lobby");

		bigWin = new GameObject("BigWin").AddComponent<BigWin>();
		bigWin.Big = new GameObject("Big").AddComponent<tk2dSprite>();
		bigWin.Mega = new GameObject("Mega").AddComponent<tk2dSprite>();
		bigWin.Epic = new GameObject("Epic").AddComponent<tk2dSprite>();
		bigWin.FiveOfAKind = new GameObject("FiveOfAKind").AddComponent<tk2dSprite>();
		bigWin.WinningText = new GameObject("WinningText").AddComponent<tk2dTextMesh>();
		// Each of these sets holds one clip, so a random pick from a set always lands on that
		// clip.
		bigWin.BigAudio = new List<AudioClip> { new AudioClip { name = "BigWin_Drop" } };
		bigWin.MegaAudio = new List<AudioClip> { new AudioClip { name = "MegaWin_Drop" } };
		bigWin.FiveOfAKindAudio = new List<AudioClip> { new AudioClip { name = "FiveOfAKind_Drop" } };
		// The music handler prints the length that BigWin passes to it. The shake handler fires
		// when RaiseShake is called in the hit callback below.
		bigWin.OnMusicPlayed += length => Console.WriteLine("Credit-roll music plays for " + length + " s");
		bigWin.OnShakeScreen += () => Console.WriteLine("The screen shakes");

		card = new GameObject("Card").AddComponent<PlayingCard>();
		card.Front = new GameObject("Front");
		card.Back = new GameObject("Back");
		// CardTest holds the card that a Flip press turns over. The presses are made with
		// Host.Press further down.
		new GameObject("CardTest").AddComponent<CardTest>().Card = card;

		// The player is at level 3. Following the map-dot tests, pins 1 to 3 light after their
		// delays and pin 4 stays dark.
		for (int level = 1; level <= 4; level++)
		{
			GameObject pin = new GameObject("Pin" + level);
			pins.Add(pin.AddComponent<tk2dSprite>());
			pin.AddComponent<MapDot>().Level = level;
		}

		FBFriendCell cell = new GameObject("FriendCell").AddComponent<FBFriendCell>();
		cell.Image = new GameObject("Picture").AddComponent<tk2dSprite>();
		cell.Name = new GameObject("Name").AddComponent<tk2dTextMesh>();
		cell.Checkbox = new GameObject("CheckBox").AddComponent<tk2dUIToggleButton>();
		// The picture is written to a temporary file and handed to the cell as a file URI, so it
		// loads from disk.
		string picture = Path.Combine(Path.GetTempPath(), "friend.png");
		File.WriteAllBytes(picture, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });

		// What the rest of the game calls.
		carousel.Populate(new List<LobbyCarouselItem>
		{
			new LobbyCarouselItem { CarouselType = CarouselType.RateApp },
			new LobbyCarouselItem { CarouselType = CarouselType.CrossPromo },
			new LobbyCarouselItem { CarouselType = CarouselType.Sale },
			new LobbyCarouselItem { CarouselType = CarouselType.RateApp, Experiment = "LobbyRateApp", Variant = 1 }
		});
		carousel.SetCrossPromoImage(LobbyBaseBehaviour.CrossPromo, new Texture2D { name = "promo.png" });
		Transform content = carousel.ScrollArea.contentContainer.transform;
		// Three cards are expected, at x = 0, 18 and 36 when the spacing is 18 as in the tests.
		// The fourth item asks for variant 1 of LobbyRateApp, but the player holds no variant, so
		// GetExperiment gives 0 and the item is dropped.
		for (int i = 0; i < content.childCount; i++)
			Console.WriteLine("Carousel card " + content.GetChild(i).gameObject.name + " at x = " + content.GetChild(i).localPosition.x);
		Console.WriteLine("Carousel content length " + carousel.ScrollArea.ContentLength);
		// The cell loads its picture over frames, so the texture is read only after the first Run.
		cell.Populate(new FBUser { Name = "Ada", ImageUrl = new Uri(picture).AbsoluteUri });
		// The callback runs at each tier's hit; the tests count two hits for a mega win. Each hit
		// raises the shake.
		bigWin.FireBigWin(4f, BigWinType.MegaWin, () =>
		{
			Console.WriteLine("The win hits");
			bigWin.RaiseShake();
		});

		Run(0.5f);
		Console.WriteLine("Friend " + cell.Name.text + ", picture " + cell.Image.GetComponent<Renderer>().material.mainTexture.name + ", checked " + cell.IsChecked());
		// The card tests see the card face up 5.3 s after a press. By the 6.5 s line the card has
		// turned.
		Host.Press("Flip");
		Run(1.5f);
		Run(2.5f);
		Run(2f);
		// In the carousel tests, each arrow click scrolls one page over about 0.3 s and wraps past
		// either end. Each Run(0.3f) waits out one scroll.
		carousel.RightScrollArrow.Click();
		Run(0.3f);
		carousel.RightScrollArrow.Click();
		Run(0.3f);
		carousel.LeftScrollArrow.Click();
		Run(0.3f);

		Console.WriteLine("The player taps the carousel's cards:");
		// The clicks log a clickCarousel event per card. The cross-promotion tap reaches
		// OnCrossPromoClick, and the rate-app tap opens the store page and records LastRatingDate.
		for (int i = 0; i < content.childCount; i++)
			content.GetChild(i).GetComponent<tk2dUIItem>().Click();

		bigWin.FireBigWin(2f, BigWinType.FiveOfAKind, null);
		Run(0.5f);
		// In the tests, cancelling hides every tier's sprite at once and stops the next tier from
		// dropping.
		bigWin.CancelBigWin();
		Console.WriteLine("Big win cancelled");
		// A second press turns the card back face down within the 5.5 s that follow.
		Host.Press("Flip");
		Run(5.5f);
	}

	/// <summary>
	/// Parents a named template card under the inactive holder and gives it the tk2dUIItem that
	/// receives its taps.
	/// </summary>
	private static GameObject Card(GameObject prefabs, string name)
	{
		GameObject card = new GameObject(name);
		card.transform.parent = prefabs.transform;
		card.AddComponent<tk2dUIItem>();
		return card;
	}

	/// <summary>
	/// Runs the frames, then prints what the scene shows.
	/// </summary>
	private static void Run(float seconds)
	{
		Host.Run(seconds);
		clock += seconds;
		tk2dSprite[] sprites = { bigWin.Big, bigWin.Mega, bigWin.Epic, bigWin.FiveOfAKind };
		Console.WriteLine(string.Format("-- {0:0.0} s: big win shows [{1}]; card {2}; carousel page {3}; pins lit [{4}]",
			clock,
			string.Join(" ", sprites.Where(s => s.gameObject.activeSelf).Select(s => s.gameObject.name)),
			card.FaceUp ? "face up" : "face down",
			(int)Mathf.Round(-carousel.ScrollArea.contentContainer.transform.localPosition.x / carousel.Spacing),
			string.Join(" ", pins.Where(p => p.SpriteName == "lobby_pin_light").Select(p => p.gameObject.name))));
	}
}
