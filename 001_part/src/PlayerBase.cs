/*
 * Implements a Unity base component for a player in a block world that tracks the ground items and
 * arrows it spawns, pooling each through one of two item managers chosen by whether the id is a
 * cube item. InitializePlayer must run first: it creates the lists and model, runs the subclass
 * setup, then deactivates the object. Switching isActive back on starts a coroutine that calls
 * UpdatePlayerFrame every frame. The parameter property packs pose, motor flags, names, event
 * strings, armor and health into one tab-separated line and applies such a line back, while
 * RefreshPlayer unspawns everything and resets armor and health to 20.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using BlockWorld;
using Dest.Math;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using UnityEngine;
using System.Globalization;

public abstract class PlayerBase : MonoBehaviour
{
	public abstract void EspecialInitialize();

	public abstract void OnHitByPlayerId(string hitter, int attackPower);

	public abstract void UpdatePlayerFrame();

	public abstract Transform modelParent { get; }

	/// <summary>
	/// Returns the first dropped item still showing a model whose stored drop position is within
	/// sqrt(2.9), about 1.70 units, of checkPos. Comparing squared distances avoids a square root.
	/// Picked-up entries have a null model and are skipped, though they stay in the list.
	/// </summary>
	public DroppedItem CheckPickupItems(Vector3 checkPos)
	{
		for (int i = 0; i < this.droppedItems.Count; i++)
		{
			if (this.droppedItems[i].model != null && Vector3.SqrMagnitude(this.droppedItems[i].position - checkPos) <= 2.9f)
			{
				return this.droppedItems[i];
			}
		}
		return null;
	}

	public void InitializePlayer()
	{
		this.droppedItems = new List<DroppedItem>();
		this.shootedArrows = new List<ShootedArrow>();
		// modelParent is read here, before EspecialInitialize runs, so a subclass must be able to
		// supply it before its own setup.
		this.playerModel = new PlayerModel(this.modelParent);
		this.xform = base.transform;
		this.xhead = base.transform;
		this.EspecialInitialize();
		// Deactivating the GameObject also stops its coroutines, so no per-frame update runs until
		// isActive is set true.
		this.isActive = false;
	}

	/// <summary>
	/// Only the first entry with this index is unspawned. It is kept with a null model, so
	/// SpawnItemOnGround still refuses that index afterwards.
	/// </summary>
	public void PickupItems(int index)
	{
		for (int i = 0; i < this.droppedItems.Count; i++)
		{
			if (this.droppedItems[i].index == index)
			{
				this.UnSpawnAllItem(this.droppedItems[i].model, this.droppedItems[i].item.id);
				this.droppedItems[i].model = null;
				break;
			}
		}
	}

	/// <summary>
	/// Empties both tracking lists after returning their objects to the managers, then restores the
	/// same armor and health values the fields start with.
	/// </summary>
	public void RefreshPlayer()
	{
		for (int i = 0; i < this.droppedItems.Count; i++)
		{
			this.UnSpawnAllItem(this.droppedItems[i].model, this.droppedItems[i].item.id);
		}
		this.droppedItems.Clear();
		for (int j = 0; j < this.shootedArrows.Count; j++)
		{
			ItemsManager.UnSpawnItem(this.shootedArrows[j].arrow);
		}
		this.shootedArrows.Clear();
		this.equipedHelmet = 0;
		this.equipedChestplate = 0;
		this.equipedLeggings = 0;
		this.equipedBoots = 0;
		this.health = 20;
	}

	public ShootedArrow ShootArrowAtBlock(Vector3 position, Vector3 direction, Quaternion quaternion)
	{
		// The arrow model uses a fixed item id and scale, so it goes through whichever manager
		// SpawnAllItem picks for that id.
		Transform transform = this.SpawnAllItem(0x106, 0.08f);
		transform.position = position;
		transform.rotation = quaternion;
		// Adds a 135-degree turn about the model's local y axis on top of the given rotation.
		transform.Rotate(0f, 135f, 0f);
		ShootedArrow shootedArrow = new ShootedArrow(transform, direction);
		// Tracked so that RefreshPlayer can return the arrow to ItemsManager.
		this.shootedArrows.Add(shootedArrow);
		return shootedArrow;
	}

	public void ShowBeHitternEffect()
	{
		// Stopping by name before starting again restarts the flash on repeated hits instead of
		// running two at once. The string form is needed because StopCoroutine by name only stops
		// coroutines that were started by name.
		base.StopCoroutine("DoShowBeHittenEffect");
		base.StartCoroutine("DoShowBeHittenEffect");
	}

	/// <summary>
	/// Tweens the material colour to red over 0.1 s, waits just past that, then tweens to white, so
	/// the model ends white whatever colour it had before.
	/// </summary>
	private IEnumerator DoShowBeHittenEffect()
	{
		Material tmateral = this.playerModel.modelBiped.material;
		Color color = tmateral.color;
		HOTween.To(tmateral, 0.1f, new TweenParms().Prop("color", new PlugSetColor(Color.red).Property("_Color")).Ease(EaseType.EaseInBounce));
		yield return new WaitForSeconds(0.101f);
		HOTween.To(tmateral, 0.1f, new TweenParms().Prop("color", new PlugSetColor(Color.white).Property("_Color")).Ease(EaseType.EaseInBounce));
		yield break;
	}

	/// <summary>
	/// Ids up to 294 get 0.04 and higher ids get 0.032, so 294 gives 0.04 and 295 gives 0.032.
	/// SpawnItemOnGround overrides this to 0.2 for cube items.
	/// </summary>
	public float GetItemScale(int id)
	{
		if (id <= 294)
		{
			return 0.04f;
		}
		return 0.032f;
	}

	public DroppedItem SpawnItemOnGround(int index, Item item, Vector3 dropPos)
	{
		// An index already in the list, picked up or not, makes the drop a no-op returning null.
		for (int i = 0; i < this.droppedItems.Count; i++)
		{
			if (this.droppedItems[i].index == index)
			{
				return null;
			}
		}
		float num = this.GetItemScale(item.id);
		if (this.isItemCube(item.id))
		{
			num = 0.2f;
		}
		Transform transform = this.SpawnAllItem(item.id, num);
		Quaternion quaternion = Quaternion.Euler(90f, 0f, 0f);
		// Cube items stay unrotated, while other items are laid flat by 90 degrees about x and
		// given an ItemRotate component.
		if (this.isItemCube(item.id))
		{
			quaternion = Quaternion.identity;
		}
		else
		{
			transform.gameObject.AddComponent<ItemRotate>();
		}
		transform.localRotation = quaternion;
		transform.position = dropPos;
		DroppedItem droppedItem = new DroppedItem
		{
			dropper = this.identify,
			index = index,
			item = item,
			model = transform,
			position = dropPos
		};
		this.droppedItems.Add(droppedItem);
		return droppedItem;
	}

	private IEnumerator DoUpdatePlayer()
	{
		// Runs until the object is deactivated, which ends the coroutine.
		while (true)
		{
			this.UpdatePlayerFrame();
			yield return null;
		}
	}

	public virtual string beKilledPlayerId
	{
		get
		{
			return this._beKilledPlayerId;
		}
		set
		{
			this._beKilledPlayerId = value;
		}
	}

	public virtual double beKilledTime
	{
		get
		{
			return this._beKilledTime;
		}
		set
		{
			this._beKilledTime = value;
		}
	}

	public virtual string chatMessage
	{
		get
		{
			return this._chatMessage;
		}
		set
		{
			this._chatMessage = value;
		}
	}

	public virtual string dropedItemsToGround
	{
		get
		{
			return this._dropedItemsToGround;
		}
		set
		{
			this._dropedItemsToGround = value;
		}
	}

	public virtual int equipedBoots
	{
		get
		{
			return this._equipedBoots;
		}
		set
		{
			this._equipedBoots = value;
		}
	}

	public virtual int equipedChestplate
	{
		get
		{
			return this._equipedChestplate;
		}
		set
		{
			this._equipedChestplate = value;
		}
	}

	public virtual int equipedHelmet
	{
		get
		{
			return this._equipedHelmet;
		}
		set
		{
			this._equipedHelmet = value;
		}
	}

	public virtual int equipedLeggings
	{
		get
		{
			return this._equipedLeggings;
		}
		set
		{
			this._equipedLeggings = value;
		}
	}

	public virtual int gameTimeInSeconds
	{
		get
		{
			return this._gameTimeInSeconds;
		}
		set
		{
			this._gameTimeInSeconds = value;
		}
	}

	public virtual string getItemsFromChest
	{
		get
		{
			return this._getItemsFromChest;
		}
		set
		{
			this._getItemsFromChest = value;
		}
	}

	public virtual int health
	{
		get
		{
			return this._health;
		}
		set
		{
			this._health = value;
		}
	}

	public virtual string hitPlayersInfo
	{
		get
		{
			return this._hitPlayersInfo;
		}
		set
		{
			this._hitPlayersInfo = value;
		}
	}

	public virtual bool isActive
	{
		get
		{
			return base.gameObject.activeSelf;
		}
		// Acts only on a real change. Turning it on reactivates the model and starts a new
		// per-frame loop, which is why deactivation must come between two activations.
		set
		{
			if (base.gameObject.activeSelf != value)
			{
				base.gameObject.SetActive(value);
				if (value)
				{
					this.playerModel.isActive = true;
					base.StartCoroutine(this.DoUpdatePlayer());
				}
			}
		}
	}

	public virtual bool isVIP
	{
		get
		{
			return this._isVIP;
		}
		set
		{
			this._isVIP = value;
		}
	}

	/// <summary>
	/// The base always reports true and ignores writes, so the parameter setter only changes
	/// visibility in an override.
	/// </summary>
	public virtual bool isVisible
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public virtual int itemInHandNow
	{
		get
		{
			return this._itemInHandNow;
		}
		set
		{
			this._itemInHandNow = value;
		}
	}

	public virtual string nickName
	{
		get
		{
			return this._nickName;
		}
		set
		{
			this._nickName = value;
		}
	}

	public string parameter
	{
		get
		{
			// The field order here must match the indices read in the setter. The free-text fields
			// (nickName, skinName, chatMessage and the item, arrow and hit strings) must not
			// contain a tab, or every later field shifts. Numbers are written and read with the
			// invariant culture, so every device uses a decimal point.
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t", this.position.x, this.position.y, this.position.z);
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t", new object[]
			{
				this.rotation.x,
				this.rotation.y,
				this.rotation.z,
				this.rotation.w
			});
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}\t", this.pictch);
			stringBuilder.AppendFormat("{0}\t", (!this.playerMotor.isShooting) ? 0 : 1);
			stringBuilder.AppendFormat("{0}\t{1}\t", this.nickName, this.skinName);
			stringBuilder.AppendFormat("{0}\t", this.itemInHandNow);
			stringBuilder.AppendFormat("{0}\t{1}\t{2}\t", this.dropedItemsToGround, this.pickupItemsFromGround, this.shootedArrowsAtBlock);
			stringBuilder.AppendFormat("{0}\t", this.hitPlayersInfo);
			stringBuilder.AppendFormat("{0}\t", this.chatMessage);
			stringBuilder.AppendFormat("{0}\t", this.getItemsFromChest);
			stringBuilder.AppendFormat("{0}\t{1}\t{2}\t{3}\t", new object[]
			{
				this.equipedHelmet,
				this.equipedChestplate,
				this.equipedLeggings,
				this.equipedBoots
			});
			stringBuilder.AppendFormat("{0}\t", (!this.playerMotor.isDashing) ? 0 : 1);
			stringBuilder.AppendFormat("{0}\t", (int)this.playerStatus);
			stringBuilder.AppendFormat("{0}\t", (!this.playerMotor.isSneaking) ? 0 : 1);
			stringBuilder.AppendFormat("{0}\t", this.health);
			return stringBuilder.ToString();
		}
		set
		{
			// The getter writes 26 fields, each followed by a tab, so a full line splits into 27
			// parts with an empty last one. Indices: 0-2 position, 3-6 rotation, 7 pitch, 8
			// shooting, 9-10 names, 11 item in hand, 12-17 event strings, 18-21 armor, 22 dashing,
			// 23 status, 24 sneaking, 25 health.
			string[] array = value.Split(new char[]
			{
				'\t'
			});
			// Lines with fewer than 26 fields are ignored entirely.
			if (array.Length < 0x1a)
			{
				return;
			}
			float px, py, pz, rx, ry, rz, rw, pitch;
			// All parsing happens before any assignment, so one bad number leaves every field as
			// it was.
			if (!float.TryParse(array[0], NumberStyles.Float, CultureInfo.InvariantCulture, out px) || !float.TryParse(array[1], NumberStyles.Float, CultureInfo.InvariantCulture, out py) || !float.TryParse(array[2], NumberStyles.Float, CultureInfo.InvariantCulture, out pz) || !float.TryParse(array[3], NumberStyles.Float, CultureInfo.InvariantCulture, out rx) || !float.TryParse(array[4], NumberStyles.Float, CultureInfo.InvariantCulture, out ry) || !float.TryParse(array[5], NumberStyles.Float, CultureInfo.InvariantCulture, out rz) || !float.TryParse(array[6], NumberStyles.Float, CultureInfo.InvariantCulture, out rw) || !float.TryParse(array[7], NumberStyles.Float, CultureInfo.InvariantCulture, out pitch))
			{
				return;
			}
			int attacking, inHand, helmet, chestplate, leggings, boots, status, sneaking, hp;
			if (!int.TryParse(array[8], out attacking) || !int.TryParse(array[11], out inHand) || !int.TryParse(array[0x12], out helmet) || !int.TryParse(array[0x13], out chestplate) || !int.TryParse(array[0x14], out leggings) || !int.TryParse(array[0x15], out boots) || !int.TryParse(array[0x17], out status) || !int.TryParse(array[0x18], out sneaking) || !int.TryParse(array[0x19], out hp))
			{
				return;
			}
			// Saved before the overwrite, so lastposition holds the position from before this
			// update.
			this.lastposition = this.position;
			this.position = new Vector3(px, py, pz);
			this.rotation = new Quaternion(rx, ry, rz, rw);
			this.pictch = pitch;
			// Only the value 1 counts as shooting; any other number is false.
			bool isAttacking = attacking == 1;
			this.playerMotor.isShooting = isAttacking;
			this.playerModel.isAttacking = isAttacking;
			this.nickName = array[9];
			this.skinName = array[10];
			this.itemInHandNow = inHand;
			this.dropedItemsToGround = array[12];
			this.pickupItemsFromGround = array[13];
			this.shootedArrowsAtBlock = array[14];
			this.hitPlayersInfo = array[15];
			this.chatMessage = array[0x10];
			this.getItemsFromChest = array[17];
			this.equipedHelmet = helmet;
			this.equipedChestplate = chestplate;
			this.equipedLeggings = leggings;
			this.equipedBoots = boots;
			// Compared as text rather than parsed, so anything other than exactly "1" means not
			// dashing.
			this.playerMotor.isDashing = (array[0x16] == "1");
			this.playerStatus = (PlayerStatus)status;
			bool isSneaky = sneaking == 1;
			this.health = hp;
			this.playerMotor.isSneaking = isSneaky;
			this.playerModel.isSneaking = isSneaky;
			// A Flying status hides the player, and any other status shows it.
			if (this.playerStatus == PlayerStatus.Flying)
			{
				this.isVisible = false;
			}
			else
			{
				this.isVisible = true;
			}
		}
	}

	public virtual void DoMovingObjectSnowBall(string parameter)
	{
	}

	public virtual void DoMovingObjectShootArrow(string parameter)
	{
	}

	public virtual string pickupItemsFromGround
	{
		get
		{
			return this._pickupItemsFromGround;
		}
		set
		{
			this._pickupItemsFromGround = value;
		}
	}

	public virtual float pictch
	{
		get
		{
			// Unity reports local Euler angles in the range 0 to 360, so a pitch set to -10 reads
			// back as 350. yaw behaves the same way.
			return this.xform.localEulerAngles.x;
		}
		set
		{
			Vector3 localEulerAngles = this.xform.localEulerAngles;
			localEulerAngles.x = value;
			this.xform.localEulerAngles = localEulerAngles;
		}
	}

	public virtual PlayerStatus playerStatus
	{
		get
		{
			return this._playerStatus;
		}
		set
		{
			this._playerStatus = value;
		}
	}

	public virtual Vector3 position
	{
		get
		{
			return this.xform.position;
		}
		set
		{
			this.xform.position = value;
		}
	}

	public Vector3 lastposition
	{
		get
		{
			return this.lastXformPosition;
		}
		set
		{
			this.lastXformPosition = value;
		}
	}

	public virtual Quaternion rotation
	{
		get
		{
			return this.xform.rotation;
		}
		set
		{
			this.xform.rotation = value;
		}
	}

	public virtual int score
	{
		get
		{
			return this._score;
		}
		set
		{
			this._score = value;
		}
	}

	public virtual string shootedArrowsAtBlock
	{
		get
		{
			return this._shootedArrowsAtBlock;
		}
		set
		{
			this._shootedArrowsAtBlock = value;
		}
	}

	public virtual string skinName
	{
		get
		{
			return this._skinName;
		}
		set
		{
			this._skinName = value;
		}
	}

	public virtual string armorName
	{
		get
		{
			return this._armorName;
		}
		set
		{
			this._armorName = value;
		}
	}

	public virtual string legName
	{
		get
		{
			return this._legName;
		}
		set
		{
			this._legName = value;
		}
	}

	public virtual float yaw
	{
		get
		{
			return this.xform.localEulerAngles.y;
		}
		set
		{
			Vector3 localEulerAngles = this.xform.localEulerAngles;
			localEulerAngles.y = value;
			this.xform.localEulerAngles = localEulerAngles;
		}
	}

	public virtual Box3 boundingBox
	{
		get
		{
			// Oriented box centred 0.9 units above the feet along world up, with axes taken from
			// the transform. The last vector gives its size along right, up and forward.
			return new Box3(this.position + Vector3.up * 0.9f, base.transform.right, base.transform.up, base.transform.forward, new Vector3(0.46f, 0.875f, 0.185f));
		}
	}

	/// <summary>
	/// Rounds each component to the nearest integer, with halves going up. For example, 2.5 gives
	/// 3, 2.49 gives 2, -0.5 gives 0 and -0.6 gives -1.
	/// </summary>
	public Vector3i GetBlockPos(Vector3 p)
	{
		Vector3i zero = Vector3i.zero;
		zero.x = Mathf.FloorToInt(p.x);
		if (p.x >= (float)zero.x + 0.5f)
		{
			zero.x++;
		}
		zero.y = Mathf.FloorToInt(p.y);
		if (p.y >= (float)zero.y + 0.5f)
		{
			zero.y++;
		}
		zero.z = Mathf.FloorToInt(p.z);
		if (p.z >= (float)zero.z + 0.5f)
		{
			zero.z++;
		}
		return zero;
	}

	/// <summary>
	/// Cube ids go to ItemsCubeManager and all others to ItemsManager. UnSpawnAllItem must get the
	/// same id to return the object to the pool it came from.
	/// </summary>
	public Transform SpawnAllItem(int tvalue, float tscale)
	{
		if (this.isItemCube(tvalue))
		{
			return ItemsCubeManager.SpawnItem(tvalue, 0, tscale);
		}
		return ItemsManager.SpawnItem(tvalue, 0, tscale);
	}

	public void UnSpawnAllItem(Transform tTransform, int tvalue)
	{
		if (this.isItemCube(tvalue))
		{
			ItemsCubeManager.UnSpawnItem(tTransform);
		}
		else
		{
			ItemsManager.UnSpawnItem(tTransform);
		}
	}

	public bool isItemCube(int tvalue)
	{
		// Exactly five ids count as cube items.
		return tvalue == 2 || tvalue == 3 || tvalue == 0x11 || tvalue == 0x52 || tvalue == 0x62;
	}

	/// <summary>
	/// Ignores y. The larger of |x| and |z| picks the axis, and ties go to z, so (1,0,1) gives
	/// FRONT and (-2,0,1) gives LEFT.
	/// </summary>
	public BlockDirection GetDirection(Vector3 dir)
	{
		if (Mathf.Abs(dir.z) < Mathf.Abs(dir.x))
		{
			if (dir.x < 0f)
			{
				return BlockDirection.LEFT;
			}
			return BlockDirection.RIGHT;
		}
		else
		{
			if (dir.z < 0f)
			{
				return BlockDirection.BACK;
			}
			return BlockDirection.FRONT;
		}
	}

	private string _beKilledPlayerId;

	private double _beKilledTime;

	private string _chatMessage;

	private string _dropedItemsToGround;

	private int _equipedBoots;

	private int _equipedChestplate;

	private int _equipedHelmet;

	private int _equipedLeggings;

	private int _gameTimeInSeconds;

	private string _getItemsFromChest;

	/// <summary>
	/// Starts at 20, the same value RefreshPlayer restores.
	/// </summary>
	private int _health = 20;

	private string _hitPlayersInfo;

	private bool _isVIP;

	private int _itemInHandNow;

	private string _nickName;

	private string _pickupItemsFromGround;

	public PlayerStatus _playerStatus;

	private int _score;

	private string _shootedArrowsAtBlock;

	private string _skinName;

	private string _armorName;

	private string _legName;

	/// <summary>
	/// Entries stay after pickup with a null model until RefreshPlayer clears the list.
	/// </summary>
	[HideInInspector]
	public List<DroppedItem> droppedItems;

	[HideInInspector]
	public string identify;

	/// <summary>
	/// Written only by the parameter setter, just before a new position is applied.
	/// </summary>
	private Vector3 lastXformPosition = Vector3.zero;

	[HideInInspector]
	public PlayerModel playerModel;

	[HideInInspector]
	public PlayerMotorBase playerMotor;

	[HideInInspector]
	public List<ShootedArrow> shootedArrows;

	public Transform weaponAttachedTo;

	/// <summary>
	/// Set to this object's own transform by InitializePlayer. position, rotation, pitch and yaw
	/// all read and write through it.
	/// </summary>
	[HideInInspector]
	public Transform xform;

	public Transform xhead;
}
