/*
 * Plays menu and gameplay music playlists and event-driven sound effects. Start subscribes to game
 * bus events and begins menu music. It then polls every 3 seconds to advance whichever playlist
 * matches the game state once its current track stops. Track changes fade in over 3 seconds to the
 * saved "musicVolume" preference, which defaults to 0.5; gameplay music uses half that.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class AudioControl : BaseGameSystem
{
	/// <summary>
	/// Indexes into musicTracks and musicTracksGameplay respectively; each wraps to 0 after the
	/// last track.
	/// </summary>
	public int currentMusicTrack;
	public int currentMusicTrackGameplay;
	public List<AudioSource> musicTracks = new List<AudioSource>();
	public List<AudioSource> musicTracksGameplay = new List<AudioSource>();

	/// <summary>
	/// Read by PlaySoundForDamageType at the damage type's integer value plus one.
	/// </summary>
	public List<AudioClip> damageTypeAudioClips = new List<AudioClip>();
	public AudioClip attackMeleeClip;
	public AudioClip attackMeleeClip2;
	public AudioClip attackRangedClip;


	#region START & UPDATE
	void Start()
	{
		GC().Bus.Subscribe<GameStartedEvent>(OnGameStarted);
		GC().Bus.Subscribe<GameEndedEvent>(OnGameEnded);
		GC().Bus.Subscribe<CardDrawnEvent>(OnCardDrawn);
		GC().Bus.Subscribe<TurnStartedEvent>(OnTurnStart);
		GC().Bus.Subscribe<TurnEndedEvent>(OnTurnEnded);

		PlayMusic();
		InvokeRepeating("CheckMusicFinished", 3.0f, 3.0f);
	}

	/// <summary>
	/// With 3 menu tracks and track 2 finished, the index goes 3, wraps to 0, and track 0 restarts
	/// at volume 0 and fades in.
	/// </summary>
	private void CheckMusicFinished()
    {
		if (GC().GetGameState() == GameState.Menu)
        {
			if (!musicTracks[currentMusicTrack].isPlaying)
            {
				musicTracks[currentMusicTrack].Stop();
				currentMusicTrack++;
				if (currentMusicTrack == musicTracks.Count)
                {
					currentMusicTrack = 0;
                }
				musicTracks[currentMusicTrack].volume = 0.0f;
				musicTracks[currentMusicTrack].Play();
				LeanTween.value(this.gameObject, value =>
				{
					musicTracks[currentMusicTrack].volume = value;
				}, 0.0f, PlayerPrefs.GetFloat("musicVolume", 0.5f), 3.0f);
            }
        }

		else if (GC().GetGameState() == GameState.Playing)
        {
			if (!musicTracksGameplay[currentMusicTrackGameplay].isPlaying)
			{
				musicTracksGameplay[currentMusicTrackGameplay].Stop();
				currentMusicTrackGameplay++;
				if (currentMusicTrackGameplay == musicTracksGameplay.Count)
				{
					currentMusicTrackGameplay = 0;
				}
				musicTracksGameplay[currentMusicTrackGameplay].volume = 0.0f;
				musicTracksGameplay[currentMusicTrackGameplay].Play();
				LeanTween.value(this.gameObject, value =>
				{
					musicTracksGameplay[currentMusicTrackGameplay].volume = value;
				}, 0.0f, PlayerPrefs.GetFloat("musicVolume", 0.5f) / 2, 3.0f);
			}
        }
	}
	#endregion

	private void OnGameStarted(GameStartedEvent gameEvent)
    {
		PlayMusicGameplay();

		PlaySound("StartBattle");
	}

	private void OnGameEnded(GameEndedEvent gameEvent)
    {
		PlayMusic();

		LeanTween.delayedCall(0.7f, () =>
		{
			if (gameEvent.p1win)
				PlaySound("WinBattle" + UnityEngine.Random.Range(1, 3));
			else
				PlaySound("LoseBattle");
		});
	}

	private void OnCardDrawn(CardDrawnEvent gameEvent)
    {
		PlaySound("CardDraw");
    }

	private void OnTurnStart(TurnStartedEvent gameEvent)
	{
		// Turn start and end sounds play only for player1's turns.
		if (gameEvent.currentPlayer == GC().player1)
        {
            PlaySound("TurnStart");
        }
    }

	private void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if (gameEvent.player == GC().player1)
		{
			PlaySound("TurnEnd");
		}
	}

	/// <summary>
	/// Pauses every track in both lists, then resumes the current menu track from volume 0 with a 3
	/// second fade.
	/// </summary>
	private void PlayMusic()
    {
		foreach (var audioSource in musicTracks)
			audioSource.Pause();
		foreach (var audioSource in musicTracksGameplay)
			audioSource.Pause();

		musicTracks[currentMusicTrack].volume = 0.0f;
		musicTracks[currentMusicTrack].Play();
		LeanTween.value(this.gameObject, value =>
		{
			musicTracks[currentMusicTrack].volume = value;
		}, 0.0f, PlayerPrefs.GetFloat("musicVolume", 0.5f), 3.0f);
	}
	private void PlayMusicGameplay()
	{
		foreach (var audioSource in musicTracks)
			audioSource.Pause();
		foreach (var audioSource in musicTracksGameplay)
			audioSource.Pause();

		musicTracksGameplay[currentMusicTrackGameplay].volume = 0.0f;
		musicTracksGameplay[currentMusicTrackGameplay].Play();
		LeanTween.value(this.gameObject, value =>
		{
			musicTracksGameplay[currentMusicTrackGameplay].volume = value;
		}, 0.0f, PlayerPrefs.GetFloat("musicVolume", 0.5f) / 2, 3.0f);
	}


	/// <summary>
	/// Uses the shared AudioSource: stops it and swaps the clip at once, and plays after the delay.
	/// A second call before the first delay ends swaps the clip again, so both callbacks play the
	/// newer clip.
	/// </summary>
	public void PlaySoundSharedAfterDelay(AudioClip audioClip, float delaySecs)
	{
		this.GetComponent<AudioSource>().Stop();
		this.GetComponent<AudioSource>().clip = audioClip;
		LeanTween.delayedCall(delaySecs, () =>
		{
			this.GetComponent<AudioSource>().Play();
		});
	}

	public void PlaySoundForDamageType(DamageType damageType)
	{
		// Damage type with value 0 plays clip 1, so this method never reads clip slot 0.
		int clipIndex = (int)damageType + 1;
		AudioSource.PlayClipAtPoint(damageTypeAudioClips[clipIndex], Camera.main.transform.position);
	}

	public void PlayAttackMelee()
	{
		AudioSource.PlayClipAtPoint(attackMeleeClip, Camera.main.transform.position);
	}

	public void PlayAttackMeleeCounter()
	{
		AudioSource.PlayClipAtPoint(attackMeleeClip2, Camera.main.transform.position);
	}

	public void PlayAttackRanged()
	{
		AudioSource.PlayClipAtPoint(attackRangedClip, Camera.main.transform.position);
	}


	/// <summary>
	/// Plays the AudioSource on a child object named soundString; if no such child exists, nothing
	/// happens.
	/// </summary>
	public void PlaySound(string soundString)
	{
		if (transform.Find(soundString))
			transform.Find(soundString).GetComponent<AudioSource>().Play();
	}
}
