/*
 * Starts OpenFeint on click, then polls it every half second after a one-second delay, and shifts
 * to the target menu once it is initialised or the user is logged in.
 */
using UnityEngine;

public class EnterOFMenuAction : MenuShiftAction {

	int callCounter;

	public override void ExecuteAction() {
		OpenFeintController.InitOF();

		Debug.Log("MM: running OF init code");

		callCounter = 0;

		InvokeRepeating("CheckOFStatus",1f,0.5f);
	}

	public void CheckOFStatus() {
		bool ofInit = OpenFeintController.IsOFInitialized();
		bool userLogged = OpenFeintController.IsUserLoggedInOF();

		Debug.Log("OpenFeint: "+callCounter+" OF initialized: "+ofInit+", user logged in OF: "+userLogged);

		if(ofInit || userLogged) {
			StartShifting(transform.root,targetMenu,mode);
			CancelInvoke("CheckOFStatus");
		}

		callCounter++;
		// Polling stops after 21 checks, about 11 seconds, without shifting.
		if(callCounter > 20) {
			CancelInvoke("CheckOFStatus");
		}
	}
}
