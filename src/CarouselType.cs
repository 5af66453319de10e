/// <summary>
/// Kinds of lobby carousel card, each mapped to a template prefab.
/// </summary>
public enum CarouselType
{
	CrossPromo,
	Sale,
	RateApp
}
