using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-level settings read once by GamePlayController.InitLevels.
/// </summary>
[System.Serializable]
public class LevelInfo : MonoBehaviour 
{
	/// <summary>
	/// Tasks left; completion needs 0 or less.
	/// </summary>
	public int NOOFDIGING = 2;
	public bool JustDiging;
	
	public float LevelTime = 300;
	
	public GameObject ExcavatorInfo;
	public GameObject TruckInfo;
	public GameObject DirtAreaInfo;
	public GameObject ExitPointInfo;

	public Text LevelObjectiveText;
	
	// Use this for initialization
	public virtual void Start () 
	{
		
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		
	}
}
