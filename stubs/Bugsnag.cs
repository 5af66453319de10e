// Stand-in for the Bugsnag crash reporter's Unity notifier, which no registry serves: only the
// severity that PlatformConstants hands to BugsnagConfig. Nothing is reported.
public class Bugsnag
{
	public enum LogSeverity
	{
		Error
	}
}
