/*
 * Exposes a single editable string, backLevel, and defines no behaviour of its own.
 */
using UnityEngine;

public class BackButtonScript : MonoBehaviour
{
	public string backLevel;
}
