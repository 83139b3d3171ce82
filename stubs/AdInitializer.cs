// Stand-in for the ad service: the player keeps this object across scene loads; each message that
// GamePlayController sends prints one line and shows no ad.
using UnityEngine;

public class AdInitializer : MonoBehaviour
{
	public virtual void ShowGameCompleteScreenAddNonStatic () { Debug.Log("Ad stand-in: game complete screen (no ad)"); }
	public virtual void ShowGameOverScreenAddNonStatic () { Debug.Log("Ad stand-in: game over screen (no ad)"); }
	public virtual void ShowBackToMainMenuScreenAddNonStatic () { Debug.Log("Ad stand-in: back to menu screen (no ad)"); }
}
