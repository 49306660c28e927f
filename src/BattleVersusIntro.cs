/*
 * Plays the versus splash before a battle. ShowMenu fills both hero cards and names from the
 * battle definition, with deck1 and playerName1 on the player side and deck2 and playerName2 on
 * the enemy side, and starts the animator. After 1.2 seconds it spawns a blast under this panel
 * that removes itself after 5 seconds, plays its sound and shakes the menu camera. HideMenu stops
 * the animation and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleVersusIntro : BaseGameSystem
{
    public CardOnBoardCanvas enemyHeroCOBC;
    public CardOnBoardCanvas playerHeroCOBC;

    public Text enemyNameText;
    public Text playerNameText;

    public GameObject blastPrefab;


    public AudioClip blastAudio;

    public void ShowMenu(BattleDefinition battle)
    {
        gameObject.SetActive(true);

        enemyHeroCOBC.RenderMenuCard(battle.deck2.hero);
        playerHeroCOBC.RenderMenuCard(battle.deck1.hero);

        enemyNameText.text = battle.playerName2;
        playerNameText.text = battle.playerName1;

        GetComponent<Animator>().SetBool("playing", true);

        AudioSource.PlayClipAtPoint(AudioCon().attackRangedClip, MS().menuCamera.transform.position);

        LeanTween.delayedCall(1.2f, () =>
        {
            Destroy(Instantiate(blastPrefab, transform), 5f);
            AudioSource.PlayClipAtPoint(blastAudio, MS().menuCamera.transform.position);
            MS().menuCamera.GetComponent<CameraShake>().Shake(0.25f, 4f);
        });


    }

    public void HideMenu()
    {
        GetComponent<Animator>().SetBool("playing", false);
        gameObject.SetActive(false);
    }
}
