/*
 * Drives the home store screens: the weapon store grid, the inventory grid, coin labels, VIP
 * status and the nickname change flow. ToWeaponView and ToInventoryView rebuild their grids from
 * GameDataKit.iapDataList and InventoryContainer. Each grid cell is a UIWeapon whose toggle calls
 * back into RefreshWeaponInfo or RefreshInventoryWeaponInfo, depending on the home director's
 * current view. A rename starts in ChangeNameSubmit, which keeps the typed name and opens a
 * confirmation panel, and ends in ChangeNameOK or ChangeNameCancel. WeaponInfo and InventoryInfo
 * carry the data from the director to each cell.
 */
using UnityEngine;

public partial class UIStoreDirector : MonoBehaviour {
	public static UIStoreDirector mInstance;

	public UIPanel weaponScrollViewPanel;

	public UILabel purchaseLabel;

	public GameObject weaponItemPrefab;

	/// <summary>
	/// Cell size and spacing factor relative to a 1280-wide panel; it stays 1 until Start measures
	/// the panel.
	/// </summary>
	private float weaponItemUIScale = 1.0f;

	public Transform m_weaponScrollGridNode;

	public UILabel m_weaponPriceLabel;
	public UISprite m_weaponPriceLogo;
	public UILabel m_weaponNameLabel;
	public UILabel m_inventoryOwnItemNumLabel;
	public UILabel m_exceedMaximumLimitLabel;

	WeaponInfo curWeaponInfo;

	public Transform m_inventoryScrollGridNode;

	public UILabel m_inventoryInfoLabel;

	public UISprite jobIcon;
	public UILabel jobLabel;
	public UISprite skillIcon;
	public UILabel skillLabel;

	public UILabel jobLabel1;
	public UILabel skillLabel1;

	public UILabel[] mCoinLabel;

	public TweenAlpha mTweenAlpha;

	public GameObject m_playerObj;
	public UILabel nameLabel;
	public TweenAlpha mChangeNameTweenAlpha;

	public UISprite coinSprite;

	public UILabel nickNamePriceLabel2;

	public GameObject okButton;
	public GameObject cancelButton;
	public GameObject coinsLackOkButton;

	public UILabel CheckLabel;

	/// <summary>
	/// Holds the name typed in ChangeNameSubmit until ChangeNameOK saves it.
	/// </summary>
	string inputUserName;

	public GameObject CheckPanel;

	//profile zone
	public UILabel changeNameCardLabel;
	/// <summary>
	/// Name cards charged for a rename. RefreshProfileView sets it to 0 while the first free change
	/// is pending and to 1 otherwise; before that runs it is 1.
	/// </summary>
	int changeNameCoin = 1;

	//purchase Tip
	public UILabel purchaseInfoLabel;

	public TweenAlpha purchaseInfoTween;

	void OnDestroy()
	{
		if( mInstance != null ){
			mInstance = null;
		}
	}
	
	void Awake () {
		if(mInstance == null) {
			mInstance = this;
		}
		
		RefreshCoinLabel();
		nameLabel.text = UserDataKit.GetPlayerName();
	}
	
	void Start () {
		// For example, a panel 1920 wide gives 1920 / 1280 = 1.5.
		weaponItemUIScale = weaponScrollViewPanel.GetWindowSize().x / 1280.0f;

		if(Screen.width == 1792 && Screen.height == 828 
			|| Screen.width == 2436 && Screen.height == 1125
			|| Screen.width == 2688 && Screen.height == 1242)
		{
			// For the three listed screen sizes, 195 is taken off the panel width first, e.g. 1920
			// becomes (1920 - 195) / 1280 ≈ 1.35.
			weaponItemUIScale = (weaponScrollViewPanel.GetWindowSize().x - 195) / 1280.0f;
		}

		// Passing null empties the weapon name and price labels.
		RefreshWeaponInfo(null);

		purchaseLabel.text = string.Empty;
	}

	void Update() {
		// Polled every frame so coin changes from purchases appear without an explicit call.
		RefreshCoinLabel();
	}
	
	public void IAPBuyBtnPressed(GameObject argObj){
		// The button name must hold an integer after its first underscore, e.g. Btn_3 gives 3;
		// int.Parse throws on anything else.
		IAPItemTag tag = (IAPItemTag)int.Parse(argObj.name.Split('_')[1]);

		SWPaymentDirector.mInstance.BuyItem((int)tag);

	}

	public void PurchaseSuccess(){
		SWPaymentDirector.mInstance.ProcessingRestoreSuccess(null);
	}

	public void PurchaseFail(){
		SWPaymentDirector.mInstance.PurchaseFail();
	}

	public void ToIAPView(){
		UIHomeDirector.mInstance.ToStoreIAPView();
	}

	public void ToTextrueView(){
		UIHomeDirector.mInstance.ToStoreTextrueView();
	}

