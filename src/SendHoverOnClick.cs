/*
 * Forwards a click to another object as an OnHover message.
 */
using UnityEngine;

public class SendHoverOnClick : MonoBehaviour
{	
	public GameObject toGetHover;
	
	void OnClick(){
		print("SendHover");
		toGetHover.SendMessage("OnHover");
	}
}
