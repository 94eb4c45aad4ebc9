/*
 * Exposes one static Material slot shared across the program, with no behavior.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	public static Material Bomb;
}
