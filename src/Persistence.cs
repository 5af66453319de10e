/// <summary>
/// A store of the player's data; PlatformConstants lists the ones the game uses.
/// </summary>
public interface IPersistence
{
}

public class LocalFilePersistence : IPersistence
{
}
