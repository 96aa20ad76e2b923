using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Lives counter. It adds one life every timeLock seconds up to maxTurn and keeps the count and the
/// timer start in PlayerPrefs.
/// </summary>
public class TurnPlays : MonoBehaviour {

    private static TurnPlays _instance;

    public int maxTurn = 10;
    private double numCurrentTurn;
    private double timeLock = 600; // 600 seconds is equal to 10 min (1 lan hoi 10  phut)
    private double currentTimeLock;
    private DateTime currentTime;
    public Text txtNumTurn;
    public Text txtTime;
    public GameObject prebfabs_ShopCart;
    public UIInappPurchase uiInappPurchase;

    public static bool isSub=false;
    public static bool isAdd;
    // Singleton
    public static TurnPlays Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        
        // The first instance keeps its parent alive across scene loads. Later copies destroy their
        // whole parent immediately.
        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(transform.parent.gameObject);
        }
        else
        {
            DestroyImmediate(transform.parent.gameObject);
        }
    }

    // Use this for initialization
    void Start () 
    {
            maxTurn = ConstrainsUI.NUMBER_MAX_LIFE;

            // With no saved value, play starts with full lives.
            numCurrentTurn = PlayerPrefs.GetInt("CurrentTurn", ConstrainsUI.NUMBER_MAX_LIFE);
            UtilsUI.numcurrentTurn = numCurrentTurn;

            // With no saved time, "now" is used, so no time has passed. Convert.ToDateTime parses
            // with the current culture, the one ToString used when saving.
            string oddNumSeconds = PlayerPrefs.GetString ("CurrentTime", DateTime.Now.ToString ());
        	Debug.Log ( "oddNumSeconds" +oddNumSeconds);
            currentTime = Convert.ToDateTime(oddNumSeconds);
            DateTime newDT = DateTime.Now;
             // gio hien tai de tu lay
            double totalDays = (newDT - currentTime).TotalDays;
            double totalSeconds = (newDT - currentTime).TotalSeconds;
            // E.g. 1500 s elapsed gives 2 lives, and 600 - 1500 % 600 = 300 s left on the running
            // timer.
            double size = Math.Floor(totalSeconds / timeLock); // totalSeconds tong so giay , timeLock 1 lan tra luot treo de tinh ra so luot hoi
            double _currentTimeLock = timeLock - totalSeconds % timeLock; // tinh ra thoi gian hien tai cua luot treo

            // After 15 days or more away, lives are simply refilled.
            if (totalDays < 15)
            {
                // So lan + luot hien tai
                if ((size + numCurrentTurn) >= ConstrainsUI.NUMBER_MAX_LIFE)
                {
                    numCurrentTurn = ConstrainsUI.NUMBER_MAX_LIFE;
                    currentTimeLock = timeLock;
                }
                else
                {
                    numCurrentTurn += size;
                    currentTimeLock = _currentTimeLock;
                    // The turns caught up are counted from the saved time, so the clock moves on by them.
                    UpdateCurrentTime(currentTime.AddSeconds(size * timeLock));
                }
            }
            else
            {
                numCurrentTurn = ConstrainsUI.NUMBER_MAX_LIFE;
                currentTimeLock = timeLock;
            }
            UtilsUI.numcurrentTurn = numCurrentTurn;
            UpdateNumTurn((int)numCurrentTurn);
            txtNumTurn.text = numCurrentTurn.ToString();
            ConvertTime(currentTimeLock);
    }
	
	// Update is called once per frame
	void Update () {

    }

    void FixedUpdate()
    {
        // check if current Live < 10
        if(maxTurn > numCurrentTurn)
        {
            // The current time
            DateTime newDT = DateTime.Now;
            double seconds = (newDT - currentTime).TotalSeconds;

            // Until timeLock seconds have passed since currentTime, the shown countdown drops by
            // the fixed step. After that, one life is added and currentTime is reset to now.
            if(seconds < this.timeLock)
            {
                currentTimeLock -= Time.fixedDeltaTime;

                ConvertTime(currentTimeLock);
            }
            else
            {
                // add tam turn and update currentTimeLock
                numCurrentTurn++;
                if (numCurrentTurn >= maxTurn)
                {
                    ConvertTime(this.timeLock);
                }
                UtilsUI.numcurrentTurn = numCurrentTurn;
                txtNumTurn.text = numCurrentTurn.ToString();
                UpdateNumTurn((int)numCurrentTurn);
                currentTimeLock = timeLock;
                UpdateCurrentTime(newDT);
            }
        }
        // isSub and isAdd are one-shot requests from other scripts, cleared when read. A life is
        // taken only above 0 and added only below maxTurn; other requests are dropped.
        if(isSub)
        {
            isSub = false;
            if(numCurrentTurn <= 0)
                return;
            // Leaving the cap starts the clock for the next turn from now.
            if(numCurrentTurn >= maxTurn)
            {
                UpdateCurrentTime(DateTime.Now);
                currentTimeLock = timeLock;
            }
            numCurrentTurn -= 1;
            UpdateNumTurn((int)numCurrentTurn);
            UtilsUI.numcurrentTurn = numCurrentTurn;
            txtNumTurn.text = numCurrentTurn.ToString();
        }


        if (isAdd)
        {
            isAdd = false;
            if (numCurrentTurn >= maxTurn)
                return;
            numCurrentTurn += 1;
            UpdateNumTurn((int)numCurrentTurn);
            UtilsUI.numcurrentTurn = numCurrentTurn;
            txtNumTurn.text = numCurrentTurn.ToString();
        }
    }

    public void ConvertTime(double seconds)
    {
        // E.g. 125 seconds shows "02:05"; whole seconds first, so 599.9 shows "10:00", not "09:60".
        seconds = Math.Round(seconds);
        double minutes = Math.Floor(seconds / 60);
        double tmpsec = (seconds % 60);
        txtTime.text = minutes.ToString("00") + ":" + tmpsec.ToString("00");

    }

   public void ActiveClock(bool active)
    {
        // Child 0 holds the clock display.
        transform.GetChild(0).gameObject.SetActive(active);
    }

    // Update Num Turn to PlayerPrefs to STORE
    public void UpdateNumTurn(int num)
    {
        // Saved as an int, so the double count is truncated.
        PlayerPrefs.SetInt("CurrentTurn", num);
        this.numCurrentTurn = num;
    }

    // Update Current Time to STORE in String format
    public void UpdateCurrentTime(DateTime time)
    {
        // Saved as a local-time string that Start parses back.
        PlayerPrefs.SetString("CurrentTime", time.ToString());
        this.currentTime = time;
    }

    public void button_addCart()
    {
       UIBuyLifeTurn ubl = prebfabs_ShopCart.GetComponent<UIBuyLifeTurn>();
        ubl.showBuyLife();
    }

    public void button_showInApp()
    {
        uiInappPurchase.button_showPanelInApp();
    }
}
