/*
 * Shows two on-screen message feeds, system and chat, each kept as a waiting queue, a visible list
 * and a parallel list of ages in seconds. Incoming text goes into a waiting queue, and each
 * refresh moves at most one queued item into the visible list. A refresh runs at once when a
 * message arrives and every 0.4 s from Update. Visible entries expire after 7 s (system) or 6 s
 * (chat), and the oldest entry is dropped once more than 4 system or 6 chat lines would show. Each
 * frame, the chat background sprite is resized to match the number of chat lines showing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMessageManager : MonoBehaviour {
	public static UIMessageManager mInstance;

	public UILabel systemMsgText;
	public UILabel chatMsgText;

	float deltaTime;

	const float allMsgUIRefreshCycle = 0.4f;

	const int systemMsgMaxNum = 4;
	const int chatMsgMaxNum = 6;

	List<string> systemMsgList = new List<string>();
	List<string> chatMsgList = new List<string>();

	List<string> systemMsgReadyList = new List<string>();
	List<string> chatMsgReadyList = new List<string>();

	const float chatMsgLiveTimeCycle = 6.0f;
	const float sysMsgLiveTimeCycle = 7.0f;

	/// <summary>
	/// Ages line up by index with systemMsgList and chatMsgList; every add or remove touches both
	/// lists, so each age stays paired with its message.
	/// </summary>
	List<float> systemMsgLiveTimeList = new List<float>();
	List<float> chatMsgLiveTimeList = new List<float>();

	UISprite spriteBG;

	void Awake () {
		if(mInstance == null) {
			mInstance = this;
		}

		// Expects a child named Sprite under the chat label; SetSpriteBGHeight(0) hides it until
		// chat lines appear.
		spriteBG = chatMsgText.transform.Find("Sprite").GetComponent<UISprite>();
		SetSpriteBGHeight(0);
	}

	void OnDestroy()
	{
		if( mInstance != null ){
			mInstance = null;
		}
	}

	void Start () {
		chatMsgText.text = string.Empty;
	}

	void Update () {
		RefreshAllMessage();
	}

	void SetSpriteBGHeight(int height){

		spriteBG.height = height + 16;
		spriteBG.width = chatMsgText.width + 16;

		// The 16-pixel padding keeps the sprite larger than the text; height 0 disables the sprite
		// instead of drawing an empty 16-pixel box.
		if(height == 0){
			spriteBG.enabled = false;
		} else {
			spriteBG.enabled = true;
		}
	}

	void RefreshAllMessage(){
		deltaTime += Time.deltaTime;

		for(int i = 0; i < chatMsgLiveTimeList.Count; i++){
			chatMsgLiveTimeList[i] += Time.deltaTime;
		}
		for(int i = 0; i < systemMsgLiveTimeList.Count; i++){
			systemMsgLiveTimeList[i] += Time.deltaTime;
		}

		if(deltaTime > allMsgUIRefreshCycle) {
			deltaTime = 0.0f;
			RefreshSystemMessage();
			RefreshChatMessage();
		}

		// Sizes the background by the share of the chat limit in use, e.g. 3 lines with a 120-high
		// label give 3 / 6 * 120 = 60.
		int newHeight = (int)(chatMsgLiveTimeList.Count * 1.0f / chatMsgMaxNum * chatMsgText.height);
		SetSpriteBGHeight(newHeight);
	}

	void RefreshSystemMessage(){

		// delete expired message
		for(int i = 0; i < systemMsgLiveTimeList.Count; i++){
			if(systemMsgLiveTimeList[i] > sysMsgLiveTimeCycle) {
				systemMsgList.RemoveAt(i);
				systemMsgLiveTimeList.RemoveAt(i);
				// Stepping back keeps i on the element that shifted into the removed slot.
				i--;
			}
		}

		if(systemMsgReadyList.Count > 0){
			systemMsgList.Add(systemMsgReadyList[0]);
			systemMsgLiveTimeList.Add(0.0f);
			systemMsgReadyList.RemoveAt(0);

			// Removing index 0 drops the oldest line once a fifth one would show.
			if(systemMsgList.Count > systemMsgMaxNum){
				systemMsgList.RemoveAt(0);
				systemMsgLiveTimeList.RemoveAt(0);
			}
		}

		systemMsgText.text = string.Join("\n", systemMsgList.ToArray());
	}

	void RefreshChatMessage(){

		// delete expired message
		for(int i = 0; i < chatMsgLiveTimeList.Count; i++){
			if(chatMsgLiveTimeList[i] > chatMsgLiveTimeCycle) {
				chatMsgList.RemoveAt(i);
				chatMsgLiveTimeList.RemoveAt(i);
				i--;
			}
		}

		string msg = string.Empty;
		if(chatMsgReadyList.Count > 0){
			msg = chatMsgReadyList[0];

			chatMsgReadyList.RemoveAt(0);
		}

		if(msg != string.Empty) {
			chatMsgList.Add(msg);
			chatMsgLiveTimeList.Add(0.0f);

			if(chatMsgList.Count > chatMsgMaxNum){
				chatMsgList.RemoveAt(0);
				chatMsgLiveTimeList.RemoveAt(0);
			}
		}
		

		if(chatMsgList.Count > 0) {
			string chatStr = string.Empty;
			for(int i = 0; i < chatMsgList.Count; i++){

				// press exit button
				if(chatMsgList[i] == "[FFD700][System]: Exit now.[-]"){
					ClearChatMsgList();
					UIGameDirector.mInstance.ExitBtnPress();
					return;
				}

				if(chatStr != string.Empty){
					chatStr += "\n";
				}
				chatStr += chatMsgList[i];
			}
			chatMsgText.text = chatStr;
		} else {
			chatMsgText.text = string.Empty;
		}
		
	}

	public void AddOneSystemMessage(string message){

		if(message != string.Empty) {
			// Only forwards to LogicRPC; the local lists are filled by OnAddOneSystemMessage and
			// AddOneLocalSystemMessage.
			LogicRPC.mInstance.AddOneSystemMessage(message);
		}

	}

	public void AddOneChatMessage(string message){

		if(message != string.Empty) {
			LogicRPC.mInstance.AddOneChatMessage(message);
		}
		
	}

	public void OnAddOneSystemMessage(string message){

		if(message != string.Empty) {
			systemMsgReadyList.Add(message);
			RefreshSystemMessage();
		}
		
	}

	public void OnAddOneChatMessage(string message){

		if(message != string.Empty) {
			// Expects the form name^content; anything after a second '^' is dropped.
			string name = message.Split('^')[0];
			string content = message.Split('^')[1];

			message = "[" + name + "]:" + content;

			if(name == "System"){
				message = ToolClass.ColorString(message, "[FFD700]");
			}

			chatMsgReadyList.Add(message);
			RefreshChatMessage();
		}
		
	}

	public void AddOneLocalSystemMessage(string message){

		if(message != string.Empty) {
			systemMsgReadyList.Add(message);
			RefreshSystemMessage();
		}
		
	}

	public void AddOneLocalChatMessage(string message){

		OnAddOneChatMessage(message);
		
	}

	public void ClearChatMsgList(){
		chatMsgList.Clear();
		chatMsgReadyList.Clear();
		chatMsgLiveTimeList.Clear();
	}
	
}
