/*
 * On click, tells the assigned MoveTo to move to its end position.
 */
using UnityEngine;

public class ButtonMoveObject : MonoBehaviour
{
    public MoveTo moveTo;
	
	void OnClick()
	{
        moveTo.MoveToEnd();
	}
}