	public void ToWeaponView(){
		UIHomeDirector.mInstance.ToStoreWeaponView();

		// Clears the cells from earlier visits so the grid does not stack copies.
		NGUITools.DestroyChildren(m_weaponScrollGridNode);
	
		int maxNum = GameDataKit.iapDataList.Count;
		for(int i = 0 ; i < maxNum; i ++){
			GameObject weaponUnit = (GameObject)Instantiate(weaponItemPrefab);
			weaponUnit.transform.parent = m_weaponScrollGridNode;
			weaponUnit.transform.localScale = Vector3.one;
			// Twelve cells per row: column i % 12 is shifted to run from -5 to 6 and back half a
			// cell, and row i / 12 moves down. With scale 1 and i = 13, x = (1 - 5) * 98 - 49 =
			// -441 and y = -1 * 98 = -98.
			weaponUnit.transform.localPosition = new Vector3((i % 12 - 5) * weaponItemUIScale * 98 - weaponItemUIScale * 49, -i / 12 * weaponItemUIScale * 98, 0);
			
			WeaponInfo wi = new WeaponInfo(GameDataKit.iapDataList[i].Name, GameDataKit.iapDataList[i].Icon, GameDataKit.iapDataList[i].Id, GameDataKit.iapDataList[i].IapPrice, GameDataKit.iapDataList[i].IapNum, GameDataKit.iapDataList[i].Durability, GameDataKit.iapDataList[i].Damage, GameDataKit.iapDataList[i].Defense);
			weaponUnit.GetComponent<UIWeapon>().UpdateData(wi, weaponItemUIScale);
		}

		// Shows the number of occupied inventory slots over the fixed literal 33.
		m_inventoryOwnItemNumLabel.text = InventoryOwnedItemNum().ToString() + "/" + 33.ToString();
	}

	int InventoryOwnedItemNum(){
		int count = 0;
		Item[] items = InventoryContainer.instance.GetItems();
		for(int i = 0; i < items.Length; i++){
			// A slot counts as occupied when its id is not ItemId.NULL.
			if(items[i].id != ItemId.NULL){
				count ++;
			}
		}
		return count;
	}

	public void ToInventoryView() {
		UIHomeDirector.mInstance.ToInventoryWeaponView();

		NGUITools.DestroyChildren(m_inventoryScrollGridNode);

		m_inventoryInfoLabel.text = string.Empty;

		Item[] items= InventoryContainer.instance.GetItems();
		for(int i = 0; i < items.Length; i ++){
			GameObject weaponUnit = (GameObject)Instantiate(weaponItemPrefab);
			weaponUnit.transform.parent = m_inventoryScrollGridNode;
			weaponUnit.transform.localScale = Vector3.one;
			weaponUnit.transform.localPosition = new Vector3((i % 12 - 5) * weaponItemUIScale * 98 - weaponItemUIScale * 49, -i / 12 * weaponItemUIScale * 98, 0);
			
			// Empty slots still get a cell showing the Null sprite, so every slot keeps its grid
			// position.
			if(items[i].id != ItemId.NULL){
				string name = ItemIdNamesList.GetItemName(items[i].id, 0);
				string logoName = ItemIdNamesList.GetItemIcon(items[i].id, 0);

				ItemData itemData = GameDataKit.GetItemData((short)items[i].id);

				InventoryInfo ii = new InventoryInfo(name, logoName, items[i].id, (int)items[i].persistentCount, items[i].durability, itemData.Damage, itemData.Defense, itemData.Hp);

				weaponUnit.GetComponent<UIWeapon>().UpdateDataForInventory(ii, weaponItemUIScale);
			}
			else{
				weaponUnit.GetComponent<UIWeapon>().UpdateDataForInventory(null, weaponItemUIScale);
			}

			// All inventory cells share toggle group 6, so selecting one deselects the others, and
			// optionCanBeNone lets the selection be cleared.
			weaponUnit.GetComponent<UIToggle>().group = 6;
			weaponUnit.GetComponent<UIToggle>().optionCanBeNone = true;
		}

		// Resets the scroll view after rebuilding so the new grid starts at its top.
		m_inventoryScrollGridNode.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();

		Debuger.Log("show bag");

		SetVipInventoryIcon();

	}

