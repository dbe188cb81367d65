/*
 * Unlocks a platform trophy using the achievement's integer value as its id.
 */
using UnityEngine;

public class AchievementsPS4 : MonoBehaviour, IAchievements {
	public void UnlockTrophy(Achievement trophy)
	{
		TrophySystem.Instance.UnlockTrophy((int)trophy);
	}
}
