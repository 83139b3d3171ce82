/*
 * Drives the level selection screen. On start it loads the saved selection and unlock limit into
 * GameConstants and marks each level button as locked or selected. A press either picks and saves
 * an unlocked level or opens the lock dialog, and Next and Home load the gameplay or main menu
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class SelectionUI : MonoBehaviour 
{
	public GameObject[] Levels;
	public GameObject LockDialog;

	public bool isSelectedHoverChange;
	public SoundController GameSounds;
	public GameObject Loading;
	
	// Use this for initialization
	public virtual void Start () 
	{
		Loading.SetActive(false);
		LockDialog.SetActive(false);
		LockedLevels();
	}
	
	public virtual void LockedLevels() 
	{
		GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
		GameConstants.LevelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		// A missing or zero unlock limit becomes 1, so level 0 is playable on the first run.
		if ( PlayerPrefs.GetInt("levelLockFrom") == 0 )
		{
			PlayerPrefs.SetInt("levelLockFrom", 1);	
			GameConstants.LevelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		}
		
		for(int count = 0; count < Levels.Length; count++)
		{
			// Child 0 is the lock overlay, shown for indices at or above the limit; with a limit
			// of 3, levels 0 to 2 are open. Child 1 marks the saved selection.
			if ( count >= GameConstants.LevelLockFrom )
				Levels[count].transform.GetChild(0).gameObject.SetActive(true);
			else
				Levels[count].transform.GetChild(0).gameObject.SetActive(false);
			
			if ( count == GameConstants.LevelNo )
				Levels[count].transform.GetChild(1).gameObject.SetActive(true);
			else
				Levels[count].transform.GetChild(1).gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// A press on a locked level opens the dialog and leaves the other highlights as they are. A
	/// press on an open level highlights it, clears the others and saves it as levelNo.
	/// </summary>
	public virtual void LevelBPressed(int LNo) 
	{
		GameSounds.ButtonAudioSource.Play();
		if ( Levels[LNo].transform.GetChild(0).gameObject.activeSelf == true )
			isSelectedHoverChange = true;
		else
			isSelectedHoverChange = false;
			
		for(int count = 0; count < Levels.Length; count++)
		{
			if ( count == LNo )
			{
				if ( Levels[count].transform.GetChild(0).gameObject.activeSelf == true )
					LockDialog.SetActive(true);
				else
				{
					Levels[count].transform.GetChild(1).gameObject.SetActive(true);
					PlayerPrefs.SetInt("levelNo", LNo);
					GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
				}
			}
			else
			{
				if ( isSelectedHoverChange == false )
					Levels[count].transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		Debug.Log("selectedlevelNo "+GameConstants.LevelNo);
	}
	
	public virtual void OkUnlockDialog() 
	{
		GameSounds.ButtonAudioSource.Play();
		LockDialog.SetActive(false);
	}
	
	public virtual void NextClick() 
	{
		Loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel("GamePlay");
	}
	
	public virtual void HomeClick() 
	{
		Loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel("MainMenu");
	}
}
