/*
 * Plays the big-win celebration: a tiered banner sprite drops in while the winning-amount text
 * pulses and flashes, with sound for each tier. FireBigWin records a stat and stores the type,
 * duration and hit callback in fields. It then starts the BigWinAnimation coroutine by name, and
 * the coroutine reads those fields. The coroutine chains DropSpriteAndFlashNumbers and ClearSprite
 * calls, escalating Big to Mega to Epic, and times its waits so the last banner finishes clearing
 * at AnimTime. CancelBigWin stops that coroutine by the same name and hides every banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Engine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class BigWin : MonoBehaviour
{
    public tk2dSprite Big;
    public tk2dSprite Epic;
    public tk2dSprite Mega;
    public tk2dSprite FiveOfAKind;
    public tk2dTextMesh WinningText;
    public List<AudioClip> BigAudio;
    public List<AudioClip> MegaAudio;
    public List<AudioClip> EpicAudio;
    public List<AudioClip> FiveOfAKindAudio;

    public BigWinType WinType;
    public float AnimTime;
    public GameObject BigWinExplosion;

    private float winningTextFlash;

    /// <summary>
    /// Set by FireBigWin and handed to every drop in the coroutine, so the hit callback fires once
    /// for each tier shown.
    /// </summary>
    private System.Action ActionOnHit;

    /// <summary>
    /// HOTween tweens this property by its name string, so the setter runs on every tween step and
    /// pushes the value to the shader.
    /// </summary>
    public float WinningTextFlash
    {
        get { return winningTextFlash; }
        set
        {
            winningTextFlash = value;
            // Renderer.material gives this renderer its own material instance, so the _Amount
            // change affects only the winning text.
            WinningText.GetComponent<Renderer>().material.SetFloat("_Amount", value);
        }
    }

    public event Action OnShakeScreen;
    public event Action<float> OnMusicPlayed;
    public event Action OnAnimationHit;

    /// <summary>
    /// Timeline from sequence start: from 0 to 0.25 s the sprite slides from y 450 to 330 while
    /// fading from clear to white. At 0.25 s it lands, the callback fires, and the text grows to
    /// scale 25 while the flash rises to 0.5 by 0.375 s. Both then ease back to scale 20 and flash
    /// 0 by 0.625 s.
    /// </summary>
    public void DropSpriteAndFlashNumbers(tk2dSprite toDrop, System.Action actionOnHit)
    {
		toDrop.gameObject.SetActive (true);
        // Starts fully transparent and at rest scale, undoing any shrink or fade left by an
        // earlier ClearSprite.
        toDrop.color = new Color(1f, 1f, 1f, 0f);
        toDrop.transform.localScale = new Vector3(1f, 1f, 1f);
        toDrop.transform.localPosition = new Vector3(0, 450, 0);

        Sequence seq = new Sequence();
        seq.Insert(0.25f, HOTween.To(WinningText, 0.125f, new TweenParms().Prop("scale", new Vector3(25f, 25f, 25f)).Ease(EaseType.EaseOutQuad)));
        seq.Insert(0.375f, HOTween.To(WinningText, 0.25f, new TweenParms().Prop("scale", new Vector3(20f, 20f, 20f)).Ease(EaseType.EaseInQuad)));

        seq.Insert(0f, HOTween.To(toDrop.transform, 0.25f, new TweenParms().Prop("localPosition", new Vector3(0, 330f, 0)).Ease(EaseType.Linear)));
        seq.Insert(0f, HOTween.To(toDrop, 0.25f, new TweenParms().Prop("color", Color.white).Ease(EaseType.Linear)));

        seq.Insert(0.25f, HOTween.To(this, 0.125f, new TweenParms().Prop("WinningTextFlash", 0.5f).Ease(EaseType.EaseOutQuad)));
        seq.Insert(0.375f, HOTween.To(this, 0.25f, new TweenParms().Prop("WinningTextFlash", 0).Ease(EaseType.EaseInQuad)));

        if (actionOnHit != null)
            seq.InsertCallback(0.25f, () => { actionOnHit(); });

        seq.Play();
    }

    public void ClearSprite(tk2dSprite toClear)
    {
        // Three parallel 0.5 s tweens fade, shrink to 0.1 and drift toward (120, 50); only the
        // fade's completion deactivates the object, so it stays active until fully transparent.
        HOTween.To(toClear, 0.5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)).OnComplete(delegate { toClear.gameObject.SetActive(false); }));
        HOTween.To(toClear.transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(0.1f, 0.1f, 0.1f)));
        HOTween.To(toClear.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(120f, 50f, 0f)));
    }

    public void FireBigWin(float time, BigWinType type, System.Action actionOnHit)
    {
		// Records one heartbeat count under a key for each type; a type outside these four records
		// nothing but still animates.
		switch (type)
		{
		case BigWinType.BigWin:
			StatsManager.Instance.AppendHeartbeatStatsData("BigWin", string.Empty, 1);
			break;
		case BigWinType.MegaWin:
			StatsManager.Instance.AppendHeartbeatStatsData("MegaWin", string.Empty, 1);
			break;
		case BigWinType.EpicWin:
			StatsManager.Instance.AppendHeartbeatStatsData("EpicWin", string.Empty, 1);
			break;
		case BigWinType.FiveOfAKind:
			StatsManager.Instance.AppendHeartbeatStatsData("5OfAKind", string.Empty, 1);
			break;
		}

        WinType = type;
        AnimTime = time;
        ActionOnHit = actionOnHit;

        // Started by name string so CancelBigWin can stop it with StopCoroutine of the same name;
        // the coroutine reads WinType, AnimTime and ActionOnHit set just above.
        StartCoroutine("BigWinAnimation");
    }

    public IEnumerator BigWinAnimation()
    {
        float timePassed = 0f;
        float travelTime = 0.25f;

        // Resets all four banners to opaque and hidden before showing any, so leftovers from an
        // earlier or cancelled run do not show.
        List<tk2dSprite> sprites = new List<tk2dSprite> { Big, Epic, Mega, FiveOfAKind };

        foreach (var sprite in sprites)
        {
            sprite.color = new Color(1f, 1f, 1f, 1f);
            sprite.gameObject.SetActive(false);
        }

        if (WinType == BigWinType.FiveOfAKind)
        {
            SlotsAudioManager.Instance.PlayFromSet(FiveOfAKindAudio, 1f, 0);

            DropSpriteAndFlashNumbers(FiveOfAKind, ActionOnHit);
        }
        else
        {
            DropSpriteAndFlashNumbers(Big, ActionOnHit);
            SlotsAudioManager.Instance.PlayFromSet(BigAudio, 1f, 0);


            // EpicWin also passes this block, so an epic win shows Big, then Mega, then Epic.
            if (WinType == BigWinType.MegaWin || WinType == BigWinType.EpicWin)
            {
                AudioClip rollup = Resources.Load("Audio/CreditRoll_MusicLoop") as AudioClip;
                // The returned length is forwarded to OnMusicPlayed listeners below.
                float length = SlotsAudioManager.Instance.Play(rollup, 1f, 0, AnimTime - 1f);

                if (OnMusicPlayed != null)
                    OnMusicPlayed(length);

                float baseTime = 0f;

                // Worked example with AnimTime 6: Mega waits 6 / 2 - 0.5 = 2.5 s here, while Epic
                // waits 6 / 3 - 0.5 = 1.5 s here and again in the next block.
                if (WinType == BigWinType.MegaWin)
                    baseTime = AnimTime / 2f - travelTime * 2;
                else
                    baseTime = AnimTime / 3f - travelTime * 2;

                yield return new WaitForSeconds(baseTime);
                timePassed += baseTime;

                ClearSprite(Big);
                DropSpriteAndFlashNumbers(Mega, ActionOnHit);
                SlotsAudioManager.Instance.PlayFromSet(MegaAudio, 1f, 0);
            }

            if (WinType == BigWinType.EpicWin)
            {
                float baseTime = AnimTime / 3f - travelTime * 2;

                yield return new WaitForSeconds(baseTime);

                timePassed += baseTime;

                ClearSprite(Mega);
                DropSpriteAndFlashNumbers(Epic, ActionOnHit);
                SlotsAudioManager.Instance.PlayFromSet(EpicAudio, 1f, 0);
            }
        }

        // Subtracting 0.5 for the flash wait below and 0.5 for ClearSprite's fade makes the last
        // banner vanish at AnimTime: for Mega with AnimTime 6, 2.5 + 2.5 + 0.5 + 0.5 = 6.
        yield return new WaitForSeconds(AnimTime - 0.5f - 0.5f - timePassed);

        Sequence seq = new Sequence();
        seq.Insert(0f, HOTween.To(this, 0.125f, new TweenParms().Prop("WinningTextFlash", 0.5f).Ease(EaseType.EaseOutQuad)));
        seq.Insert(0.125f, HOTween.To(this, 0.25f, new TweenParms().Prop("WinningTextFlash", 0).Ease(EaseType.EaseInQuad)));
        seq.Play();

        yield return new WaitForSeconds(0.5f);

        ClearSprites();
    }

    public void ClearSprites()
    {
        // Clears only the final banner for the tier; earlier tiers were already cleared when the
        // next one dropped.
        switch (WinType)
        {
            case BigWinType.FiveOfAKind:
                ClearSprite(FiveOfAKind);
                break;
            case BigWinType.BigWin:
                ClearSprite(Big);
                break;
            case BigWinType.MegaWin:
                ClearSprite(Mega);
                break;
            case BigWinType.EpicWin:
                ClearSprite(Epic);
                break;
        }
    }

    /// <summary>
    /// Public trigger for OnShakeScreen; the null check skips the call when nothing has subscribed.
    /// </summary>
    public void RaiseShake()
    {
        if (OnShakeScreen != null)
            OnShakeScreen();
    }

    public void CancelBigWin()
    {
		// HOTween tweens are not tied to this coroutine, so stopping it halts only the remaining
		// waits and tier steps.
		StopCoroutine("BigWinAnimation");

        List<tk2dSprite> sprites = new List<tk2dSprite> { Big, Epic, Mega, FiveOfAKind };

        foreach (var sprite in sprites)
        {
            sprite.color = new Color(1f, 1f, 1f, 1f);
            sprite.gameObject.SetActive(false);
        }
    }
}
