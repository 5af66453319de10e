using System;
using System.Collections.Generic;

/// <summary>
/// A product of the store: its id, price in cents and the credits it gives.
/// </summary>
public class PurchasePackage
{
	public string Id { get; }
	public int Price { get; }
	public int Credits { get; }

	public PurchasePackage(string id, int price, int credits)
	{
		Id = id;
		Price = price;
		Credits = credits;
	}
}

/// <summary>
/// A package of the older store layout, shown on its button to the players of its experiment variant.
/// </summary>
public class LegacyPurchasePackage : PurchasePackage
{
	public int BaseCredits { get; }
	public int BonusPercent { get; }
	public int ButtonIndex { get; }
	public int ExperimentVariant { get; set; }

	public LegacyPurchasePackage(string id, int baseCredits, int credits, int bonusPercent, int price, int buttonIndex)
		: base(id, price, credits)
	{
		BaseCredits = baseCredits;
		BonusPercent = bonusPercent;
		ButtonIndex = buttonIndex;
	}
}

public class CreditPackage : PurchasePackage
{
	public CreditPackage(string id, int price, int credits)
		: base(id, price, credits)
	{
	}
}

public class SalePackage : PurchasePackage
{
	public int FullPrice { get; }

	public SalePackage(string id, int credits, int price, int fullPrice)
		: base(id, price, credits)
	{
		FullPrice = fullPrice;
	}
}

public class PurchaseManager
{
	public List<PurchasePackage> Packages { get; }

	public PurchaseManager(List<PurchasePackage> packages)
	{
		Packages = packages;
	}
}

/// <summary>
/// A sale: its discount, how many packages it offers, when it starts and how long it runs, and its sets of packages.
/// </summary>
public class Sale
{
	public string Id { get; }
	public string Name { get; }
	public float Discount { get; }
	public int PackageCount { get; }
	public TimeSpan Delay { get; }
	public TimeSpan Duration { get; }
	public List<List<SalePackage>> PackageSets { get; }

	public Sale(string id, string name, float discount, int packageCount, TimeSpan delay, TimeSpan duration, List<List<SalePackage>> packageSets)
	{
		Id = id;
		Name = name;
		Discount = discount;
		PackageCount = packageCount;
		Delay = delay;
		Duration = duration;
		PackageSets = packageSets;
	}
}
