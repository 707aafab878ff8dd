/*
 * Lists the phases a game session moves through: preparation, play, pause, revive and game over.
 */
using UnityEngine;

public enum GameState
{
	Prepare,
	Playing,
	Paused,
	Revive,
	GameOver
}
