/*
 * Lets the player pick an avatar from the hero menu's sprite list and enter a name, then passes
 * them on according to game mode. Campaign stores name, avatar and difficulty on the hero menu,
 * saves and plays the intro cutscene. Roguelike passes the avatar index and name to the roguelike
 * deck menu. The difficulty toggle is shown only in campaign when some save slot is in use.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterCreationMenu : BaseGameSystem
{
    public Image avatarImage;
    public InputField nameField;

    int currentAvatarImageInt;

    public bool hardMode;
    public Button hardModeToggleButton;
    public Text hardModeText;

    public void NextAvatar()
    {
        // The index wraps both ways: with 5 sprites, Next from 4 gives 0 and Prev from 0 gives 4.
        currentAvatarImageInt += 1;
        if (currentAvatarImageInt==MS().heroMenu.avatarSprites.Count)
        {
            currentAvatarImageInt = 0;
        }
        DrawPage();
    }

    public void PrevAvatar()
    {
        currentAvatarImageInt -= 1;
        if (currentAvatarImageInt == -1)
        {
            currentAvatarImageInt = MS().heroMenu.avatarSprites.Count -1;
        }
        DrawPage();
    }

    void DrawPage()
    {
        avatarImage.sprite = MS().heroMenu.avatarSprites[currentAvatarImageInt];
    }

    public void Confirm()
    {
        // Names shorter than three characters are refused with a notification, and nothing is
        // stored.
        if (nameField.text.Length <3)
        {
            GC().Bus.Publish(new NotificationShownEvent("Please enter a name with more than 2 characters."));
            return;
        }

        if (GC().gameMode == GameMode.Campaign)
        {

            MS().heroMenu.SetHeroName(nameField.text);
            MS().heroMenu.SetAvatarImageInt(currentAvatarImageInt);
            MS().heroMenu.hardMode = hardMode;
            // Normal mode leaves balancingPercentage as it is.
            if (hardMode)
            {
                //Hardmode gives 35% tougher enemies
                MS().heroMenu.balancingPercentage = 35;
            }
            MS().heroMenu.SaveHeroProgress();

            HideMenu();

            MS().ShowIntroCutScene();
        } else if (GC().gameMode == GameMode.Roguelike)
        {
            HideMenu();
            MS().rogueLikeMenu.rogueLikeDeckMenu.CharacterCreated(currentAvatarImageInt, nameField.text);
        }


    }

    public void ToggleDifficulty()
    {
        hardMode = !hardMode;
        hardModeToggleButton.GetComponentInChildren<Text>().text = hardMode ? "Hard" : "Normal";
        hardModeText.text = hardMode ? "Enemies are 35% tougher" : "Regular Enemies";
    }

    public void ShowMenu()
    {
        gameObject.SetActive(true);

        hardModeToggleButton.gameObject.SetActive(false);

        if (GC().gameMode == GameMode.Campaign)
        {
            currentAvatarImageInt = MS().heroMenu.GetAvatarImageInt();
            nameField.text = MS().heroMenu.GetHeroName();
        
            if (!SC().AllSlotsEmpty())
            {
                hardModeToggleButton.gameObject.SetActive(true);
                //Only for players that already have a hero

                hardMode = true;
                // Setting true and then toggling lands on Normal and also refreshes both labels to
                // the Normal text.
                ToggleDifficulty();
            }

            


        } else
        {
            // Non-campaign modes always start from the first avatar and an empty name.
            currentAvatarImageInt = 0;
            nameField.text = "";
        }

        DrawPage();

        GC().Bus.Publish(new CharacterCreationMenuOpenedEvent());
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }
}
