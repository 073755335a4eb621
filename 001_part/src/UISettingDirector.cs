/*
 * Binds the settings panel to stored user preferences. InitSettingPanel, called from Start, loads
 * the saved name, sound, field of view and sensitivity into the widgets and hides the cloud nodes.
 * The widget callbacks write changes back through UserDataKit. When the active scene is Game, they
 * also pass field of view and sensitivity to UIConfigureManager. The remaining handlers forward
 * toggle and button actions to iCloudDataManager.
 */
using UnityEngine;

public class UISettingDirector : MonoBehaviour {
	public static UISettingDirector mInstance;

	public UIInput playerNameInput;
	public UILabel viewFieldLabel;
	public UISlider viewFieldSlider;
	public UISlider sensitivitySlider;

	public UIToggle soundToggle;
	public UIToggle autoUploadToggle;
	public AudioListener audioListener;
	public AudioSource audiosource;
	public GameObject audioManager;

	public GameObject aotuiCloudNode;
	public GameObject manuiCloudNode;

	public UIGrid settingGrid;

	void Awake () {
		if(mInstance == null) {
			mInstance = this;
		}
	}

	void OnDestroy()
	{
		if( mInstance != null ){
			mInstance = null;
		}
	}

	void Start () {
		InitSettingPanel();
	}
	
	void Update () {
	}

	public void InitSettingPanel(){
        Debug.Log("222222222222222222222222222222222222");
        playerNameInput.value = UserDataKit.GetPlayerName();
		soundToggle.value = UserDataKit.GetSound();
		// Maps the stored field of view from 60..80 onto the slider's 0..1, e.g. 70 gives 0.5;
		// ViewFieldValueChanged reverses this with Mathf.Lerp.
		viewFieldSlider.value = ((UserDataKit.GetFieldOfView() - 60) / 20.0f);
		viewFieldLabel.text = ">>> " + ((int)UserDataKit.GetFieldOfView()).ToString() + " <<<";
		// Maps sensitivity 0..20 onto 0..1, e.g. 5 gives 0.25.
		sensitivitySlider.value = (UserDataKit.GetSensitivity()/ 20.0f);

		if(autoUploadToggle != null){
			autoUploadToggle.value = iCloudDataManager.IsAutoUpload;
		}


		// The cloud rows are always hidden here, and the grid is repositioned to close the gap.
		HideiCloudSettingUI();
	}

	public void UsernameInputSubmit(UIInput input){
		// An empty name is ignored and the stored name stays as it was.
		if(input.value != string.Empty){
			UserDataKit.SetPlayerName(input.value);

			if(UIConfigureManager.instance != null)
			{
				UIConfigureManager.instance.SetPlayerNickName(input.value);
			}
		}
	}
	
	public void ViewFieldValueChanged(UISlider slider){
        Debug.Log("1111111111111111111111111111111111111111");
		// Mathf.Lerp clamps the slider value, so the stored field of view stays between 60 and 80.
		float value = Mathf.Lerp(60, 80, slider.value);
		UserDataKit.SetFieldOfView(value);

		// Reads the value back from storage and truncates it, e.g. 73.6 shows as >>> 73 <<<.
		viewFieldLabel.text = ">>> " + ((int)UserDataKit.GetFieldOfView()).ToString() + " <<<";
		if(SceneManagerHelper.ActiveSceneName.Equals("Game")){
			UIConfigureManager.instance.SetFiledOfView(UserDataKit.GetFieldOfView());
		}
	}
	
	public void SensitivityValueChanged(UISlider slider){
		float value = Mathf.Lerp(0, 20, slider.value);
		UserDataKit.SetSensitivity(value);
		
		if(SceneManagerHelper.ActiveSceneName.Equals("Game")){
			UIConfigureManager.instance.SetSensitivity(UserDataKit.GetSensitivity());
		}
	}

	public void SoundToggleValueChanged(UIToggle toggle){
		UserDataKit.SetSound(toggle.value);

		// Turning sound on re-enables the listener, unmutes the optional source and reactivates
		// the optional audio manager; turning it off reverses each step.
		if(toggle.value){
			audioListener.enabled = true;
			if(audiosource != null){
				audiosource.mute = false;
			}
			if(audioManager != null){
				audioManager.gameObject.SetActive(true);
			}

		}
		else{
			audioListener.enabled = false;
			if(audiosource != null){
				audiosource.mute = true;
			}
			if(audioManager != null){
				audioManager.gameObject.SetActive(false);
			}
		}
	}

	public void AutoUploadDataToggleValueChanged(UIToggle toggle){
		iCloudDataManager.IsAutoUpload = toggle.value;
	}

	public void ManualUploadDataBtnPressed(){
		iCloudDataManager.SetAllDataToiCloud();
	}

	public void DownloadDataBtnPressed(){
		iCloudDataManager.GetAllDataFromiCloud();
	}

	#region private funcions
	void HideiCloudSettingUI()
	{
		if(aotuiCloudNode != null){
			aotuiCloudNode.SetActive(false);
		}

		if(manuiCloudNode != null){
			manuiCloudNode.SetActive(false);
		}
		
		if(settingGrid != null){
			settingGrid.Reposition();
		}
		
	}

	#endregion
}
