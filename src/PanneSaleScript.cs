/*
 * Keeps the watch-ads button in step with GameManager.isAdsLoaded each frame. It uses sprite-swap
 * visuals when an ad is ready and color tint otherwise, changing only when the state flips.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanneSaleScript : MonoBehaviour
{
    public Button buttonWatchAds;

    void Update()
    {
        if (GameManager.Instance.isAdsLoaded)
        {
            if (!buttonWatchAds.interactable)
            {
                buttonWatchAds.interactable = true;
                buttonWatchAds.transition = Selectable.Transition.SpriteSwap;
            }

        }
        else
        {
            if (buttonWatchAds.interactable)
            {
                buttonWatchAds.interactable = false;
                buttonWatchAds.transition = Selectable.Transition.ColorTint;

            }
        }
    }
}
