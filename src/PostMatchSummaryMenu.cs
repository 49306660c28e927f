/*
 * Plays a timed post-battle summary. At 1 second the XP bar animates from before to after the
 * reward, at 4 seconds the gold counter runs up to the current total, and at 7 seconds the
 * rewarded cards are shown one at a time. NextRewardCard advances through the cards and, after the
 * last one, saves and hands off by battle type. The hero's XP and gold are read as already
 * including this battle's rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DuloGames.UI;

public class PostMatchSummaryMenu : BaseGameSystem
{
    public GameObject goldPanel;
    public GameObject xpPanel;
    public CardCanvas rewardCard;
    public GameObject buttonInventory;
    public GameObject levelUpText;
    

    /// <summary>
    /// Index into battle.cardsRewarded of the card on display. It is reset to -1 so that the first
    /// NextRewardCard call shows index 0.
    /// </summary>
    int rewardedCardInt;

    public Image heroImage;
    public Text hpText;
    public Text currentLevelXPText;
    public Text requiredXPText;
    public UIProgressBar xpProgressBar;
    public Text heroNameText;

    BattleDefinition battle;

    public void ShowMenu(BattleDefinition battle) {

        this.battle = battle;
        gameObject.SetActive(true);
        xpPanel.SetActive(false);
        goldPanel.SetActive(false);
        rewardCard.gameObject.SetActive(false);
        buttonInventory.SetActive(false);

        // the steps are shown one after another, so you see XP increase first and THEN gold

        LeanTween.delayedCall(1, () => {

            xpPanel.SetActive(true);

            hpText.text = MS().heroMenu.GetHeroHP().ToString();
            requiredXPText.text = MS().heroMenu.XPForNextLevel().ToString();
            heroNameText.text = MS().heroMenu.GetHeroName();

            // Fill fractions before and after the reward. With 150 XP past the level, 50 rewarded
            // and 200 needed, the bar runs from 0.5 to 0.75 while the label counts from 100 to
            // 150.
            float fillStart = ((float)MS().heroMenu.XPPastCurrentLevel() - (float)battle.xpRewarded) / (float)MS().heroMenu.XPForNextLevel();
            float fillEnd = ((float)MS().heroMenu.XPPastCurrentLevel() / (float)MS().heroMenu.XPForNextLevel());

            LeanTween.value(gameObject, (value) => {
                xpProgressBar.fillAmount = value;
                currentLevelXPText.text = Mathf.RoundToInt(value * MS().heroMenu.XPForNextLevel()).ToString();
            }, fillStart, fillEnd, 2).setEaseOutSine();

            levelUpText.SetActive(false);

            // A fill of 1 or more means the reward reached the next level. The text appears when
            // the 2-second bar animation ends, 3 seconds after the menu opened.
            if (fillEnd >= 1) {
                LeanTween.delayedCall(2, () => {
                    levelUpText.SetActive(true);
                });
            }


        });

        LeanTween.delayedCall(4, () => {

            xpPanel.SetActive(false);
            goldPanel.SetActive(true);

            // With 300 gold now and 50 rewarded, the counter runs from 250 to 300 over 2 seconds.
            float goldCountStart = MS().heroMenu.GetCurrentGold() - battle.goldRewarded;
            float goldCountEnd = MS().heroMenu.GetCurrentGold();

            LeanTween.value(gameObject, (value) => {

                goldPanel.GetComponentInChildren<Text>().text = Mathf.RoundToInt(value).ToString();
            }, goldCountStart, goldCountEnd, 2).setEaseOutSine();

        });

        LeanTween.delayedCall(7, () => {

            goldPanel.SetActive(false);
            rewardedCardInt = -1;
            NextRewardCard();
            GC().Bus.Publish<PostMatchSummaryMenuOpenedEvent>(new PostMatchSummaryMenuOpenedEvent());

        });


    }

    public void HideMenu() {
        gameObject.SetActive(false);
    }

    public void NextRewardCard() {

        rewardedCardInt++;

        // Once every card has been shown, or at once if the battle rewarded none, prefs are saved
        // and the flow moves on. Normal battles go to the post-match cutscene and Job battles go
        // back to the campaign with fresh jobs; other battle types leave this menu open.
        if(battle.cardsRewarded.Count > rewardedCardInt) {
            buttonInventory.SetActive(true);
            rewardCard.gameObject.SetActive(true);
            rewardCard.RenderMenuCard(battle.cardsRewarded[rewardedCardInt]);
            rewardCard.GetComponent<Animator>().SetTrigger("expand");
        } else {
            // done!
            PlayerPrefs.Save();
            // to prevent potential lag later.
            System.GC.Collect();

            if (MS().campaignMenu.battleType == BattleType.Normal) {
                MS().ShowPostMatchCutscene();
            } else if (MS().campaignMenu.battleType == BattleType.Job) {
                HideMenu();
                MS().ShowCampaignMenu();
                MS().campaignMenu.jobBoardMenu.GenerateNewJobs();
            }
        }
    }

    public void AddToDeck() {
        
        // Adds the card currently shown on rewardCard and saves before advancing.
        MS().heroMenu.deckBuilder.cardsInDeck.Add(rewardCard.cardRepresented);
        MS().heroMenu.SaveHeroProgress();
        // and then move to next
        NextRewardCard();

    }

    /// <summary>
    /// Only advances; nothing is written to the deck here.
    /// </summary>
    public void PutInInventory() {
        NextRewardCard();

    }

}
