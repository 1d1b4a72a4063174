/*
 * Holds a single public integer, pri, set in the Inspector.
 */
using UnityEngine;

public class prix : MonoBehaviour {

	public int pri;
}
