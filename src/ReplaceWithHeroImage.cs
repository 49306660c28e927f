/*
 * Each time the object is enabled, a call 0.01 seconds later replaces its Image sprite. In
 * campaign mode with hero progress it uses the avatar, in roguelike mode the first sprite of the
 * deck's hero, and otherwise the sprite is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplaceWithHeroImage : BaseGameSystem {

    private void OnEnable() {

        LeanTween.delayedCall(0.01f, () => {

            if (GC().gameMode == GameMode.Campaign && MS().heroMenu.heroSavedProgress != null) {
                this.GetComponent<Image>().sprite = MS().heroMenu.avatarSprites[MS().heroMenu.GetAvatarImageInt()];
            } else if (GC().gameMode == GameMode.Roguelike) {
                this.GetComponent<Image>().sprite = MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.sprites[0];
            }

        });

    }

}
