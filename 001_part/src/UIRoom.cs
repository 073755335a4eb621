/*
 * Represents one row of the lobby room list. UpdateData copies a Photon RoomInfo into the labels
 * and picks a status sprite. OnClick records the room on the lobby director, then either opens the
 * password view or switches to loading and joins the room by the name in nameLabel. AdaptationUI
 * moves and resizes the row's widgets from a layout record.
 */
using UnityEngine;

public class UIRoom : MonoBehaviour {

	public UILabel nameLabel;
	public UILabel mapLabel;
	public UILabel playerCountLabel;
	public UISprite statusSprite;
	public UISprite roomUnitBgSprite;

	public RoomInfo roomInfo;

	public int stamp;

	int maxPlayerCount;

	public void OnClick() {

		if(UILobbyDirector.mInstance != null){
			UILobbyDirector.mInstance.curRoomInfo = roomInfo;
		}

		if(roomInfo.open){
			// The enablePassword, password and map custom properties are cast directly, so every
			// room must carry them as bool and string values.
			if((bool)roomInfo.customProperties["enablePassword"] 
				&& (string)roomInfo.customProperties["password"] != string.Empty){
				if(UILobbyDirector.mInstance != null){
					UILobbyDirector.mInstance.ToPasswordView();
				}
			}
			else{
				if(UILobbyDirector.mInstance != null){
					UILobbyDirector.mInstance.ToLoadingView();
				}

				// Passes on the max player count saved by UpdateData, so UpdateData must have run
				// first.
				ManagerDataKit.SetGameMaxPlayerNum(maxPlayerCount);
				
				PhotonNetwork.playerName = WordFilter.Filter(UserDataKit.GetPlayerName());

				UILobbyDirector.mInstance.joinMapName = (string)roomInfo.customProperties["map"];

				// Joins by the label text, which UpdateData set from infoArg.name.
				PhotonNetwork.JoinRoom(nameLabel.text);
			}
		}
		else{
			// do nothing
		}
	}

	public void UpdateData(RoomInfo infoArg, int stamp){
		roomInfo = infoArg;

		nameLabel.text = infoArg.name;
		mapLabel.text = ToolClass.ColorString((string) infoArg.customProperties["map"], "[FFD700]");

		playerCountLabel.text = infoArg.playerCount.ToString() + "/" + infoArg.maxPlayers;

		maxPlayerCount = infoArg.maxPlayers;

		string spriteName = "RoomStatus_Invalid";
		// A password outranks the full or closed checks: a locked room shows the lock sprite even
		// when it is full.
		if((bool)infoArg.customProperties["enablePassword"] 
			&& (string)infoArg.customProperties["password"] != string.Empty){
			spriteName = "RoomStatus_Locked";
		}
		else if(infoArg.playerCount == infoArg.maxPlayers || infoArg.open == false){
			spriteName = "RoomStatus_Invalid";
		}
		else {
			spriteName = "RoomStatus_Valid";
		}

		statusSprite.spriteName = spriteName;

		this.stamp = stamp;
	}

	public void AdaptationUI(RoomInfoPos arg){
		nameLabel.gameObject.transform.localPosition = arg.roomNamePos;
		mapLabel.gameObject.transform.localPosition = arg.mapNamePos;
		statusSprite.gameObject.transform.localPosition = arg.roomStatusPos;
		playerCountLabel.gameObject.transform.localPosition = arg.playerCountPos;
	
		roomUnitBgSprite.width = (int)arg.roomUnitBgWidth;
		nameLabel.width = (int)arg.roomNameWidth;
		mapLabel.width = (int)arg.mapNameWidth;
		statusSprite.width = (int)arg.roomStatusWidth;
		playerCountLabel.width = (int)arg.playerCountWidth;
	
	
	}

}
