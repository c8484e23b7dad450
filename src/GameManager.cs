using UnityEngine;
using System.Collections;
using System.Collections.Generic;//To Use Lists
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using HedgehogTeam.EasyTouch;//To Work With Drag and Drop..


/// <summary>
/// Per-level controller: reads saved progress, money, bought cards and chosen characters at start,
/// shows win or defeat panels, and handles pause, restart and scene changes.
/// </summary>
public class GameManager : MonoBehaviour
{

	#region Singelton: GameManager

	public static GameManager GMInstance; //Singelton
	
	void Awake(){
		// The static reference always points at the latest GameManager to wake, so a reloaded
		// scene replaces the one from before.
		GMInstance = this;

        // Init runs only once per app run, so a restart or scene reload does not initialise ads
        // again.
        if (!GoogleMobileAd.IsInited)
        {
            GoogleMobileAd.Init();
        }
    }

    public void ShowInterstitial()
    {
        GoogleMobileAd.StartInterstitialAd();
    }

    public string sceneBannerId
    {
        get
        {
            // Gives a key per scene and object, e.g. scene "Level" with object "GM" gives
            // "Level_GM".
            return SceneManager.GetActiveScene().name + "_" + gameObject.name;
        }
    }
    #endregion //Singelton: GameManager

    #region Variables

    [Header("====Boolian====")]
	public bool IsSpawn;//Watch Like Developers :P
	public bool IsDefeat;
	public bool IsWictory;
	public bool TimePause;
	public bool IsActive;
	public bool Isdetect1;
	public bool Isdetect2;
	public bool Isdetect3;
	public bool Lan_1_Player;
	public bool Lan_2_Player;
	public bool Lan_3_Player;

	[Header("====Pause Menu Object====")]
	public Image PauseI;//Pause Menu Panel
	public Image DefeatImage;//Defeat Menu Panel
	public Image VictoryImage;//Victory Menu Panel

	[Header("====Int====")]
	//Scenes Identifier For New game Or Start From 2Nd Scene
	public int IsNext;

	[Header("====Vector====")]
	//These Are The Player Spawn Position
	public Vector3 Pos1;//Lane 1 Spawn Position
	public Vector3 Pos2;//Lane 2 Spawn Position
	public Vector3 Pos3;//Lane 3 Spawn Position

	[Header("====List====")]
	//Three Lanes That Contains Players
	public List<GameObject> Lan_1;//Lane 1
	public List<GameObject> Lan_2;//Lane 2
	public List<GameObject> Lan_3;//Lane 3
								  
	[Header("====GameObject====")]
	//These Are Targets
	public GameObject target1;//Lane 1 Target, To Spawn Player
	public GameObject target11;//Lane 1 Target, To Detect Player
	public GameObject target2;//Lane 2 Target, To Spawn Player
	public GameObject target22;//Lane 2 Target, To Detect Player
	public GameObject target3;//Lane 3 Target, To Spawn Player
	public GameObject target33;//Lane 3 Target, To Detect Player


	
	public int[] EnemyCounter;
	public int EC;
	public int SelectedEnemyCounter;


	[Header("====Level Select====")]
	public int LcNo;//No f Locked Level
	public int LevelNo;//No Of Levels
	public int L;
	public GameObject[] Levels;//List Of Levles
	public GameObject LevelSelect;//Level Select Panel
	
	public GameObject[] Character;//Player Property

	//It Contains The Selected Player By User
	public List<GameObject> SelectedPlayer;


	public GameObject Card;
	public string CharacteNo;
	public string CardNo;
	public int[] CharMinDIst;
	public string[] CardC;
	public string[] CharC;
	public Sprite[] CharImage;
	public Sprite[] BWImage;


	[Header("====GameWin====")]
	public int UnlockLevel;//Unclockh Lock Level in Game
	public int TotalMoney;//Total Money of User
	public int TotalMoneyTemp;
	public Text moneyT;//Won Money
	public Text TimeT;//Time To Complete Level
	public Text TotalMoneyT;//Total Money TExt
	public Text MoneyText;//Available Money To Spawn Player
	public int money;//Won Money
	public int[] Money;//Won Money Of Each Level

	[Header("====Sound====")]
	public AudioSource a1;
	[Header("====Sound====")]
	public AudioSource BG;
	public AudioClip ButtonSound;
	public AudioClip BattleClip;
	public AudioClip WinSound;
	public AudioClip DragCard;
	public AudioClip DropCard;
	public AudioClip CastleHit;
		

