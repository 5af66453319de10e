/*
 * Handles clicks on the attached tk2d UI item. Each click records the current UTC time as the
 * rating date, logs two stats events and opens the configured rate URL.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarouselRateAppLogic : MonoBehaviour
{
	#region MonoBehaviour

	private void Start()
	{
		tk2dUIItem item = GetComponent<tk2dUIItem>();
		if (item != null)
			item.OnClick += this.OnClick;
	}

	#endregion

	private void OnClick()
	{
		RateAppConfig config = PlatformConstants.GetConfig<RateAppConfig>();
		// Without a platform config nothing is logged or recorded, so the click does nothing.
		if (config == null)
			return;

		StatsManager.Instance.LogEvent("clickCarousel", new Dictionary<string, object>() { { "item", "RateApp" } });

		UserManager.Instance.User.SetDate("LastRatingDate", System.DateTime.UtcNow);

		StatsManager.Instance.LogEvent("reviewRequestDialogAccept", StatsManager.Instance.BuildPlayerStateStats());

		Application.OpenURL(config.Url);
	}
}
