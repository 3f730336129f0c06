/*
 * Opens the cross-platform game services achievements screen whenever Show is called.
 */
using SA.CrossPlatform.GameServices;
using UnityEngine;

public class ShowAchiements : MonoBehaviour
{
    public void Show()
    {
        UM_GameService.AchievementsClient.ShowUI();
    }
}
