/// <summary>
/// A card of the lobby carousel; with an Experiment, shown only to the players in its Variant (-1: in any variant).
/// </summary>
public class LobbyCarouselItem
{
	public CarouselType CarouselType;
	public string Experiment;
	public int Variant;
}
