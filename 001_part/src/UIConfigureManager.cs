/*
 * Single shared instance that passes field of view and nickname to the local player and applies
 * one sensitivity value to both touch pad axes.
 */
using UnityEngine;

public class UIConfigureManager {
	public static UIConfigureManager instance = new UIConfigureManager();
	public UIConfigureManager(){

	}
	public void SetFiledOfView(float filedView){
		PlayersManager.localPlayer.SetFiledOfView(filedView);
	}
	public void SetSensitivity(float tvalue){
		ETCInput.SetAxisSensitivity("HorizontalTouchPad",tvalue);
		ETCInput.SetAxisSensitivity("VerticalTouchPad",tvalue);
	}

	public void SetPlayerNickName(string tnickname){
		PlayersManager.localPlayer.nickName=tnickname;
	}
}
