/// <summary>
/// Holds the sale now running; null when none runs.
/// </summary>
public class SaleManager
{
	public static readonly SaleManager Instance = new SaleManager();

	public Sale ActiveSale { get; set; }
}
