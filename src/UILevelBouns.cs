/*
 * Builds the bonus-level select screen. Awake initializes the saved keys. Start runs a coroutine
 * that sets up the existing groupLevel button as bonus 1. It then clones that button for bonuses 2
 * through MAX_LEVEL_BONUS, 0.05 s apart, places each clone under gird_group, and gives each its
 * saved state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UILevelBouns : MonoBehaviour {
    // Use this for initialization
    public GameObject gird_group;

    public GameObject groupLevel;
    void Awake()
    {

        DataUI.initKey();

    }

    void Start () {

        StartCoroutine(loadGridLevel());
    }
	
    public void button_menu() {
        Application.LoadLevel("GameSelectLevel");
    }

    IEnumerator loadGridLevel()
    {
        //load level đầu tiền 
        ButtonLevelBonus blevel_first = groupLevel.GetComponent<ButtonLevelBonus>();
        blevel_first.setStar(1, DataUI.getIPlayPref(DataUI.LEVEL_BONUS_KEY + 1 + ""));
        //load cac level tiep theo
        for (int i = 2; i <= ConstrainsUI.MAX_LEVEL_BONUS; i += 1)
        {
            yield return new WaitForSeconds(0.05f);
            
            // Each clone copies the first button, images included, and setStar then overwrites
            // them.
            GameObject g_temp = Instantiate(groupLevel) as GameObject;
            ButtonLevelBonus blevel = g_temp.GetComponent<ButtonLevelBonus>();
            g_temp.transform.SetParent(gird_group.transform);
            // SetParent keeps the world transform by default, which can change the local scale;
            // resetting it to 1 keeps each clone the same size as the original.
            g_temp.transform.localScale = new Vector3(1, 1, 1);
            blevel.setStar(i, DataUI.getIPlayPref(DataUI.LEVEL_BONUS_KEY + i));
        }
    }
}