	void SetVipInventoryIcon(){
		if(UserDataKit.GetUserIsJobVIP()){
			jobIcon.color = Color.white;
			jobLabel.color = Color.green;
			jobLabel1.color = Color.green;

			// Remaining days are clamped to at least 1, so a VIP with less than a day left shows 1
			// days.
			int day = Mathf.Clamp(UserDataKit.GetUserJobVipTime().Days, 1, int.MaxValue);
			jobLabel.text = day.ToString() + " days";
		}
		else{
			jobIcon.color = Color.grey;
			jobLabel.color = Color.grey;
			jobLabel1.color = Color.grey;

			jobLabel.text = "0 days";
		}

		if(UserDataKit.GetUserIsSkillVIP()){
			skillIcon.color = Color.white;
			skillLabel.color = Color.green;
			skillLabel1.color = Color.green;
			
			int day = Mathf.Clamp(UserDataKit.GetUserSkillVipTime().Days, 1, int.MaxValue);
			skillLabel.text = day.ToString() + " days";
		}
		else{
			skillIcon.color = Color.grey;
			skillLabel.color = Color.grey;
			skillLabel1.color = Color.grey;
			
			skillLabel.text = "0 days";
		}
	}

	public void RefreshWeaponInfo(WeaponInfo info) {
		if(info != null){
			curWeaponInfo = info;

			// Zero-valued fields are left out, e.g. an item with only damage 5 shows its name,
			// then a line with Attack +5.
			m_weaponNameLabel.text = ToolClass.ColorString(info.name, "[00FFFF]")
				+ (info.durability != 0 ? "  Durability: " + info.durability.ToString() : string.Empty )
				+ "\n"
				+ (info.damage != 0 ? ToolClass.ColorString("  Attack +" + info.damage.ToString(), "[FF0000]") : string.Empty )
				+ (info.defense != 0 ? ToolClass.ColorString("  Defense +" + info.defense.ToString(), "[FFD700]") : string.Empty);

			m_weaponPriceLabel.text = info.price.ToString();
		}
		else{
			// Storing null here means no weapon is selected.
			curWeaponInfo = info;

			m_weaponNameLabel.text = string.Empty;
			m_weaponPriceLabel.text = string.Empty;
		}
	}

	public void RefreshInventoryWeaponInfo(InventoryInfo info) {
		if(info != null){
			m_inventoryInfoLabel.text = ToolClass.ColorString(info.name, "[FFFF00]")
				+ (info.durability != 0 ? "  Durability: " + info.durability.ToString() + "s" : string.Empty )
				+ (info.damage != 0 ? "  Attack +" + info.damage.ToString() : string.Empty )
				+ (info.defense != 0 ? "  Defense +" + info.defense.ToString() : string.Empty)
				+ (info.id == 801 ? "  Reaching top speed" : string.Empty)
				+ (info.Hp != 0 ? "  HP +" + info.Hp.ToString() : string.Empty);
		}
		else{
			m_inventoryInfoLabel.text = string.Empty;
		}
	}
	
	public void RefreshCoinLabel() {
		int coin = UserDataKit.GetNewCoins();
		for(int i = 0; i < mCoinLabel.Length; i++){
			mCoinLabel[i].text = coin.ToString();
		}
	}

	public void ChangeNameSubmit(UILabel label) {
		if(label.text != string.Empty){

			int ownChangeNameCardNum = UserDataKit.GetNameCardCount();
			string originalName = UserDataKit.GetPlayerName();

			// While the first change is pending, the free-change prompt shows with the OK button.
			// Otherwise, too few cards shows the buy button and enough cards shows the use-a-card
			// prompt.
			if(UserDataKit.GetFirstChangeNickName()){
				CheckLabel.text = "YOU CAN ONLY MODIFY YOUR NICKNAME WITHOUT 'NAME CHANGE CARD' FOR THE FIRST TIME. MODIFY NOW?";

				coinsLackOkButton.SetActive(false);
				okButton.SetActive(true);
			}
			else{
				// Compares against changeNameCoin, so the result depends on the last
				// RefreshProfileView call.
				if(ownChangeNameCardNum < changeNameCoin){
					CheckLabel.text = "YOU NEED A 'NAME CHANGE CARD' TO MODIFY YOUR NICKNAME. BUY IT NOW?";
					
					coinsLackOkButton.SetActive(true);
					okButton.SetActive(false);
				}
				else{
					CheckLabel.text = "WOULD YOU LIKE TO USE A 'NAME CHANGE CARD' CARD TO MODIFY YOUR NAME?";

					coinsLackOkButton.SetActive(false);
					okButton.SetActive(true);
				}
			}

			// The typed name is kept for ChangeNameOK, and the player object is hidden while the
			// confirmation panel is open.
			inputUserName = label.text;

			m_playerObj.SetActive(false);

			CheckPanel.SetActive(true);
		}
	}

	public void ChangeNameOK() {

		// Saves the name and clears the first-change flag, then subtracts changeNameCoin cards.
		// That amount is 0 only if RefreshProfileView last ran while the first change was still
		// pending.
		UserDataKit.SetPlayerName(inputUserName);

		if(UserDataKit.GetFirstChangeNickName()){
			UserDataKit.SetFirstChangeNickName(false);
		}

		UserDataKit.SubNameCardCount(changeNameCoin);
		
		RefreshProfileView();

		CheckPanel.SetActive(false);
		m_playerObj.SetActive(true);
	}

