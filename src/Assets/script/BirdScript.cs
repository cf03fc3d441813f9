/*
 * Birds may move only while no pause, game-over or level-complete flag is set.
 */
using UnityEngine;

public class BirdScript : MonoBehaviour
{
	public static bool BirdMovement { get { return !GameGUI.isPause && !GameGUI.isGameOver && !GameGUI.isLevelComplete; } }
}
