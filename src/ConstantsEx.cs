/*
 * Selects the purchase packages for one experiment variant and orders them by button index.
 */
using System.Collections.Generic;

public static class ConstantsEx
{
	public static List<LegacyPurchasePackage> GetPackagesWithExperimentVariant(this List<LegacyPurchasePackage> allPackages, int variant)
	{
		List<LegacyPurchasePackage> r = allPackages.FindAll(p => p.ExperimentVariant == variant);
		// Sorts only the new list from FindAll, so the input list keeps its order.
		r.Sort((a, b) => a.ButtonIndex.CompareTo(b.ButtonIndex));
		return r;
	}
}
