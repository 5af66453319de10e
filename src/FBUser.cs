/// <summary>
/// A Facebook friend of the player.
/// </summary>
public class FBUser
{
	public string Name { get; set; }
	public string ImageUrl { get; set; }
}