	#endregion //Variables

	#region MONOBehaviours

	void Start(){
		// Missing keys read as 0, so a new player starts with level 0 unlocked and no money.
		UnlockLevel = PlayerPrefs.GetInt("UnlockLevel");
		TotalMoney = PlayerPrefs.GetInt("TotalMoney");
		TotalMoneyTemp = TotalMoney;
		// Amounts over 1000 are shown in whole thousands with the remainder dropped, e.g. 2750
		// shows "$2K"; exactly 1000 shows "$1000".
		if(TotalMoneyTemp>1000)
		{
			TotalMoneyTemp = TotalMoneyTemp/1000;
			TotalMoneyT.text = "$" + TotalMoneyTemp.ToString("D")+"K";
		}
		else
		{
			TotalMoneyT.text = "$" + TotalMoneyTemp.ToString("D");
		}

		LevelNo = PlayerPrefs.GetInt("LoadLevelNo");
		CharacteNo = PlayerPrefs.GetString("CharacterNo");
		CardNo = PlayerPrefs.GetString("BuyCard");
		

		// This overwrites any AudioSource set in the inspector with the one on this object.
		a1 =gameObject.GetComponent<AudioSource>();
		// Saved "sound" value 0 means sound on; any other value mutes both sources.
		if (PlayerPrefs.GetInt("sound")==0)
		{
			a1.mute = false;
			BG.mute = false;
		}		
		else
		{
			a1.mute = true;
			BG.mute = true;
		}

		a1.PlayOneShot(BattleClip);
		// LevelOn needs LevelNo, CardNo and CharacteNo, so it must run after they are read above.
		LevelOn();
	}
	
	void Update(){
		// The flags are cleared on the same frame they are seen, so each result starts its
		// coroutine and ad only once.
		if (IsDefeat) //IF Player Loss
				   {
					   StartCoroutine(gameOver()); //Show Defeat Menu
					   ShowInterstitial();
					   IsDefeat = false;
				   }

		if (IsWictory)
		{
			// Money is added and the next level unlocked only when the won level is the highest
			// unlocked one; replaying an earlier level pays nothing.
			if (LevelNo == UnlockLevel)
			{
				IsWictory = false;
				// Update runs before Game_WIn stops time, so money is saved here before the
				// victory panel shows.
				TotalMoney = TotalMoney + money;
				PlayerPrefs.SetInt("TotalMoney", TotalMoney);
				if (money > 1000)
				{
					// This divides the won amount itself, so after this money holds thousands, not
					// the raw sum.
					money = money / 1000;
					moneyT.text = "$" + money.ToString("D")+"K";
					
				}
				else
				{
					moneyT.text = "$" + money.ToString("D");
					
				}
				
				TotalMoneyTemp = TotalMoney;
				if (TotalMoneyTemp > 1000)
				{
					TotalMoneyTemp = TotalMoneyTemp / 1000;
					TotalMoneyT.text = "$" + TotalMoneyTemp.ToString("D")+"K";
				}
				else
				{
					TotalMoneyT.text = "$" + TotalMoneyTemp.ToString("D");
				}
				
				UnlockLevel++;
				PlayerPrefs.SetInt("UnlockLevel", UnlockLevel);
				StartCoroutine(Game_WIn());
			}
			else
			{
				IsWictory = false;
				TotalMoneyTemp = TotalMoney;
				// Only the over-1000 case refreshes the label here; under 1000 the label keeps the
				// value set in Start.
				if (TotalMoneyTemp > 1000)
				{
					TotalMoneyTemp = TotalMoneyTemp / 1000;
					TotalMoneyT.text = "$" + TotalMoneyTemp.ToString("D")+"K";
				}
				
				PlayerPrefs.SetInt("TotalMoney", TotalMoney);
				StartCoroutine(Game_WIn());

			}
		}


	}
	#endregion //MonoBehaviours

	#region User defined
	
	//!~Methods
	public void PauseB(){//To Pause Game
		a1.PlayOneShot(ButtonSound);
		TimePause=true;
		PauseI.gameObject.SetActive(true);
		// timeScale 0 freezes physics, WaitForSeconds and timed movement until it is set back.
		Time.timeScale=0;
	}
	
	public void ResumeB(){//To Resume Game
		a1.PlayOneShot(ButtonSound);
		Time.timeScale=1f;
		TimePause=false;
		PauseI.gameObject.SetActive(false);
	}
	
