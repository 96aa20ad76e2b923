/*
 * Builds the level-select grid. Awake seeds the saved progress keys, then Start fills the grid
 * with one button per level, pausing briefly between them. The menu button shows only when
 * UtilsUI.isCheckGuide is set. The other buttons load scenes or open the in-app panel.
 */
using System.Collections;
using UnityEngine;

public class UIGameLevelSelect : MonoBehaviour
{
    public GameObject gird_group;
    public GameObject groupLevel;

    public UIInappPurchase uiInAppPurchase;

    public GameObject buttonMenu;

    private void Awake()
    {
        // Runs in Awake so the level keys exist before loadGridLevel reads them in Start.
        DataUI.initKey();
    }

    void Start()
    {
        StartCoroutine(loadGridLevel()); 


        if(UtilsUI.isCheckGuide)
        {
            buttonMenu.SetActive(true);
        }
        else{
            buttonMenu.SetActive(false);
        }
    }

    public void button_menu()
    {
        Application.LoadLevel("GameUpgrade");
    }

    IEnumerator loadGridLevel()
    {
        ButtonLevel blevel_first = groupLevel.GetComponent<ButtonLevel>();
        // The template itself serves as level 1. Copies for levels 2 to 25 go under gird_group.
        blevel_first.setStar(1,DataUI.getIPlayPref(DataUI.LEVEL_KEY + "1"));

        for (int i = 2; i <= ConstrainsUI.MAX_LEVEL; i++)
        {
            // Waits 0.05 s before each copy, so the 24 copies appear over about 1.2 s.
            yield return new WaitForSeconds(0.05f);
            GameObject g_temp = Instantiate(groupLevel) as GameObject;
            ButtonLevel blevel = g_temp.GetComponent<ButtonLevel>();
            g_temp.transform.SetParent(gird_group.transform);
            // SetParent keeps the world scale by default, so the local scale is reset afterwards.
            g_temp.transform.localScale = new Vector3(1,1,1);
            blevel.setStar(i,DataUI.getIPlayPref(DataUI.LEVEL_KEY + i));

        }
    }

	public void showInAppBuy()
    {
        uiInAppPurchase.button_showPanelInApp();
    }

    public void button_levelBonus()
    {
        Application.LoadLevel("GameSelectBounes");
    }

    public void button_tip()
    {
        Application.LoadLevel("Help");
    }
}
