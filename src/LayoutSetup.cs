/*
 * Applies the saved control and layout choices. It stores a new choice, sets MnInput's input type
 * and broadcasts one boolean per option so listeners can show or hide the matching UI.
 */
using UnityEngine;

public class LayoutSetup : MonoBehaviour {
	void Start () {
		SetupAll ();
	}

	public void SetControlType(string var){
		Singleton<MnPlayer>.ins.playerSave.control = var;
		SetupAll ();
	}
	
	public void SetLayout(string var){
		Singleton<MnPlayer>.ins.playerSave.layout = var;
		SetupAll ();
	}
		
	public void SetupMnInput(string var) {
		// Only "hardware" and "gyro" have their own input types; "steeringWheel", "button" and any
		// other string map to InputType.other.
		if(var == "hardware"){Singleton<MnInput>.ins.inputType = InputType.hardware;}
		else if(var == "gyro"){Singleton<MnInput>.ins.inputType = InputType.gyro;}
		else{Singleton<MnInput>.ins.inputType = InputType.other;}
	}
	
	public void SetupAll()
	{
		SetupMnInput (Singleton<MnPlayer>.ins.playerSave.control);

		Messenger<string, bool>.Broadcast("Layout", "left", Singleton<MnPlayer>.ins.playerSave.layout == "left");
		Messenger<string, bool>.Broadcast("Layout", "right", Singleton<MnPlayer>.ins.playerSave.layout == "right");

		Messenger<string, bool>.Broadcast("Control", "gyro", Singleton<MnPlayer>.ins.playerSave.control == "gyro");
		Messenger<string, bool>.Broadcast("Control", "steeringWheel", Singleton<MnPlayer>.ins.playerSave.control == "steeringWheel");
		Messenger<string, bool>.Broadcast("Control", "button", Singleton<MnPlayer>.ins.playerSave.control == "button");
		
		// For "hardware" or an unknown control, both "gyro" and "!gyro" broadcast false; "!gyro"
		// is true only for steeringWheel or button.
		Messenger<string, bool>.Broadcast("Control", "!gyro", 
		                                  Singleton<MnPlayer>.ins.playerSave.control == "steeringWheel" ||
		                                  Singleton<MnPlayer>.ins.playerSave.control == "button");

		Messenger<string, bool>.Broadcast("Control", "!hardware", 
		                                  Singleton<MnPlayer>.ins.playerSave.control != "hardware");

	}
}