	public void ChangeNameCancel() {
		// Restores the label from storage, discarding the typed name.
		nameLabel.text = UserDataKit.GetPlayerName();

		CheckPanel.SetActive(false);
		m_playerObj.SetActive(true);
	}

	public void BuyChanedNameCard(){
		// Closes the confirmation panel before switching to the purchase view.
		ChangeNameCancel();
		UIHomeDirector.mInstance.ToStoreIAPView();
	}

	public void ChangeName(){
		// do nothing
	}

	public void RefreshProfileView() {

		if(UserDataKit.GetFirstChangeNickName()){
			changeNameCoin = 0;
		}
		else{
			changeNameCoin = 1;
		}
		
		int ownChangeNameCardNum = UserDataKit.GetNameCardCount();

		changeNameCardLabel.text = ownChangeNameCardNum.ToString();
		// Both labels show the owned card count.
		nickNamePriceLabel2.text = "* " + ownChangeNameCardNum.ToString();

		nameLabel.text = UserDataKit.GetPlayerName();
	}

	public void ShowCoinsLack() {
		purchaseInfoLabel.gameObject.SetActive(true);
		// Resetting before playing replays the fade on every call, even if the previous one is
		// still running.
		purchaseInfoTween.ResetToBeginning();
		purchaseInfoTween.PlayForward();
	}
}

/// <summary>
/// Store cell data built from one IAP entry: price comes from IapPrice and num from IapNum, which
/// the cell displays.
/// </summary>
public class WeaponInfo{
	public string name;
	public string logoName;
	public int id;
	public int price;
	public int num;
	public int durability;
	public int damage;
	public int defense;

	public WeaponInfo(string name, string logoName, int id, int price, int num, int durability, int damage, int defense){
		this.name = name;
		this.logoName = logoName;
		this.id = id;
		this.price = price;
		this.num = num;
		this.durability = durability;
		this.damage = damage;
		this.defense = defense;
	}
}

/// <summary>
/// Inventory slot data: ownNum is the persistent count shown on the cell, and Hp defaults to 0.
/// </summary>
public class InventoryInfo{
	public string name;
	public string logoName;
	public int id;
	public int ownNum;
	public int durability;
	public int damage;
	public int defense;
	public int Hp;

	public InventoryInfo(string name, string logoName, int id, int ownNum, int durability, int damage, int defense, int Hp = 0){
		this.name = name;
		this.logoName = logoName;
		this.id = id;
		this.ownNum = ownNum;
		this.durability = durability;
		this.damage = damage;
		this.defense = defense;
		this.Hp = Hp;
	}
}

public class UIWeapon : MonoBehaviour {
	public UISprite logoSprite;
	public UILabel numLabel;

	public GameObject toggleObj;

	/// <summary>
	/// store window
	/// </summary>
	public WeaponInfo info;

	/// <summary>
	/// inventory window
	/// </summary>
	public InventoryInfo inventoryInfo;

	/// <param name="weaponInfo">Weapon info.</param>
	public void UpdateData(WeaponInfo weaponInfo, float scale){
		info = weaponInfo;

		// Reads from info directly, so weaponInfo must not be null.
		logoSprite.spriteName = info.logoName;
		numLabel.text = info.num.ToString();
		toggleObj.transform.localScale = Vector3.one * scale;

		toggleObj.SetActive(false);
		// Switching the object off and on makes Unity run its components' OnDisable and OnEnable
		// again with the new data in place.
		toggleObj.SetActive(true);
	}

	public void UpdateDataForInventory(InventoryInfo inventoryInfoArg, float scale){
		inventoryInfo = inventoryInfoArg;

		if(inventoryInfo != null)
		{
			logoSprite.spriteName = inventoryInfo.logoName;
			numLabel.text = inventoryInfo.ownNum.ToString();
		}
		else{
			// An empty slot shows the sprite named Null and no count.
			logoSprite.spriteName = "Null";
			numLabel.text = string.Empty;
		}

		toggleObj.transform.localScale = Vector3.one * scale;
	}

	public void ToggleValueChanged(UIToggle toggle){
		// Reacts only when the toggle turns on. In StoreWeaponView the store detail is filled from
		// info; otherwise the inventory detail is filled from inventoryInfo, which is null for
		// empty slots and so clears the label.
		if(toggle.value && UIStoreDirector.mInstance != null){
			if(UIHomeDirector.mInstance.curView == UIHomeDirector.CurViewTag.StoreWeaponView){
				UIStoreDirector.mInstance.RefreshWeaponInfo(info);
			}
			else{
				UIStoreDirector.mInstance.RefreshInventoryWeaponInfo(inventoryInfo);
			}
		}
	}
}
