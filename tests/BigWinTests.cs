/*
 * Checks the big-win overlay tier by tier, and the map pins' lighting, by advancing frames with
 * Host.Run and reading which sprites are active. The tests also read the heartbeat tallies kept in
 * StatsManager and the values passed to BigWin's events. NewBigWin wires a fresh overlay with
 * empty audio sets, and Shown lists its active sprites by name. Heartbeat tallies live in a shared
 * singleton that keeps counting across tests, so each test compares against the count taken before
 * it fires.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BigWinTests
{
	private static BigWin NewBigWin()
	{
		BigWin bigWin = new GameObject("BigWin").AddComponent<BigWin>();
		bigWin.Big = new GameObject("Big").AddComponent<tk2dSprite>();
		bigWin.Mega = new GameObject("Mega").AddComponent<tk2dSprite>();
		bigWin.Epic = new GameObject("Epic").AddComponent<tk2dSprite>();
		bigWin.FiveOfAKind = new GameObject("FiveOfAKind").AddComponent<tk2dSprite>();
		bigWin.WinningText = new GameObject("WinningText").AddComponent<tk2dTextMesh>();
		// All four audio sets share one empty list.
		bigWin.BigAudio = bigWin.MegaAudio = bigWin.EpicAudio = bigWin.FiveOfAKindAudio = new List<AudioClip>();
		return bigWin;
	}

	private static string Shown(BigWin bigWin)
	{
		tk2dSprite[] sprites = { bigWin.Big, bigWin.Mega, bigWin.Epic, bigWin.FiveOfAKind };
		return string.Join(" ", sprites.Where(s => s.gameObject.activeSelf).Select(s => s.gameObject.name));
	}

	private static int Heartbeat(string key)
	{
		int count;
		// A key with no tally reads as 0, because TryGetValue leaves count at its default.
		StatsManager.Instance.Heartbeat.TryGetValue(key, out count);
		return count;
	}

	[Fact]
	public void MegaWinDropsBigThenMegaAndClearsThem()
	{
		BigWin bigWin = NewBigWin();
		int hits = 0;
		float music = 0f;
		bool shaken = false;
		bigWin.OnMusicPlayed += length => music = length;
		bigWin.OnShakeScreen += () => shaken = true;
		// The count is taken first because the tally is shared with every other test that fires a
		// mega win.
		int before = Heartbeat("MegaWin");

		// Traced for 3 s: the tally rises and the music length of 2 is reported at once, with Big
		// shown. The first hit comes by 0.5 s, Mega shows by 1.5 s, and by 3.3 s the second hit is
		// in and every sprite is hidden.
		bigWin.FireBigWin(3f, BigWinType.MegaWin, () => hits++);
		Assert.Equal(before + 1, Heartbeat("MegaWin"));
		Assert.Equal(2f, music);
		Assert.Equal("Big", Shown(bigWin));
		Host.Run(0.5f);
		Assert.Equal(1, hits);
		Host.Run(1f);
		Assert.True(bigWin.Mega.gameObject.activeSelf);
		Host.Run(1.8f);
		Assert.Equal(2, hits);
		Assert.Equal("", Shown(bigWin));

		// RaiseShake raises OnShakeScreen directly, outside any tier.
		bigWin.RaiseShake();
		Assert.True(shaken);
	}

	[Fact]
	public void FiveOfAKindDropsItsSpriteAlone()
	{
		BigWin bigWin = NewBigWin();
		// The tally key is 5OfAKind, not the enum name.
		int before = Heartbeat("5OfAKind");
		bigWin.FireBigWin(2f, BigWinType.FiveOfAKind, null);
		Assert.Equal(before + 1, Heartbeat("5OfAKind"));
		Assert.Equal("FiveOfAKind", Shown(bigWin));
	}

	[Fact]
	public void CancelBigWinHidesTheSpritesAndStopsTheNextTier()
	{
		BigWin bigWin = NewBigWin();
		// An epic win passes through Mega, which is up by 0.7 s. The win is cancelled mid-run.
		bigWin.FireBigWin(3f, BigWinType.EpicWin, null);
		Host.Run(0.7f);
		Assert.True(bigWin.Mega.gameObject.activeSelf);
		bigWin.CancelBigWin();
		Assert.Equal("", Shown(bigWin));
		// A further 0.6 s must not bring in the next tier after the cancel.
		Host.Run(0.6f);
		Assert.Equal("", Shown(bigWin));
	}

	private static tk2dSprite Pin(int level)
	{
		GameObject pin = new GameObject("Pin");
		tk2dSprite sprite = pin.AddComponent<tk2dSprite>();
		pin.AddComponent<MapDot>().Level = level;
		return sprite;
	}

	[Fact]
	public void MapDotsLightAfterTheirDelayUpToThePlayersLevel()
	{
		// At level 3, pin 2 is still unlit at 0.6 s and lit by 2.2 s. Pin 4 lies past the level
		// and never lights.
		UserManager.Instance.User.Level.LevelNum = 3;
		tk2dSprite reached = Pin(2);
		tk2dSprite beyond = Pin(4);
		Host.Run(0.6f);
		Assert.Null(reached.SpriteName);
		Host.Run(1.6f);
		Assert.Equal("lobby_pin_light", reached.SpriteName);
		Assert.Null(beyond.SpriteName);

		// Past level 5 the delays shrink so that the highest pin lights after 5 s.
		UserManager.Instance.User.Level.LevelNum = 20;
		// At level 20 pin 4 lights within 1.2 s, where at level 3 pin 2 was still dark at 0.6 s.
		tk2dSprite quick = Pin(4);
		Host.Run(1.2f);
		Assert.Equal("lobby_pin_light", quick.SpriteName);
	}
}
