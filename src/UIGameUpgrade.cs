/*
 * Runs the car garage. The player browses cars with next and back, buys locked cars with gems, and
 * upgrades three skills (Impact, Armor and Gasolin, stored as skillOne, skillTwo and skillThree)
 * with coins or gems. Each action reads the car's CarInformation, changes it, saves it back
 * through DataCarUI, and deducts currency through DataUI. It then refreshes the balance labels and
 * the three GroupSkillUpgrade rows. Browsing also writes UtilsUI.carSelect, so gameplay uses the
 * car on show. Too few gems opens the in-app panel; too few coins does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameUpgrade : MonoBehaviour
{
    public GroupSkillUpgrade skill_Impact;
    public GroupSkillUpgrade skill_Armor;
    public GroupSkillUpgrade skill_Gasolin;

    public CoinBar textCoinCurrent;
    public CoinBar textGemCurrent;

    public CoinBar textBuyCarGem;

    //khởi tạo các loại xe có thể sử dụng 
    public Sprite[] lstSprite = new Sprite[6];

    //trạng thái xe đang được sử dụng
    private int carSelect = 0;

    //xe đang được chon sử dụng
    public Image imgSelectCar;

    //nút chọn mua xe
    public GameObject button_BUY;
    
    //nút qua màn tiếp theo
    public GameObject button_go;
    
    //panel mua vàng
    public UIInappPurchase uiInApp;

    //hiệu ứng màu bay khi mua nâng cấp
    public EffectGemFly effectGemFly;


 

    void Awake()
    {

        // Keys are initialized in Awake so that Start's reads find them.
        DataUI.initKey();


    }


    void Start()
    {
        // Starts on car 0 with its balances, skills, sprite and buy or go buttons.
        setCoinCurrent(DataUI.getIPlayPref(DataUI.COIN));
        setGemCurrent(DataUI.getIPlayPref(DataUI.GEM));

        CarInformation data = DataCarUI.getCarInformation(DataCarUI.KEY + carSelect);
        loadSkillUpgrade(data.skillOne, data.skillTwo, data.skillThree);
        loadCar(carSelect);
        loadButtonBuyCar(carSelect);



    }

    public void button_menu()
    {
        Application.LoadLevel("GameStart");
    }

    public void button_goSelectLevel()
    {
        // Acts only while isCheckGuide is set. A levelSelect of 4 means the player came here after
        // level 4, so level 5 starts directly; otherwise the player goes to level select. With the
        // flag unset, nothing happens.
        if (UtilsUI.isCheckGuide) {
            if (UtilsUI.levelSelect == 4)
            {
                UtilsUI.levelSelect++;
                Application.LoadLevel("Lever" + UtilsUI.levelSelect);
            }
            else {
                Application.LoadLevel("GameSelectLevel");
            }
           
        }
    }
    public void button_next()
    {
        carSelect++;
        // With six sprites, stepping past 5 wraps to 0.
        if (carSelect >= lstSprite.Length)
        {
            carSelect = 0;
        }
        loadCar(carSelect);
        loadButtonBuyCar(carSelect);
    }

    public void button_back()
    {
        carSelect--;
        // Stepping back from 0 wraps to the last car.
        if (carSelect < 0)
        {
            carSelect = lstSprite.Length - 1;
        }
        loadCar(carSelect);
        loadButtonBuyCar(carSelect);
    }

    public void button_upgrade_Impact(bool gemCost = false)
    {
        CarInformation carupdate = DataCarUI.getCarInformation(DataCarUI.KEY + carSelect);
        // The next upgrade costs (level + 1) times the constant: 1× at level 0 and 5× at level 4.
        // At level 5 nothing is bought.
        int coincost = carupdate.skillOne * ConstrainsUI.CONSTRAINS_MONEY + ConstrainsUI.CONSTRAINS_MONEY;
        int gemcost = carupdate.skillOne * ConstrainsUI.CONSTRAINS_GEM + ConstrainsUI.CONSTRAINS_GEM;

        if (gemCost == false)
        {
            //nâng cấp bằng coin
            if (DataUI.getIPlayPref(DataUI.COIN) >= coincost && carupdate.skillOne < 5)
            {
                carupdate.skillOne += 1;
                // The car is saved before the currency is deducted, and both are written straight
                // to storage.
                DataCarUI.SaveCarInformation(DataCarUI.KEY + carSelect, carupdate);
                DataUI.setIPlayPref(DataUI.COIN, DataUI.getIPlayPref(DataUI.COIN) - coincost);

                setCoinCurrent(DataUI.getIPlayPref(DataUI.COIN));

                loadSkillUpgrade(carupdate.skillOne, carupdate.skillTwo, carupdate.skillThree);
            }
        }
        else
        {
            //nâng cấp bằng gem
            if (DataUI.getIPlayPref(DataUI.GEM) >= gemcost && carupdate.skillOne < 5)
            {
                carupdate.skillOne += 1;
                DataCarUI.SaveCarInformation(DataCarUI.KEY + carSelect, carupdate);
                DataUI.setIPlayPref(DataUI.GEM, DataUI.getIPlayPref(DataUI.GEM) - gemcost);

                setGemCurrent(DataUI.getIPlayPref(DataUI.GEM));

                loadSkillUpgrade(carupdate.skillOne, carupdate.skillTwo, carupdate.skillThree);
                changeEffectGem(gemcost);

            }
            else {
                notEnableGem();
            }
        }
    }
    /// <summary>
    /// Same flow as the Impact upgrade, applied to skillTwo.
    /// </summary>
    public void button_upgrade_Armor(bool gemCost = false)
    {
        CarInformation carupdate = DataCarUI.getCarInformation(DataCarUI.KEY + carSelect);
        int coincost = carupdate.skillTwo * ConstrainsUI.CONSTRAINS_MONEY + ConstrainsUI.CONSTRAINS_MONEY;
        int gemcost = carupdate.skillTwo * ConstrainsUI.CONSTRAINS_GEM + ConstrainsUI.CONSTRAINS_GEM;

        if (gemCost == false)
        {
            //nâng cấp bằng coin
            if (DataUI.getIPlayPref(DataUI.COIN) >= coincost && carupdate.skillTwo < 5)
            {
                carupdate.skillTwo += 1;
                DataCarUI.SaveCarInformation(DataCarUI.KEY + carSelect, carupdate);
                DataUI.setIPlayPref(DataUI.COIN, DataUI.getIPlayPref(DataUI.COIN) - coincost);

                setCoinCurrent(DataUI.getIPlayPref(DataUI.COIN));

                loadSkillUpgrade(carupdate.skillOne, carupdate.skillTwo, carupdate.skillThree);
            }
        }
        else
        {
            //nâng cấp bằng gem
            if (DataUI.getIPlayPref(DataUI.GEM) >= gemcost && carupdate.skillTwo < 5)
            {
                carupdate.skillTwo += 1;
                DataCarUI.SaveCarInformation(DataCarUI.KEY + carSelect, carupdate);
                DataUI.setIPlayPref(DataUI.GEM, DataUI.getIPlayPref(DataUI.GEM) - gemcost);

                setGemCurrent(DataUI.getIPlayPref(DataUI.GEM));

                loadSkillUpgrade(carupdate.skillOne, carupdate.skillTwo, carupdate.skillThree);
                changeEffectGem(gemcost);
            }
            else {
                notEnableGem();
            }
        }
    }
    /// <summary>
    /// Same flow again, on skillThree, which SliderLife reads to shrink damage in play.
    /// </summary>
    public void button_upgrade_Gasolin(bool gemCost = false)
    {
        CarInformation carupdate = DataCarUI.getCarInformation(DataCarUI.KEY + carSelect);
        int coincost = carupdate.skillThree * ConstrainsUI.CONSTRAINS_MONEY + ConstrainsUI.CONSTRAINS_MONEY;
        int gemcost = carupdate.skillThree * ConstrainsUI.CONSTRAINS_GEM + ConstrainsUI.CONSTRAINS_GEM;

        if (gemCost == false)
        {
            //nâng cấp bằng coin
            if (DataUI.getIPlayPref(DataUI.COIN) >= coincost && carupdate.skillThree < 5)
            {
                carupdate.skillThree += 1;
                DataCarUI.SaveCarInformation(DataCarUI.KEY + carSelect, carupdate);
                DataUI.setIPlayPref(DataUI.COIN, DataUI.getIPlayPref(DataUI.COIN) - coincost);

                setCoinCurrent(DataUI.getIPlayPref(DataUI.COIN));

                loadSkillUpgrade(carupdate.skillOne, carupdate.skillTwo, carupdate.skillThree);
            }
        }
        else
        {
            //nâng cấp bằng gem
            if (DataUI.getIPlayPref(DataUI.GEM) >= gemcost && carupdate.skillThree < 5)
            {
                carupdate.skillThree += 1;
                DataCarUI.SaveCarInformation(DataCarUI.KEY + carSelect, carupdate);
                DataUI.setIPlayPref(DataUI.GEM, DataUI.getIPlayPref(DataUI.GEM) - gemcost);

                setGemCurrent(DataUI.getIPlayPref(DataUI.GEM));

                loadSkillUpgrade(carupdate.skillOne, carupdate.skillTwo, carupdate.skillThree);
                changeEffectGem(gemcost);
            }
            else {
                notEnableGem();
            }
        }
    }

    public void button_BuyCar()
    {
        // A car costs its index times CONSTRAINS_GEMCAR, so car 0 is free and car 3 costs three
        // times the constant. There is no owned check here; the buy button is only shown for
        // locked cars.
        int gem_cost_Car = carSelect * ConstrainsUI.CONSTRAINS_GEMCAR;

        if (DataUI.getIPlayPref(DataUI.GEM) >= gem_cost_Car)
        {
            CarInformation carupdate = DataCarUI.getCarInformation(DataCarUI.KEY + carSelect);
            // lockcar 0 marks the car as owned.
            carupdate.lockcar = 0;
            DataCarUI.SaveCarInformation(DataCarUI.KEY + carSelect, carupdate);
            loadButtonBuyCar(carSelect);
            DataUI.setIPlayPref(DataUI.GEM, DataUI.getIPlayPref(DataUI.GEM) - gem_cost_Car);
            setGemCurrent(DataUI.getIPlayPref(DataUI.GEM));
            changeEffectGem(gem_cost_Car);
        }
        else {
            notEnableGem();
        }

       
    }


    //load xe hiện tại
    private void loadCar(int index)
    {
        // Written for every car shown, locked or not.
        UtilsUI.carSelect = index;
        CarInformation dataCar = DataCarUI.getCarInformation(DataCarUI.KEY + index);
        loadSkillUpgrade(dataCar.skillOne, dataCar.skillTwo, dataCar.skillThree);
        imgSelectCar.sprite = lstSprite[index];
    }

    public void loadSkillUpgrade(int impact_level, int armor_level, int gasolin_level)
    {
        skill_Impact.setStateCurrent(impact_level);
        skill_Armor.setStateCurrent(armor_level);
        skill_Gasolin.setStateCurrent(gasolin_level);

    }

    public void setCoinCurrent(int value)
    {
        textCoinCurrent.setValueCoinCurrent(value);
    }

    public void setGemCurrent(int value)
    {
        textGemCurrent.setValueCoinCurrent(value);
    }

    private void changeEffectGem(int value) {
        effectGemFly.EffectTextFly("-" + value);
    }

    //quản lý nút mua xe 
    private void loadButtonBuyCar(int carSelect)
    {
        // lockcar 1 means not bought: the buy button is shown with the same price formula as
        // button_BuyCar, and the go and upgrade buttons are hidden. Any other value shows them
        // instead.
        int lockcar = DataCarUI.getCarInformation(DataCarUI.KEY + carSelect).lockcar;

        if (lockcar == 1)
        {   //xe chua duoc mua
            button_BUY.SetActive(true);
            button_go.SetActive(false);
            Text loadtext = button_BUY.GetComponentInChildren<Text>();
            loadtext.text = ((carSelect * ConstrainsUI.CONSTRAINS_GEMCAR)+ "");
            skill_Armor.hideButtonUpgrade();
            skill_Impact.hideButtonUpgrade();
            skill_Gasolin.hideButtonUpgrade();
        }
        else
        {
            button_BUY.SetActive(false);
            button_go.SetActive(true);
            skill_Armor.showButtonUpgrade();
            skill_Impact.showButtonUpgrade();
            skill_Gasolin.showButtonUpgrade();
        }
    }


    private void notEnableGem() {
          // Opens the panel for buying more gems.
          uiInApp.button_showPanelInApp();
         
    }
}
