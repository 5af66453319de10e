using System;
using System.Collections.Generic;

namespace Engine
{
	/// <summary>
	/// The player: the level reached, the dates kept by key and the experiment variants held.
	/// </summary>
	public class User
	{
		public Level Level = new Level { LevelNum = 1 };
		public Dictionary<string, DateTime> Dates = new Dictionary<string, DateTime>();
		public Dictionary<string, int> Experiments = new Dictionary<string, int>();

		public void SetDate(string key, DateTime date)
		{
			Dates[key] = date;
		}
	}

	public class Level
	{
		public int LevelNum;
	}
}
