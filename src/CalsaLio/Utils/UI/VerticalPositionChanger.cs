/*
 * Moves the object along world y by the given amounts and keeps their sum; UndoMovement moves back
 * by that sum, so +10 then +5 is undone by -15 and the sum returns to zero.
 */
using UnityEngine;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;

namespace CalsaLio.Utils.UI{
	public class VerticalPositionChanger : View{
		float movedByValue;

		public void MoveVerticalBy(float yVal){
			float y = transform.position.y;
			transform.position = transform.position.Modify(null, y + yVal, null);
			movedByValue += yVal;
		}

		public void UndoMovement(){
			MoveVerticalBy(-movedByValue);
		}

	}
}
