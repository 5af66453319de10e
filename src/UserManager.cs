using Engine;

/// <summary>
/// Holds the player, a new player at level 1 until the game loads one.
/// </summary>
public class UserManager
{
	public static readonly UserManager Instance = new UserManager();

	public User User = new User();

	/// <summary>
	/// The variant that the player holds in the experiment; 0 when none.
	/// </summary>
	public int GetExperiment(string name)
	{
		int variant;
		User.Experiments.TryGetValue(name, out variant);
		return variant;
	}
}
