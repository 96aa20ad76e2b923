/*
 * Holds static game state that other scripts read and write, such as the selected car and level,
 * bonus flags and the gamerun flag that pauses play.
 */
using UnityEngine;

public class UtilsUI {
	public static int carSelect;
	
	public static bool gamerun = false;
	public static bool isBonus;
	public static double numcurrentTurn;
	public static bool isWinner;
	public static  int levelSelect=1;
	public static  int levelSelectBonus;
	public static  int idLevelBonus = 5;
	public static bool checkClickBonus =false ;
	public static int gamesPlayed;
	public static bool isCheckGuide=false;
}
