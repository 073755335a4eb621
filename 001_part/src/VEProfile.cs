/*
 * Draws a column of on-screen test buttons, 50 pixels apart, that directly change the local
 * player's held item, skin, animation flags and armor.
 */
using UnityEngine;

public class VEProfile : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {


	}

	void OnGUI()
	{
		if (GUI.Button (new Rect (0, 0, 100, 50), "Change Weapon")) {
			// Cycles 0, 261, 332, 283, 271 and back to 0; any other value is left as it is.
			if(PlayersManager.localPlayer.itemInHandNow ==0){
				PlayersManager.localPlayer.itemInHandNow=261;
			}else if(PlayersManager.localPlayer.itemInHandNow ==261){
				PlayersManager.localPlayer.itemInHandNow=332;
			}else if(PlayersManager.localPlayer.itemInHandNow ==332){
				PlayersManager.localPlayer.itemInHandNow=283;
			}else if(PlayersManager.localPlayer.itemInHandNow ==283){
				PlayersManager.localPlayer.itemInHandNow=271;
			}else if(PlayersManager.localPlayer.itemInHandNow ==271){
				PlayersManager.localPlayer.itemInHandNow=0;
			}
		}
		if (GUI.Button (new Rect (0, 50, 100, 50), "change skin")) {
			// Any skin other than skin001 becomes skin001.
			if(PlayersManager.localPlayer.skinName=="skin001"){
				PlayersManager.localPlayer.skinName="skin002";
			}else{
				PlayersManager.localPlayer.skinName="skin001";
			}
		}
		if (GUI.Button (new Rect (0, 100, 100, 50), "sneak")) {
			// Each of the four pose buttons sets all four flags, so no flag from the previous pose
			// lingers.
			PlayersManager.localPlayer.playerModel.modelBiped.isStatic=true;
			PlayersManager.localPlayer.playerModel.modelBiped.isSneak=true;
			PlayersManager.localPlayer.playerModel.modelBiped.isRun=false;
			PlayersManager.localPlayer.playerModel.isAttacking=false;
		}
		// Run and walk differ only in isRun; both leave the model non-static.
		if (GUI.Button (new Rect (0, 150, 100, 50), "run")) {
			PlayersManager.localPlayer.playerModel.modelBiped.isStatic=false;
			PlayersManager.localPlayer.playerModel.modelBiped.isSneak=false;
			PlayersManager.localPlayer.playerModel.modelBiped.isRun=true;
			PlayersManager.localPlayer.playerModel.isAttacking=false;
		}
		// Attack keeps the model static and turns isAttacking on.
		if (GUI.Button (new Rect (0, 200, 100, 50), "attack")) {
			PlayersManager.localPlayer.playerModel.modelBiped.isStatic=true;
			PlayersManager.localPlayer.playerModel.modelBiped.isSneak=false;
			PlayersManager.localPlayer.playerModel.modelBiped.isRun=false;
			PlayersManager.localPlayer.playerModel.isAttacking=true;
		}
		if (GUI.Button (new Rect (0, 250, 100, 50), "walk")) {
			PlayersManager.localPlayer.playerModel.modelBiped.isStatic=false;
			PlayersManager.localPlayer.playerModel.modelBiped.isSneak=false;
			PlayersManager.localPlayer.playerModel.modelBiped.isRun=false;
			PlayersManager.localPlayer.playerModel.isAttacking=false;
		}
		if (GUI.Button (new Rect (0, 300, 100, 50), "change armor")) {
			// Boots at 0 become 3002; otherwise all four armor slots are cleared, so only the
			// boots are ever switched on here.
			if(PlayersManager.localPlayer.equipedBoots==0){
				PlayersManager.localPlayer.equipedBoots=3002;
			}else{
				PlayersManager.localPlayer.equipedHelmet=0;
				PlayersManager.localPlayer.equipedChestplate=0;
				PlayersManager.localPlayer.equipedLeggings=0;
				PlayersManager.localPlayer.equipedBoots=0;
			}
		}
	}
}
