/*
 * Static values shared across scenes. GameControl advances idLevel when the player continues.
 */
using UnityEngine;

public class GV {
	public static float iCola;
	public static int idLevel = 0;
	public static int iMoney;
}
