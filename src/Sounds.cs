/*
 * Enumerates the game's sound cues, from background music to hit, click, win, lose and ticking.
 */
using UnityEngine;

public enum Sounds
{
	Background,
	StarHit,
	CarHit1,
	CarHit2,
	ButtonClick,
	Win,
	Lose,
	Tiktak,
}
