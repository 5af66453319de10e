using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Engine;

/// <summary>
/// The game's statistics. The analytics services that receive them are not part of these scripts:
/// events and heartbeat tallies are written to the log.
/// </summary>
public class StatsManager
{
	public static readonly StatsManager Instance = new StatsManager();

	public Dictionary<string, int> Heartbeat = new Dictionary<string, int>();

	public void LogEvent(string name, Dictionary<string, object> parameters)
	{
		Debug.Log("Event " + name + ": " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
	}

	/// <summary>
	/// Adds count to the heartbeat tally of key (qualified by value, where there is one).
	/// </summary>
	public void AppendHeartbeatStatsData(string key, string value, int count)
	{
		string tally = key + value;
		int total;
		Heartbeat.TryGetValue(tally, out total);
		Heartbeat[tally] = total + count;
		Debug.Log("Heartbeat " + tally + ": " + Heartbeat[tally]);
	}

	public Dictionary<string, object> BuildPlayerStateStats()
	{
		User user = UserManager.Instance.User;
		Dictionary<string, object> stats = new Dictionary<string, object> { { "level", user.Level.LevelNum } };
		foreach (KeyValuePair<string, DateTime> date in user.Dates)
			stats[date.Key] = date.Value;
		foreach (KeyValuePair<string, int> experiment in user.Experiments)
			stats[experiment.Key] = experiment.Value;
		return stats;
	}
}
