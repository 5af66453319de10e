/// <summary>
/// Another game that the lobby promotes.
/// </summary>
public class CrossPromotion
{
}
