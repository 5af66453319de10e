/// <summary>
/// Holds the user-facing text for incentive notifications, the rate-the-app prompt and the
/// high-roller entry message as public static fields. Each incentive has a title, a subtitle and a
/// combined form that repeats both joined by a space, so editing one part means editing the
/// combined string too.
/// </summary>
public class GameStrings
{
	public static string DailyBonusIncentiveTitle = "Your coin bonus is ready to collect!";
	public static string DailyBonusIncentiveSubtitle = "Log in to get your free coins now!";
	public static string DailyBonusIncentiveTitleAndSub = "Your coin bonus is ready to collect! Log in to get your free coins now!";
	
	/// <summary>
	/// {0} is a composite-format placeholder, so these strings must go through string.Format with
	/// the credit amount.
	/// </summary>
	public static string RetentionIncentiveTitle = "You won {0} FREE bonus credits!";
	public static string RetentionIncentiveSubtitle = "Log in now to receive your free gift!";
	public static string RetentionIncentiveTitleAndSub = "You won {0} FREE bonus credits! Log in now to receive your free gift!";

	public static string NoonIncentiveTitle = "Thanks for playing Slots Jackpot Inferno!";
	/// <summary>
	/// The 250 here matches the value passed to NoonIncentive in PlatformConstants.
	/// </summary>
	public static string NoonIncentiveSubtitle = "Play now and receive 250 free credits!";
	public static string NoonIncentiveTitleAndSub = "Thanks for playing Slots Jackpot Inferno! Play now and receive 250 free credits!";

	public static string SaleIncentiveTitle = "A sale just started!";
	public static string SaleIncentiveSubtitle = "Play now for great deals on credits!";
	public static string SaleIncentiveTitleAndSub = "A sale just started! Play now for great deals on credits!";
	
	public static string RateAppDialogText = "Please let us know what you think of our game! How would you rate Slots Jackpot Inferno?";
	public static string RateAppFeedbackText = "If you have any suggestions or trouble with the game, please contact us!";
	public static string RateAppRequestText1 = "If you love Slots Jackpot Inferno, please write a review!";
	public static string RateAppRequestText2 = "5 Star reviews help us keep free updates coming.";

	/// <summary>
	/// {0} takes the required credit count.
	/// </summary>
	public static string HighRollerRequirementText = "You require at least {0} credits to enter the High Roller Slot Machine.";

}
