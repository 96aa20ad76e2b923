/*
 * Shows upgrade progress by setting this Image's sprite from lstUpgradeBar, indexed by level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderUpgrade : MonoBehaviour {
    private Image imgSprite;

    public Sprite[] lstUpgradeBar = new Sprite[6];
    // Use this for initialization
    void Start ()
    {
        initcomponent();
    }
	
    public void setBarUpgrade(int level)
    {
        initcomponent();
        // Clamping keeps the index inside the six sprites: 7 shows sprite 5, and -2 shows sprite
        // 0.
        if (level < 0)
        {
            level = 0;
        }else if(level > 5)
        {
            level = 5;
        }

        imgSprite.sprite = lstUpgradeBar[level];
    }

    private void initcomponent()
    {
        if (imgSprite == null)
        {
            imgSprite = gameObject.GetComponent<Image>();
        }
    }
}
