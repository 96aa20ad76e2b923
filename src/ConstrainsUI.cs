using UnityEngine;
/// <summary>
/// MAX_LEVEL and MAX_LEVEL_BONUS set how many level keys DataUI saves.
/// </summary>
public class ConstrainsUI 
{
	public static int MAX_CAR = 6; // Number of Car 
	public static int MAX_LEVEL  = 25; // Max Level(column)
	public static int CONSTRAINS_MONEY = 5000; // get a car to pay money
	public static int CONSTRAINS_GEM = 5; // Add 5 Gem or go to Market
	public static int CONSTRAINS_GEMCAR = 40; // Pay the Car
    public static int NUMBER_MAX_LIFE = 10;
    public static int MAX_LEVEL_BONUS = 4;
}
