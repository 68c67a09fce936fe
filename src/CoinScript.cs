/*
 * An empty script that adds no behaviour or state to its object.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
}