	public void RestartB(){//To Restart Game
		a1.PlayOneShot(ButtonSound);
		// timeScale stays across scene loads, so it must be reset to 1 before reloading or the new
		// scene starts frozen.
		Time.timeScale=1;
		TimePause=false;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Home(){
		a1.PlayOneShot(ButtonSound);
		// IsNext 0 makes the menu scene open at its front screen; 1 opens level select.
		IsNext = 0;//Is Used To Tdetect The Scene
		PlayerPrefs.SetInt("IsNext",IsNext);
		Time.timeScale=1;
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Clearing IsNext on quit makes the next launch open at the front screen.
	/// </summary>
	void OnApplicationQuit(){
		IsNext = 0;
		PlayerPrefs.SetInt("IsNext",IsNext);
	}
	
	public void NewLevel(){
		a1.PlayOneShot(ButtonSound);
		Time.timeScale=1;
		IsNext = 1;
		PlayerPrefs.SetInt("IsNext",IsNext);//Saving So that we may start next work for later use
		Application.LoadLevel(0);
	}
	
	//!~Coroutine
	IEnumerator gameOver()//To Activate Defeat Panel
	{
		// WaitForSeconds runs on scaled time, so this delay never ends if time is already paused.
		yield return new WaitForSeconds(1f);
		DefeatImage.gameObject.SetActive(true);
		Time.timeScale = 0; //Stoping Game
	}
	
	IEnumerator Game_WIn()//To Activate Victory Panel
	{
		// TimePause is set at once, before the one-second wait, while the panel appears only after
		// it.
		TimePause = true;
		yield return new WaitForSeconds(1f);
		a1.PlayOneShot(WinSound);
		VictoryImage.gameObject.SetActive(true);
		Time.timeScale = 0;//Stoping Game
	}
	
	/// <summary>
	/// Shows only the child of LevelSelect at index LevelNo, then sets up cards and images from the
	/// saved strings.
	/// </summary>
	public void LevelOn(){
		
		// Levels entries are replaced by LevelSelect children, so LevelSelect needs at least
		// Levels.Length children.
		for (L = 0; L  < Levels.Length; L ++) 
	    {
			if(LevelNo == L)//New Player always get level--> First
			{
				LcNo = L;
				Levels[L]=LevelSelect.transform.GetChild(LevelNo).gameObject;
				// EnemyCounter needs an entry for each level index that can be loaded.
				SelectedEnemyCounter=EnemyCounter[LevelNo];
				Levels[LevelNo].SetActive(true);

			}
			else//Rest All Level Are Blank For Our New Player
			{

				Levels[L]=LevelSelect.transform.GetChild(L).gameObject;
				Levels[L].SetActive(false);

			}
		}

		CardC = CardNo.Split(',');
		CharC = CharacteNo.Split(',');
		
		//Following Below Code Is For Ui Purpose Only :)
		for(int i =0;i<Card.transform.childCount;i++){
			// Contains checks substrings, so with ten or more cards "1" also matches "10", "11"
			// and so on.
			if(CardNo.Contains(i.ToString())){
				Card.transform.GetChild(i).transform.GetChild(2).gameObject.SetActive(false);
				Card.transform.GetChild(i).GetComponent<QuickDrag>().enabled = true;
				Card.transform.GetChild(i).transform.GetChild(0).GetComponent<ActiveCard>().enabled = true;
			}
			else{
				Card.transform.GetChild(i).transform.GetChild(2).gameObject.SetActive(true);
				Card.transform.GetChild(i).GetComponent<QuickDrag>().enabled = false;
				Card.transform.GetChild(i).transform.GetChild(0).GetComponent<ActiveCard>().enabled = false;
			}
		}
		
		for(int i =0;i<Character.Length;i++){
			if(System.Array.IndexOf(CharC, i.ToString()) >= 0){
				// SelectedPlayer is only added to and not cleared here, so calling LevelOn again
				// adds duplicates.
				SelectedPlayer.Add(Character[i]);
			}
		}
		
		//!~Below For Image Purpose Only
		for(int i=0;i<CardC.Length;i++){
			if(CardC[i]==Card.transform.GetChild(i).GetComponent<CardId>().cardId.ToString()){
				// CharC must have at least as many entries as CardC, or this index goes out of
				// range.
				int x = int.Parse(CharC[i]);
				Card.transform.GetChild(i).GetComponent<Image>().sprite = CharImage[x];
				Card.transform.GetChild(i).transform.GetChild(0).GetComponent<Image>().sprite = BWImage[x];

			}
		}
	}
	#endregion //User defined
}
