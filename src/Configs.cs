/*
 * Plain settings holders. Most take their values through the constructor and expose them as
 * get-only properties, while FacebookGiftConfig, OpenGraphGift, VIPConfig, VIPTier and OOCv2Config
 * expose settable properties and ApplovinConfig holds nothing. None of them checks or transforms
 * its values, so whatever the caller passes, null included, is what the properties return.
 */
using System.Collections.Generic;

// The platform settings that PlatformConstants registers, each keeping what it is given.

public class FlurryConfig
{
	public string ApiKey { get; }
	public string SecondaryApiKey { get; }

	public FlurryConfig(string apiKey, string secondaryApiKey)
	{
		ApiKey = apiKey;
		SecondaryApiKey = secondaryApiKey;
	}
}

public class AdjustConfig
{
	public string AppToken { get; }

	public AdjustConfig(string appToken)
	{
		AppToken = appToken;
	}
}

public class AmplitudeConfig
{
	public string ApiKey { get; }
	public string SecondaryApiKey { get; }

	public AmplitudeConfig(string apiKey, string secondaryApiKey)
	{
		ApiKey = apiKey;
		SecondaryApiKey = secondaryApiKey;
	}
}

public class ParseConfig
{
	public string ApplicationId { get; }
	public string DotNetKey { get; }

	public ParseConfig(string applicationId, string dotNetKey)
	{
		ApplicationId = applicationId;
		DotNetKey = dotNetKey;
	}
}

public class BugsnagConfig
{
	public string ApiKey { get; }
	/// <summary>
	/// The severity comes from the Bugsnag type's nested enum, which has the single value Error.
	/// </summary>
	public Bugsnag.LogSeverity NotifyLevel { get; }

	public BugsnagConfig(string apiKey, Bugsnag.LogSeverity notifyLevel)
	{
		ApiKey = apiKey;
		NotifyLevel = notifyLevel;
	}
}

public class FacebookGiftConfig
{
	/// <summary>
	/// Settable, so the list can be assigned or replaced after construction; it stays null until
	/// then.
	/// </summary>
	public List<OpenGraphGift> Gifts { get; set; }
}

public class OpenGraphGift
{
	public string ObjectId { get; set; }
	public string Title { get; set; }
	public string Message { get; set; }
	public string Data { get; set; }
}

public class ChartboostConfig
{
	public string AppId { get; }
	public string AppSignature { get; }

	public ChartboostConfig(string appId, string appSignature)
	{
		AppId = appId;
		AppSignature = appSignature;
	}
}

public class TapjoyConfig
{
	public string AppId { get; }
	public string SecretKey { get; }

	public TapjoyConfig(string appId, string secretKey)
	{
		AppId = appId;
		SecretKey = secretKey;
	}
}

public class VIPConfig
{
	public int PointsEarnedPerDollar { get; set; }
	public int GrandFatherCreditsPerDollar { get; set; }
	/// <summary>
	/// The tiers array stays null until it is assigned; nothing here sorts it or checks it against
	/// PointRequirement.
	/// </summary>
	public VIPTier[] Tiers { get; set; }
}

public class VIPTier
{
	public string Name { get; set; }
	/// <summary>
	/// Stored as given; nothing here fixes whether 10 means ten percent or a factor.
	/// </summary>
	public float CreditBonusPercent { get; set; }
	public float DailyBonusPercent { get; set; }
	public int PointRequirement { get; set; }
}

public class GooglePaymentConfig
{
	public string LicensePublicKey { get; }

	public GooglePaymentConfig(string licensePublicKey)
	{
		LicensePublicKey = licensePublicKey;
	}
}

public class RateAppConfig
{
	public string Url { get; }

	public RateAppConfig(string url)
	{
		Url = url;
	}
}

public class ApplovinConfig
{
}

public class OOCv2Config
{
	/// <summary>
	/// A list of base PurchasePackage, so it can hold any of the package subclasses.
	/// </summary>
	public List<PurchasePackage> OOCv2PurchasePackage { get; set; }
}
