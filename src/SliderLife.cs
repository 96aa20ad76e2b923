/*
 * Drives the car's life bar through a Slider. Each hit, given in percent, is reduced by the
 * selected car's third skill, and the value never goes below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderLife : MonoBehaviour
{
    private Slider sliderLife;

    /// <summary>
    /// Read only in Start. If a hit arrives before Start has run, this is still 0 and gives no
    /// reduction.
    /// </summary>
    private int iskill_gasion;

    public bool checkValue0;


    // Use this for initialization
    void Start()
    {
        sliderLife = gameObject.GetComponent<Slider>();
        iskill_gasion =  DataCarUI.getCarInformation(DataCarUI.KEY + UtilsUI.carSelect).skillThree;
    }

    public void loseValueSliderLife(float percent)
    {
        if (sliderLife == null)
        {
            sliderLife = gameObject.GetComponent<Slider>();
        }

        // With skill 3, a 10% hit becomes 4%; a hit smaller than the reduction takes nothing.
        percent = Mathf.Max (0, percent - (iskill_gasion * 2));

        if (sliderLife.value > 0)
        {
            // Percent becomes a fraction, so a 4% hit removes 0.04 from the value.
            sliderLife.value -= percent/100 ;

            if (sliderLife.value < 0)
            {
                sliderLife.value = 0;

            }
        }

    }

    public float getValue() {
        return sliderLife.value;
    }
}
