/*
 * Static game configuration: app identifiers, remote paths, purchase packages handed to a
 * PurchaseManager, timed sales, starting credits, persistence, and retention and noon incentives.
 * Field initializers build these in textual order. The static constructor then fills
 * PlatformConfigs with one config object per external service or feature. Callers fetch a config
 * by its exact type through GetConfig and the product ids through GetPackageNames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Engine;

public class PlatformConstants
{
    public static string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    public static string FACEBOOK_STAGING_APP_ID = "YOUR_FACEBOOK_STAGING_APP_ID";
	public static string FACEBOOK_LIKE_URL = "https://www.facebook.com/pages/Jackpot-Inferno-Casino-Slots-Community/1542308226046672";

    public static string APP_PREFIX = "si";
	public static string LINK_SCHEME = "slotsinferno";
	
    public static string GAME_VERSION = "1.7.1";
    public static string STATS_GAME_VERSION = "1.7.1";
    public static string APP_TYPE = "slots";
    public static string REMOTE_BASE = "http://s3-us-west-1.amazonaws.com/calretro";
    /// <summary>
    /// Static field initializers run in declaration order, so REMOTE_BASE, like APP_PREFIX for the
    /// packages below, must stay declared above its users or they would read null.
    /// </summary>
    public static string REMOTE_GAME_BASE = REMOTE_BASE + "/SlotsInferno";

    public static string SUPPORT_EMAIL = "slotsinfernosupport@game-studio.example";
    public static string SUPPORT_FAQ = "https://support.game-studio.example/hc/en-us";

    public static string HIGHEST_WIN_LEADERBOARD_NAME = "SIHighestWinLeaderboard";
    
    #region IAP
    /// <summary>
    /// Each id embeds its credits and price, here 13000 and 499, matching the third and fifth
    /// arguments; these shared instances are reused in the PurchaseManager list and OOCv2Packages.
    /// </summary>
    private static LegacyPurchasePackage legacyPackage499 = new LegacyPurchasePackage(APP_PREFIX + "_credits_13000_499b", 7500, 13000, 30, 499, 4);
    private static LegacyPurchasePackage legacyPackage999 = new LegacyPurchasePackage(APP_PREFIX + "_credits_90000_999b", 15000, 90000, 50, 999, 3);
    private static LegacyPurchasePackage legacyPackage1999 = new LegacyPurchasePackage(APP_PREFIX + "_credits_450000_1999b", 30000, 450000, 125, 1999, 2);

    /// <summary>
    /// The legacy packages carry a final argument from 0 for the largest to 5 for the smallest;
    /// each CreditPackage repeats a legacy price and credit pair, for example 9999 and 4000000.
    /// </summary>
    public static PurchaseManager PurchaseManager = new PurchaseManager(new List<PurchasePackage>
	{
		new LegacyPurchasePackage(APP_PREFIX + "_credits_4000000_9999b", 150000, 4000000, 300, 9999, 0),
		new LegacyPurchasePackage(APP_PREFIX + "_credits_1000000_4999b", 75000, 1000000, 150, 4999, 1),
        legacyPackage1999,
        legacyPackage999,
		legacyPackage499,
		new LegacyPurchasePackage(APP_PREFIX + "_credits_3000_199b", 3000, 3000, 0, 199, 5),
		new CreditPackage(APP_PREFIX + "_highestroller", 9999, 4000000),
		new CreditPackage(APP_PREFIX + "_highroller", 4999, 1000000),
		new CreditPackage(APP_PREFIX + "_popular", 1999, 450000),
		new CreditPackage(APP_PREFIX + "_spinning", 999, 90000),
		new CreditPackage(APP_PREFIX + "_ante", 499, 13000),
		new CreditPackage(APP_PREFIX + "_snack", 199, 3000)
	});

    /// <summary>
    /// Ids name the credits and the sale price; the last argument is the higher figure, for example
    /// 1199 against 1999, which is 60 percent of it and matches the 0.40 in the sale below.
    /// </summary>
    private static SalePackage saleForty1199 = new SalePackage(APP_PREFIX + "_credits_450000_1199_sale40off", 450000, 1199, 1999);
    private static SalePackage saleForty1999 = new SalePackage(APP_PREFIX + "_credits_750000_1999_sale40off", 750000, 1999, 3499);
    private static SalePackage saleForty2999 = new SalePackage(APP_PREFIX + "_credits_1000000_2999_sale40off", 1000000, 2999, 4999);
    private static SalePackage saleForty9999 = new SalePackage(APP_PREFIX + "_credits_6750000_9999_sale40off", 6750000, 9999, 16999);

    /// <summary>
    /// The sale holds two package lists that share the 1199 and 9999 entries and differ only in the
    /// middle one.
    /// </summary>
    public static List<Sale> Sales = new List<Sale>
    {
        new Sale("Sale40Off2", "Sale40Off2", 0.40f, 3, new TimeSpan(1, 0, 0), new TimeSpan(48, 0, 0), new List<List<SalePackage>>
        {
            new List<SalePackage> { saleForty1199, saleForty2999, saleForty9999 },
			new List<SalePackage> { saleForty1199, saleForty1999, saleForty9999 }
        })
    };

	public static List<PurchasePackage> OOCv2Packages = new List<PurchasePackage>
	{
		legacyPackage499,
		legacyPackage1999,
		saleForty1999,
		saleForty1999
	};

	#endregion

    public static double StartingCredits = 500;
	public static IPersistence[] Persistence = new IPersistence[] { new LocalFilePersistence() };
 
	/// <summary>
	/// Filled by the static constructor, which runs after all field initializers, so the lists it
	/// references, such as OOCv2Packages, already exist.
	/// </summary>
	private static List<object> PlatformConfigs = new List<object>();
	public static List<Incentive> RetentionIncentives = new List<Incentive>
	{
		new RetentionIncentive().Init(1, 500, 11000),
		new RetentionIncentive().Init(2, 500, 12000),
		new RetentionIncentive().Init(3, 500, 13000),
		new RetentionIncentive().Init(5, 1000, 14000),
		new RetentionIncentive().Init(7, 2000, 15000),
	};

	/// <summary>
	/// The 250 must agree with the noon notification text in GameStrings.
	/// </summary>
	public static Incentive AfterNoonIncentive = new NoonIncentive().Init(250);

	static PlatformConstants()
	{
		PlatformConfigs.Add(new FlurryConfig("YOUR_FLURRY_API_KEY", "YOUR_FLURRY_SECONDARY_API_KEY"));
		PlatformConfigs.Add(new AdjustConfig("YOUR_ADJUST_APP_TOKEN"));
		PlatformConfigs.Add(new AmplitudeConfig("YOUR_AMPLITUDE_API_KEY", "YOUR_AMPLITUDE_SECONDARY_API_KEY"));
		PlatformConfigs.Add(new ParseConfig("YOUR_PARSE_APPLICATION_ID", "YOUR_PARSE_DOTNET_KEY"));
		PlatformConfigs.Add(new BugsnagConfig("YOUR_BUGSNAG_API_KEY", Bugsnag.LogSeverity.Error));
		
		PlatformConfigs.Add(new FacebookGiftConfig() {
			Gifts = new List<OpenGraphGift> {
				new OpenGraphGift {
					ObjectId = "YOUR_OPEN_GRAPH_OBJECT_ID",
					Title = "Send Credits to your friends",
					Message = "Gift free credits to your friends",
					Data = "{\"type\":\"credits\"}"
				}
			}
		});
		PlatformConfigs.Add(new ChartboostConfig("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE"));
		PlatformConfigs.Add(new TapjoyConfig("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY"));
		// Tiers rise by PointRequirement from 0 to 1000000, with both bonus values climbing
		// together from 0 to 0.75.
		PlatformConfigs.Add(new VIPConfig {
			PointsEarnedPerDollar = 100,
			GrandFatherCreditsPerDollar = 0,
			Tiers = new VIPTier[] {
				new VIPTier { Name = "Bronze", CreditBonusPercent = 0, DailyBonusPercent = 0, PointRequirement = 0 },
				new VIPTier { Name = "Silver", CreditBonusPercent = 0.1f, DailyBonusPercent = 0.1f, PointRequirement = 1000 },
				new VIPTier { Name = "Gold", CreditBonusPercent = 0.2f, DailyBonusPercent = 0.2f, PointRequirement = 4000 },
				new VIPTier { Name = "Sapphire", CreditBonusPercent = 0.3f, DailyBonusPercent = 0.3f, PointRequirement = 20000 },
				new VIPTier { Name = "Emerald", CreditBonusPercent = 0.4f, DailyBonusPercent = 0.4f, PointRequirement = 50000 },
				new VIPTier { Name = "Diamond", CreditBonusPercent = 0.5f, DailyBonusPercent = 0.5f, PointRequirement = 100000 },
				new VIPTier { Name = "Black", CreditBonusPercent = 0.75f, DailyBonusPercent = 0.75f, PointRequirement = 1000000 },
			},
		});
		PlatformConfigs.Add(new GooglePaymentConfig("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY"));
		PlatformConfigs.Add(new RateAppConfig("market://details?id=com.CalreTro.SlotsInferno"));		
		PlatformConfigs.Add(new ApplovinConfig());
		// Assigns the same list object as OOCv2Packages, not a copy, so changes made through
		// either are seen by both.
		PlatformConfigs.Add(new OOCv2Config
		{
			OOCv2PurchasePackage = OOCv2Packages
		});
	}

	/// <summary>
	/// Matches on exact runtime type, so a subclass instance is never returned for its base type;
	/// returns the first match, or null when no config of that type was added.
	/// </summary>
	public static ConfigType GetConfig<ConfigType>() where ConfigType : class
	{
		if (PlatformConfigs == null) return null;
		Type t = typeof(ConfigType);
		return PlatformConfigs.FirstOrDefault(config => config.GetType() == t) as ConfigType;
	}

	public static string[] GetPackageNames()
	{
		// Projects each package's Id into a new array, in the order Packages enumerates them.
		return PurchaseManager.Packages.Select(p => p.Id).ToArray();
	}
}
