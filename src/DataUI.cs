using UnityEngine;

public class DataUI : MonoBehaviour {

	public static string LEVEL_KEY = "levelkey";//Key cap do
	public static string COIN = "coin";//Key tien
	public static string BESTSCORE = "bestscore"; //key diem
	public static string CHECKBONUS = "CHECKBONUS"; // key check bounes
	public static string GEM = "gem"; // key viên ngoc

    public static string CurrentTurn = "CurrentTurn";

    public static string LEVEL_BONUS_KEY = "levelbonuskey";

    public static string SOUND = "sound";
    
	// Init Key( NewGame)
	public static void initKey()
	{
		//khi chi nguoi nao chua play game thi kh?i tao tat ca cac key
		
        if(!PlayerPrefs.HasKey(COIN))
        {
			
            // A missing COIN key marks a first run, and only then are defaults written. Level 1
            // starts at 0; levels 2 to MAX_LEVEL and every bonus level start at -1.
            PlayerPrefs.SetInt(LEVEL_KEY+"1",0);

            for(int i = 2 ; i <= ConstrainsUI.MAX_LEVEL ; i++)
            {
				PlayerPrefs.SetInt(LEVEL_KEY+i,-1);
			}

            for (int i = 1; i <= ConstrainsUI.MAX_LEVEL_BONUS; i++)
            {
                PlayerPrefs.SetInt(LEVEL_BONUS_KEY + i, -1);
            }

            PlayerPrefs.SetInt(COIN,1000);

			PlayerPrefs.SetInt(BESTSCORE,0);

			PlayerPrefs.SetInt(CHECKBONUS,0);
			
			PlayerPrefs.SetInt(GEM,100);
			
			PlayerPrefs.SetInt(SOUND,1);
        }
	}
	
	public static void setIPlayPref(string key,int value)
	{
		PlayerPrefs.SetInt(key,value);
	}
	
	public static int getIPlayPref(string key)
	{
		// A missing key reads as 0.
		return PlayerPrefs.GetInt(key);
	}

}
