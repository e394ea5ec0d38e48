/*
 * Holds an array of shop buttons and a base object, with no behaviour.
 */
using UnityEngine;

public class GenerateShopButtons : MonoBehaviour
{
	public ShopButton[] shopButtons;
	public GameObject buttonBase;
}
