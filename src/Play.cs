/*
 * Runs the menu scene: it loads money and purchase lists from PlayerPrefs, shows the start panel
 * or the level-select panel depending on IsNext, and lets the player toggle sound, browse and buy
 * characters, buy cards, assign characters to card slots and start a level. Purchases take two
 * steps: Buy or BuyC compares the price, stored in thousands and multiplied by 1000, with
 * TotalMoney and opens a confirm dialog, then Yes or YesC deducts it, saves it and appends the id
 * to a comma-separated list. ChMoney, Cmoney, CardId and tmpSelectedCar carry state between those
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Play : MonoBehaviour {
    #region Variable
    //!~Reference
    public static Play PlayInstance;
    
    #region Canvas Object
    //!~Object
    [Header("====Image====")]
    public Image BG;
    public Image front;
    public Image SelectLevel;
    public Image SelectCharacter;
    public Image DIalogueBox;
    public Image DIalogueBoxC;
    public Sprite[] CharImage;
    public Image Loading;

    [Header("====Bike Select====")]
    public bool NextButton;
    public bool PreviousButton;
    public Button next;
    public Button Previous;
    public GameObject[] Character;//Cardc
    /// <summary>
    /// Index of the Character shown by Next and previous, kept between 0 and Character.Length - 1.
    /// </summary>
    public int counter;
    public GameObject CharacterS;

    //!~Text
    [Header("====Text====")]
    public Text MoneyT;
    public Text MoneyT1;
    public Text BuyT;
    public int TotalMoney;//User Has Money
    /// <summary>
    /// Character index being browsed; BikeChange moves it, CarUpdate and Buy price it, and SelectB
    /// writes it into the chosen card slot.
    /// </summary>
    public int tmpSelectedCar;
    public Image Error;
    #endregion //Canvas Object

    #region Buy
    //!~Buy Variable
    //Money For Respective Character (Cars)
    public int[] Money;//Cost Of Char
    /// <summary>
    /// Like Money, card prices are in thousands: a value of 5 is shown as "$5K" and charged as
    /// 5000.
    /// </summary>
    public int[] CardMoney;//Cost Of Card
    public string S;
    public string C;
    public string Card;
    public string CharS;

    #endregion //Buy Variable

    #region ScreenToScreen

    public int LoadLevelNo;
    public Button SelectButton;
    public Button PurchaseButton;

    public GameObject DragSpawn;
    public GameObject Cards;
    /// <summary>
    /// Card slot picked by ButtonScalePlayer for SelectB, or the card being bought, set by BuyC and
    /// appended by YesC.
    /// </summary>
    public int CardId;
    public Button[] ScaleButtonPlayer;
    #endregion //ScreenToScreen	

    #region Sound
    [Header("====Sound====")]
    public AudioSource a1;
    [Header("====Sound====")]
    public AudioSource bg;
    public AudioClip ButtonSound;
    public AudioClip DragClip;
    public AudioClip DropClip;
    public Button SoundOnB;
    public Button SoundOffB;
    #endregion //Sound	
    #endregion //Variable

    public int TotalMoneyTemp;
    /// <summary>
    /// Full prices kept from Buy and BuyC until Yes or YesC deducts them.
    /// </summary>
    public int Cmoney;
    public int ChMoney;
    public int b;

    void Awake()
	{
        PlayInstance = this;
        
    }
    
    // Use this for initialization
    void Start () {
		// The screen stays on while this scene runs.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
        // Amounts above 1000 are shown in whole thousands by integer division: 2500 becomes "$2K",
        // while 1000 itself stays "$1000".
        TotalMoney = PlayerPrefs.GetInt("TotalMoney");
        TotalMoneyTemp = TotalMoney;
        if (TotalMoneyTemp > 1000)
        {
            TotalMoneyTemp = TotalMoneyTemp / 1000;
            MoneyT.text = "$" + TotalMoneyTemp.ToString("D") + "K";
            MoneyT1.text = "$" + TotalMoneyTemp.ToString("D") + "K";
        }
        else
        {
            MoneyT.text = "$" + TotalMoneyTemp.ToString("D");
            MoneyT1.text = "$" + TotalMoneyTemp.ToString("D");
        }
		// GameManager.NewLevel saves IsNext as 1 before loading this scene; Home and both
		// OnApplicationQuit handlers save 0.
		b = PlayerPrefs.GetInt("IsNext"); //Next Work Detector Variable
        a1=gameObject.GetComponent<AudioSource>();


        
		// When the key is missing only the default is written and S stays unset; CarUpdate and Yes
		// reread BuyBike themselves.
		if (PlayerPrefs.HasKey ("BuyBike")) //Purchased Characater Stored	
		{					
			S = PlayerPrefs.GetString ("BuyBike");
		} 
		else 
		{	//Set Default Character Purchase Data	
			PlayerPrefs.SetString ("BuyBike", "0");
		}

        if (PlayerPrefs.HasKey("BuyCard"))
        {//Purchased Card Stored
            Card = PlayerPrefs.GetString("BuyCard");
        }
        else
        {
            // By default cards 0 and 1 are owned.
            PlayerPrefs.SetString("BuyCard", "0,1");

        }

        if (PlayerPrefs.HasKey("CharacterNo"))
        {//Already Selected Character
            // Card briefly holds the CharacterNo list here; BuyCard at the end of Start reloads it
            // from the BuyCard key.
            Card = PlayerPrefs.GetString("CharacterNo");
        }
        else
        {
            // GameManager.LevelOn splits CharacterNo on commas and uses entry i as the character
            // image index for card i, so the default gives both starting cards character 0.
            PlayerPrefs.SetString("CharacterNo", "0,0");
        }

        if (b == 1)
        {//if Returning From Level Scene TO Play Scene
            front.gameObject.SetActive(false);
            SelectLevel.gameObject.SetActive(true);
        }
        else
        {//New Game Is Starting
            front.gameObject.SetActive(true);
            SelectLevel.gameObject.SetActive(false);
        }

        // A missing sound key reads as 0, so sound starts on.
        if (PlayerPrefs.GetInt("sound") == 0)//Sound Is on
        {
            a1.mute = false;
            bg.mute = false;
            SoundOnB.gameObject.SetActive(true);
            SoundOffB.gameObject.SetActive(false);
        }
        else//Sound Of
        {
            a1.mute = true;
            bg.mute = true;
            SoundOnB.gameObject.SetActive(false);
            SoundOffB.gameObject.SetActive(true);
        }
        CarUpdate();
        BuyCard();
    }

    #region User defined
    /// <summary>
    /// Unmutes both sources and saves sound as 0, showing SoundOnB; SoundOn does the reverse and
    /// saves 1.
    /// </summary>
    public void SoundOff()
    {
        a1.PlayOneShot(ButtonSound);
        a1.mute = false;
        bg.mute = false;
        PlayerPrefs.SetInt("sound", 0);
        SoundOnB.gameObject.SetActive(true);
        SoundOffB.gameObject.SetActive(false);
    }

    public void SoundOn()
    {
        a1.PlayOneShot(ButtonSound);
        a1.mute = true;
        bg.mute = true;
        PlayerPrefs.SetInt("sound", 1);
        SoundOnB.gameObject.SetActive(false);
        SoundOffB.gameObject.SetActive(true);
    }

    public void play()
	{
        a1.PlayOneShot(ButtonSound);
        front.gameObject.SetActive(false);
		SelectLevel.gameObject.SetActive(true);
		


	}
	/// <summary>
	/// GameManager.Start reads LoadLevelNo to pick which level to activate; the scene at build
	/// index 1 loads asynchronously behind the Loading panel.
	/// </summary>
	public void LoadLevel(int LevelNo)
	{
        a1.PlayOneShot(ButtonSound);
        LoadLevelNo = LevelNo;
		PlayerPrefs.SetInt ("LoadLevelNo", LoadLevelNo);
		SelectLevel.gameObject.SetActive(false);
		Loading.gameObject.SetActive(true);
		Application.LoadLevelAsync (1);
	}

	public void Next()
	{
		NextButton = true;
        a1.PlayOneShot(ButtonSound);
        // NextButton is set just above, so only the bound on counter decides; the new character is
        // turned on before the old one is hidden.
        if (NextButton && counter < Character.Length - 1) {
			counter++;//Array Code
			Character [counter].SetActive (true);
			Character [counter - 1].SetActive (false);
		}
	}

	public void previous()
	{
		PreviousButton = true;
        a1.PlayOneShot(ButtonSound);
        if (PreviousButton && counter > 0) {
			counter--;//Array Code
			Character [counter].SetActive (true);
			Character [counter + 1].SetActive (false);

		}
	}

	public void Chracter()
	{
        a1.PlayOneShot(ButtonSound);
        front.gameObject.SetActive(false);
		BG.gameObject.SetActive (false);
		CharacterS.SetActive(true);
		SelectCharacter.gameObject.SetActive(true);
		CharS = null;
	}

	public void back()
	{
        a1.PlayOneShot(ButtonSound);
        front.gameObject.SetActive(true);
		SelectLevel.gameObject.SetActive(false);
		
	}

	public void BackB()
	{
        a1.PlayOneShot(ButtonSound);
        BG.gameObject.SetActive(true);
		front.gameObject.SetActive(true);
		CharacterS.SetActive(false);
		SelectCharacter.gameObject.SetActive(false);
		// Each owned card index appends its slot's characterNo in child order; with Card "0,1" and
		// slots holding 3 and 0, CharS becomes "3,0". The ownership test is a substring check on
		// the comma-separated text.
		for (int i =0; i<Cards.transform.childCount; i++)
		{//Purcharsed Por Characte Set Kor
			if(Card.Contains(i.ToString()))
			{
				if (CharS==null)
					CharS = CharS+Cards.transform.GetChild(i).GetComponent<Slot>().characterNo.ToString();
				else
					CharS = CharS+","+Cards.transform.GetChild(i).GetComponent<Slot>().characterNo.ToString();
			}
		}
		PlayerPrefs.SetString("CharacterNo",CharS);				
	}

    /// <summary>
    /// Only updates the slot in the scene; the choice is saved when BackB writes CharacterNo.
    /// </summary>
    public void SelectB()
    {
        a1.PlayOneShot(ButtonSound);
        Cards.transform.GetChild(CardId).GetComponent<Image>().sprite = CharImage[tmpSelectedCar];
        Cards.transform.GetChild(CardId).GetComponent<Slot>().characterNo = tmpSelectedCar;
    }

    /// <summary>
    /// The chosen button grows to 1.1 scale and shows its second child; every other button returns
    /// to scale 1 with that child hidden.
    /// </summary>
    public void ButtonScalePlayer(int Id)
    {
        CardId = Id;
        for (int i =0; i<ScaleButtonPlayer.Length; i++)
        {//Loop It Select it what it needs by distinguish btwn each
            if(CardId==i)
            {//Resize Effect
                ScaleButtonPlayer[CardId].transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                ScaleButtonPlayer[CardId].transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {//Default Resize
                ScaleButtonPlayer[i].transform.localScale = Vector3.one;
                ScaleButtonPlayer[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

	public void CloseB()
	{
        a1.PlayOneShot(ButtonSound);
        Error.gameObject.SetActive(false);
	}

	/// <summary>
	/// left steps tmpSelectedCar down, otherwise up, clamped to the Character array, then CarUpdate
	/// redraws.
	/// </summary>
	public void BikeChange(bool left)//Player Buy And Select Code
	{
        a1.PlayOneShot(ButtonSound);
        if(left)
		{   
			if (tmpSelectedCar>0) 
			{
				tmpSelectedCar--;
			}				
		}
		else
		{			
			if (tmpSelectedCar<Character.Length-1) 
			{
				tmpSelectedCar++;
			}
		}
		CarUpdate();
    }

	/// <summary>
	/// Select shows when the browsed index equals the saved BikeNo or its digits occur in the
	/// BuyBike text; otherwise Purchase shows with its price, e.g. Money[2] = 5 reads "$5K".
	/// Afterwards only Character[tmpSelectedCar] stays active.
	/// </summary>
	public void CarUpdate()
	{
		//!~CONditions For SELECT Or BUY
		//If User Has/ Have To Buy Character Follow Code In Either Of ELSE
		if (tmpSelectedCar==PlayerPrefs.GetInt ("BikeNo") ) 
		{
			SelectButton.gameObject.SetActive (true);
			PurchaseButton.gameObject.SetActive (false);
		}
		else 
		{				
			S = PlayerPrefs.GetString ("BuyBike");
			if (S.Contains (tmpSelectedCar.ToString())) 
			{
				PurchaseButton.gameObject.SetActive (false);
				SelectButton.gameObject.SetActive (true);					
			}
			else
			{
				SelectButton.gameObject.SetActive (false);
				PurchaseButton.gameObject.SetActive (true);
				PurchaseButton.transform.GetChild(0).gameObject.GetComponent<Text>().text= "$" +Money [tmpSelectedCar].ToString("D")+"K"  ;
			}				
		}
		//Display On Screen
		for(int i =0;i<Character.Length;i++)
		{
			if(i == tmpSelectedCar)
			{
				Character[i].SetActive(true);
			}
			else
			{
				Character[i].SetActive(false);
			}
		}
	}

	public void Buy()
	{
        a1.PlayOneShot(ButtonSound);
        // A price of 5 becomes 5000 and is compared with TotalMoney; ChMoney stays set for Yes,
        // which deducts it only after confirmation.
        ChMoney = Money [tmpSelectedCar];
        ChMoney = ChMoney * 1000;
        if(ChMoney <=TotalMoney)
		{
			DIalogueBox.gameObject.SetActive(true);    
		}
		else
		{
			Error.gameObject.SetActive(true);
		}
	}

	public void Yes()
	{
        a1.PlayOneShot(ButtonSound);
        // Relies on Buy having just set ChMoney for the same tmpSelectedCar.
        TotalMoney-=ChMoney;
		PlayerPrefs.SetInt ("TotalMoney", TotalMoney);
        TotalMoneyTemp = TotalMoney;
        if( TotalMoneyTemp > 1000)
        {
            TotalMoneyTemp = TotalMoneyTemp / 1000;
            MoneyT.text = "$" + TotalMoneyTemp.ToString("D")+"K";
            MoneyT1.text = "$" + TotalMoneyTemp.ToString("D") + "K";
        }
        else
        {
            MoneyT.text = "$" + TotalMoneyTemp.ToString("D");
            MoneyT1.text = "$" + TotalMoneyTemp.ToString("D");
        }



        
        S = PlayerPrefs.GetString ("BuyBike");
        // The browsed index is appended, e.g. "0" becomes "0,2", and CarUpdate then shows Select
        // for it.
        S= S+","+tmpSelectedCar.ToString();
        PlayerPrefs.SetString("BuyBike",S);
        CarUpdate();
		DIalogueBox.gameObject.SetActive(false);
	}

	public void No()
	{
        a1.PlayOneShot(ButtonSound);
        DIalogueBox.gameObject.SetActive(false);
    }

    void OnApplicationQuit()
	{
		b = 0;
		PlayerPrefs.SetInt("IsNext",b); // for when game is loaded new play will be played
	}

    //TO Bpuy A Card
    public void BuyCard()
    {
        // Rereads BuyCard each time; owned indices hide the price overlay (child 0) and enable the
        // Button, others show the overlay with CardMoney[i] in thousands and disable it, so
        // CardMoney needs an entry per child.
        Card = PlayerPrefs.GetString("BuyCard");
        for (int i=0; i<Cards.transform.childCount; i++)
            {
            if(Card.Contains(i.ToString()))
                {
                Cards.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
               Cards.transform.GetChild(i).GetComponent<Button>().enabled = true;
                }
                else
            {
                Cards.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
                Cards.transform.GetChild(i).transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text= "$" + CardMoney[i].ToString("D")+"K"  ;
                Cards.transform.GetChild(i).GetComponent<Button>().enabled = false;
             }           
        }

    }

    public void BuyC(GameObject C)
    {
        a1.PlayOneShot(ButtonSound);
        // The card's Slot supplies CardId, which indexes CardMoney and is later appended by YesC.
        CardId = C.GetComponent<Slot>().CardId;

        Cmoney = CardMoney[CardId];
        Cmoney = Cmoney * 1000;
        if(Cmoney <=TotalMoney)
        {
            DIalogueBoxC.gameObject.SetActive(true);
        }
        else
        {
            Error.gameObject.SetActive(true);
        }
    }

    public void YesC()
    {
        a1.PlayOneShot(ButtonSound);
        TotalMoney-=Cmoney;
        PlayerPrefs.SetInt ("TotalMoney", TotalMoney);
        TotalMoneyTemp = TotalMoney;
        if( TotalMoneyTemp > 1000)
        {
            TotalMoneyTemp = TotalMoneyTemp / 1000;
            MoneyT.text = "$" + TotalMoneyTemp.ToString("D")+"K";
            MoneyT1.text = "$" + TotalMoneyTemp.ToString("D")+"K";
        }
        else
        {
            MoneyT.text = "$" + TotalMoneyTemp.ToString("D");
            MoneyT1.text = "$" + TotalMoneyTemp.ToString("D");
        }

        // C here is the field C, not BuyC's parameter; it holds the saved card list.
        C = PlayerPrefs.GetString("BuyCard");
        C= C+","+CardId.ToString();
        PlayerPrefs.SetString("BuyCard",C);
        // Rebuilding from the saved list unlocks the new card at once.
        BuyCard();
        DIalogueBoxC.gameObject.SetActive(false);
    }

    public void NoC()
    {
        a1.PlayOneShot(ButtonSound);
        DIalogueBoxC.gameObject.SetActive(false);
    }
    public void MoreGames()
    {
        a1.PlayOneShot(ButtonSound);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void RateUs()
    {
        a1.PlayOneShot(ButtonSound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
    #endregion //User defined
}
