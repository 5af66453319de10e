/// <summary>
/// Free credits that bring the player back; Init keeps its values and returns the incentive.
/// </summary>
public class Incentive
{
	public int Credits { get; protected set; }
}

public class RetentionIncentive : Incentive
{
	public int Days { get; private set; }
	public int NotificationId { get; private set; }

	public RetentionIncentive Init(int days, int credits, int notificationId)
	{
		Days = days;
		Credits = credits;
		NotificationId = notificationId;
		return this;
	}
}

public class NoonIncentive : Incentive
{
	public NoonIncentive Init(int credits)
	{
		Credits = credits;
		return this;
	}
}
