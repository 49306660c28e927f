/*
 * Options panel that restores saved volume, game speed and language from PlayerPrefs in Awake and
 * writes each change back. Volume changes apply at once to AudioListener and the music sources,
 * while game speed is only stored. The panel also offers scene reload, surrender, difficulty reset
 * and a test-only win, and it cancels all LeanTween activity before ending or reloading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionsMenu : BaseGameSystem {

    public GameObject surrenderButton;
    public GameObject mainmenuButton;
    public Slider masterVolumeSlider;
    public Slider musicVolumeSlider;

    public GameObject testingPanel;
    public GameObject ratingButton;
    public GameObject winBattleTestButton;

    public Slider gameSpeedSlider;

    public Dropdown languageDropdown;

    /// <summary>
    /// Deactivates itself first, then loads each setting with its default (master 1, music 0.5,
    /// game speed 0.5, language 0 when never saved). It applies each value directly, because
    /// ChangedVolume and GameSpeedChanged ignore calls while the panel is inactive.
    /// </summary>
    private void Awake() {
        this.gameObject.SetActive(false);

        float volSavedMaster = PlayerPrefs.GetFloat("masterVolume", 1);
        masterVolumeSlider.value = volSavedMaster;
        SetMasterVolume(volSavedMaster);

        float volSavedMusic = PlayerPrefs.GetFloat("musicVolume", 0.5f);
        musicVolumeSlider.value = volSavedMusic;
        SetMusicVolume(volSavedMusic);

        float gameSpeedSaved = PlayerPrefs.GetFloat("gameSpeed", 0.5f);
        gameSpeedSlider.value = gameSpeedSaved;
        SetGameSpeed(gameSpeedSaved);

        languageDropdown.value = PlayerPrefs.GetInt("language");
        MS().SetLanguage(languageDropdown.value);
    }

    public void ShowMenu() {
        gameObject.SetActive(true);
        GC().Bus.Publish<OptionsMenuOpenedEvent>(new OptionsMenuOpenedEvent());
        // Surrender is offered in every state except Menu, and the win button needs both test mode
        // and the Playing state.
        surrenderButton.SetActive(GC().GetGameState() != GameState.Menu);
        testingPanel.SetActive(GC().testMode);
        winBattleTestButton.SetActive(GC().testMode && GC().GetGameState() == GameState.Playing);
    }

    public void HideMenu() {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Reloads the current scene from its build index. Tweens are cancelled first so pending
    /// delayed calls do not run across the reload.
    /// </summary>
    public void GotoMainMenu() {
        LeanTween.cancelAll();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void ResetDifficulty() {
        MS().heroMenu.balancingPercentage = 0;
        MS().heroMenu.SaveHeroProgress();
    }

    public void Surrender() {
        LeanTween.cancelAll();
        GC().EndGame(false, true);
        HideMenu();
    }

    public void WinGame() {
        LeanTween.cancelAll();
        GC().EndGame(true, false);
        HideMenu();
    }

    public void ChangedVolume() {
        if(this.gameObject.activeInHierarchy) {
            SetMasterVolume(masterVolumeSlider.value);
            SetMusicVolume(musicVolumeSlider.value);
        }
    }

    private void SetMasterVolume(float vol) {
        PlayerPrefs.SetFloat("masterVolume", vol);
        AudioListener.volume = vol;
    }

    /// <summary>
    /// Menu tracks take the slider value and gameplay tracks take half of it, so 0.5 gives 0.5 and
    /// 0.25.
    /// </summary>
    private void SetMusicVolume(float vol) {
        PlayerPrefs.SetFloat("musicVolume", vol);
        foreach(AudioSource track in AudioCon().musicTracks) {
            track.volume = vol;
        }
        foreach(AudioSource track in AudioCon().musicTracksGameplay) {
            track.volume = vol / 2;
        }
    }

    public void GameSpeedChanged() {
        if (this.gameObject.activeInHierarchy) {
            SetGameSpeed(gameSpeedSlider.value);
        }
    }

    /// <summary>
    /// Only persists the value; nothing here changes playback speed.
    /// </summary>
    private void SetGameSpeed(float speed) {
        PlayerPrefs.SetFloat("gameSpeed", speed);
    }

    public void LanguageChanged() {
        PlayerPrefs.SetInt("language", languageDropdown.value);
        MS().SetLanguage(languageDropdown.value);
    }

}
