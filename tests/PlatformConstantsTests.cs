/*
 * Checks PlatformConstants' fixed data: config lookup by type, the package name list, and
 * filtering legacy packages by experiment variant.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlatformConstantsTests
{
	[Fact]
	public void GetConfigGivesTheConfigOfThatTypeOrNull()
	{
		Assert.Equal("market://details?id=com.CalreTro.SlotsInferno", PlatformConstants.GetConfig<RateAppConfig>().Url);
		// GetConfig returns null rather than throwing when it holds no config of the requested
		// type.
		Assert.Null(PlatformConstants.GetConfig<CrossPromotion>());
	}

	[Fact]
	public void GetPackageNamesListsEveryPackage()
	{
		string[] names = PlatformConstants.GetPackageNames();
		Assert.Equal(12, names.Length);
		Assert.Equal("si_credits_4000000_9999b", names[0]);
		Assert.Equal("si_snack", names[11]);
	}

	[Fact]
	public void PackagesOfAVariantComeOrderedByButtonIndex()
	{
		// The list is reversed before filtering, so the assertion below checks ordering by
		// ButtonIndex on input that is not in its stored order.
		List<LegacyPurchasePackage> legacy = PlatformConstants.PurchaseManager.Packages.OfType<LegacyPurchasePackage>().Reverse().ToList();
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, legacy.GetPackagesWithExperimentVariant(0).Select(p => p.ButtonIndex));
		Assert.Empty(legacy.GetPackagesWithExperimentVariant(1));
	}
}
