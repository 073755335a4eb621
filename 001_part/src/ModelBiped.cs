/*
 * Builds a humanoid out of box-shaped ModelRenderer parts and animates it every frame.
 * GenerateModel must run first: it reads the skin material, creates each body part and a matching
 * armor overlay under one flipped "Rotate" node, and links the head to the owning local or remote
 * player. equipedArmor turns an item id into ItemsManager materials and shows or hides the overlay
 * for that slot. StartAnimation runs a coroutine that, once per frame, advances the walk phase
 * from the player's motion state and steps the weapon-swing counter. It then calls DoRenderer,
 * which sets limb angles and pivots and copies them onto the armor overlays.
 */
using System.Collections;
using UnityEngine;

public class ModelBiped : MonoBehaviour
{
    private float _incSpeed = 0.008f;
    [HideInInspector]
    public Material material;          //身体皮肤材质
    [HideInInspector]
    public Material armorMaterial;     //护甲材质
    [HideInInspector]
    public Material LegMaterial;       //生装材质
    /// <summary>
    /// GenerateModel gives this one material to the head, body, arms and legs, so changing its
    /// texture re-skins all six base parts at once. material must be set before this setter is
    /// used.
    /// </summary>
    public Texture2D skin
    {
        set
        {
            material.mainTexture = value;
        }
    }      //身体皮肤

    public Texture2D armor
    {
        set
        {
            armorMaterial.mainTexture = value;
        }
    }     //护甲

    public Texture2D leg
    {
        set
        {
            LegMaterial.mainTexture = value;
        }
    }     //靴子

    [HideInInspector]
    public Transform selfTransform;        //模型GameObject的transform
    /// <summary>
    /// GenerateModel sets only one of these two, depending on the parent's name. DoRunAnimation
    /// picks its speed rules from whichever one is non-null.
    /// </summary>
    private PlayerLocal playerlocal;
    private PlayerRemote playerRemote;

    //以下部分为模型各个部位的引用（参考Minecraft的模型结构）
    private ModelRenderer _modelBody;
    private float _centerOffset;
    private ModelRenderer _modelChestplate;
    private float _currentSpeed;
    /// <summary>
    /// Head pitch in degrees, eased toward the given value rather than set outright. The current
    /// angle is first brought into (-180, 180) with one step of ±360. Then it moves a fraction
    /// 20*deltaTime of the gap, and Mathf.Lerp clamps that fraction to 1. Example: current 350
    /// becomes -10. With a target of 20 at 60 fps (t≈0.333), it lands at -10 + 30*0.333 ≈ 0. The
    /// helmet copies the result so it stays on the head.
    /// </summary>
    public float lookAtAngle
    {
        set
        {
            var angX = this._modelHead.rotationAngleXDeg;
            if (angX >= 180)
            {
                angX -= 360;
            }
            if (angX <= -180f)
            {
                angX += 360;
            }


            this._modelHead.rotationAngleXDeg = Mathf.Lerp(angX, value, 20 * Time.deltaTime);
            this._modelHelmet.rotationAngleXDeg = this._modelHead.rotationAngleXDeg;

        }
    }

    /// <summary>
    /// Head yaw in degrees. Only the starting angle is clamped to [-45, 45] before easing, not the
    /// target. Example: current 60 is clamped to 45; with a target of 0 and t≈0.333 it becomes 30.
    /// </summary>
    public float yawAtAngle
    {
        set
        {
            var angY = this._modelHead.rotationAngleYDeg;
            if (angY >= 45)
            {
                angY = 45;
            }
            if (angY <= -45f)
            {
                angY = -45;

            }

            this._modelHead.rotationAngleYDeg = Mathf.Lerp(angY, value, 20 * Time.deltaTime);

        }
    }


    /// <summary>
    /// Expects a child named "wrap" under the right-arm part, with a child "box" under it. If
    /// "wrap" is missing, Find returns null and the chained Find throws.
    /// </summary>
    public Transform bipedRightArm
    {
        get
        {
            return _modelRightArm.transform.Find("wrap").Find("box");
        }
    }

    /// <summary>
    /// DoRenderer uses this value as a multiplier. When not walking, the right arm's X angle is
    /// halved and lowered by 0.3141593 times the value, e.g. 1 gives about -0.314 rad.
    /// </summary>
    public int heldItemRight
    {
        set
        {
            this._heldItemRight = value;
        }
    }

    /// <summary>
    /// When true, DoRenderer replaces the normal arm pose with both arms raised to the head's pitch
    /// and yaw.
    /// </summary>
    public bool aimedBow
    {
        get
        {
            return _aimedBow;
        }
        set
        {
            this._aimedBow = value;
        }
    }  //是否开弓

    private int _heldItemLeft;     //左手拿物品
    private int _heldItemRight;    //右手拿物品
    private bool _isRiding;      //坐骑
    private bool _isSneak;        //潜行
    public bool isSneak
    {
        get
        {
            return _isSneak;
        }
        set
        {
            this._isSneak = value;
        }
    }

    /// <summary>
    /// Reads and writes _oldWalking. When true, DoRenderer uses the wide arm swing with sideways
    /// splay and skips the held-item pose and the weapon-swing pose.
    /// </summary>
    public bool isRun
    {
        get
        {
            return _oldWalking;
        }
        set
        {
            this._oldWalking = value;
        }
    }

    /// <summary>
    /// Stored as _maxSpeed: false stores 0.055 and true stores 0. Reading it back compares against
    /// 0.0001, so only those two stored values round-trip.
    /// </summary>
    public bool isStatic
    {
        get
        {
            if (this._maxSpeed > 0.0001f)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        set
        {
            this._maxSpeed = value == false ? 0.055f : 0;
        }
    }
    /// <summary>
    /// Set by swingItem and cleared by updateSwing once the counter reaches getSwingSpeedModifier.
    /// </summary>
    public bool _isSwinging;      //挥舞武器
    private float _maxSpeed;

    private ModelRenderer _modelHead;
    private ModelRenderer _modelHelmet;
    private ModelRenderer _modelLeftArm;
    private ModelRenderer _modelLeftArmArmor;
    private ModelRenderer _modelLeftBootArmor;
    private ModelRenderer _modelLeftLeg;
    private ModelRenderer _modelLeftLegArmor;
    private ModelRenderer _modelRightArm;
    private ModelRenderer _modelRightArmArmor;
    private ModelRenderer _modelRightBootArmor;
    private ModelRenderer _modelRightLeg;
    private ModelRenderer _modelRightLegArmor;
    private bool _oldWalking;
    /// <summary>
    /// Despite its name, it holds the interpolated swing progress written each frame in
    /// DoRunAnimation. DoRenderer turns it into the swing pose.
    /// </summary>
    private float _onGround;
    private float _prevSwingProgress;
    private bool _rotateHead;                                   //旋转头
    /// <summary>
    /// The "Rotate" node built by GenerateModel; every part is parented under it.
    /// </summary>
    private Transform _rotateNodeTransform;
    private float _swingProgress;                          //挥舞武器
    /// <summary>
    /// Swing step counter, 0 to 7 while swinging. swingItem sets it to -1 so the next updateSwing
    /// raises it to 0.
    /// </summary>
    private int _swingProgressInt;

    /// <summary>
    /// Decodes an item id into an armor slot and material. 3002 puts ItemsManager.SpeedMaterial on
    /// both boots. Ids of 298 and above give a material row (id-298)/4 and a slot (id-298)%4. Any
    /// other id changes nothing. A null material hides the slot's overlays instead of assigning it.
    /// </summary>
    public int equipedArmor
    {
        set
        {

            Material mat = null;

            // This check comes before the >= 298 range, so 3002 never reaches the row/slot
            // decoding.
            if (value == 3002)
            {
                mat = ItemsManager.SpeedMaterial;

                Debug.Log(mat);
                if (mat == null)
                {
                    _modelRightBootArmor.gameObject.SetActive(false);
                    _modelLeftBootArmor.gameObject.SetActive(false);
                }
                else
                {
                    _modelRightBootArmor.gameObject.SetActive(true);
                    _modelRightBootArmor.usedMaterial = mat;

                    _modelLeftBootArmor.gameObject.SetActive(true);
                    _modelLeftBootArmor.usedMaterial = mat;
                }
            }
            else if (value >= 298)
            {
                // Example: 310 gives 12, which is row 3 and slot 0, so the diamond material goes
                // on the helmet. 317 gives row 4 and slot 3, so the gold material goes on both
                // boots.
                int type = (value - 298) / 4;
                int piece = (value - 298) % 4;
                // Rows above 4 (ids of 318 and above, other than 3002) match no case, so mat stays
                // null and the slot below is hidden. Slot 2 takes the leg-specific material of
                // each row.
                switch (type)
                {
                    case 0:
                        if (piece == 2)
                        {
                            mat = ItemsManager.legLeatherMaterial;
                        }
                        else
                        {
                            mat = ItemsManager.leatherMaterial;
                        }

                        break;
                    case 1:
                        if (piece == 2)
                        {
                            mat = ItemsManager.legChainmailMaterial;
                        }
                        else
                        {
                            mat = ItemsManager.chainmailMaterial;
                        }

                        break;
                    case 2:
                        if (piece == 2)
                        {
                            mat = ItemsManager.legIronMaterial;
                        }
                        else
                        {
                            mat = ItemsManager.ironMaterial;
                        }

                        break;
                    case 3:
                        if (piece == 2)
                        {
                            mat = ItemsManager.legDiamondMaterial;
                        }
                        else
                        {
                            mat = ItemsManager.diamondMaterial;
                        }

                        break;
                    case 4:
                        if (piece == 2)
                        {
                            mat = ItemsManager.legGoldMaterial;
                        }
                        else
                        {
                            mat = ItemsManager.goldMaterial;
                        }

                        break;

                }
                // Slot 0 is the helmet, 1 is the chestplate together with both arm overlays, 2 is
                // both leg overlays, and 3 is both boots.
                switch (piece)
                {
                    case 0:
                        if (mat == null)
                        {
                            _modelHelmet.gameObject.SetActive(false);
                        }
                        else
                        {
                            _modelHelmet.gameObject.SetActive(true);
                            _modelHelmet.usedMaterial = mat;
                        }

                        break;
                    case 1:
                        if (mat == null)
                        {
                            _modelChestplate.gameObject.SetActive(false);
                            _modelRightArmArmor.gameObject.SetActive(false);
                            _modelLeftArmArmor.gameObject.SetActive(false);
                        }
                        else
                        {
                            _modelChestplate.gameObject.SetActive(true);
                            _modelChestplate.usedMaterial = mat;
                            _modelRightArmArmor.gameObject.SetActive(true);
                            _modelRightArmArmor.usedMaterial = mat;
                            _modelLeftArmArmor.gameObject.SetActive(true);
                            _modelLeftArmArmor.usedMaterial = mat;
                        }

                        break;
                    case 2:
                        if (mat == null)
                        {
                            _modelRightLegArmor.gameObject.SetActive(false);
                            _modelLeftLegArmor.gameObject.SetActive(false);
                        }
                        else
                        {
                            _modelRightLegArmor.gameObject.SetActive(true);
                            _modelRightLegArmor.usedMaterial = mat;
                            _modelLeftLegArmor.gameObject.SetActive(true);
                            _modelLeftLegArmor.usedMaterial = mat;
                        }

                        break;
                    case 3:
                        if (mat == null)
                        {
                            _modelRightBootArmor.gameObject.SetActive(false);
                            _modelLeftBootArmor.gameObject.SetActive(false);
                        }
                        else
                        {
                            _modelRightBootArmor.gameObject.SetActive(true);
                            _modelRightBootArmor.usedMaterial = mat;
                            _modelLeftBootArmor.gameObject.SetActive(true);
                            _modelLeftBootArmor.usedMaterial = mat;
                        }
                        break;

                }
            }
        }
    }
    private void Start()
    {
    }

    /// <summary>
    /// Must run after material is assigned and before any setter or method that touches a part,
    /// since every part field is null until here. Each overlay copies its base part's origin, size
    /// and rotation point, with 0.4 as the last AddBox argument instead of zero (0.8 for boots).
    /// This lets DoRenderer keep the two aligned by copying angles. New GameObjects start active,
    /// so the overlays show diamond materials until equipedArmor or ClearAllArmors changes them.
    /// </summary>
    public void GenerateModel()
    {
        Transform transform = new GameObject("Rotate").transform;
        transform.parent = base.transform;
        transform.localScale = Vector3.one;
        _rotateNodeTransform = transform;
        GameObject obj2 = new GameObject("BoxHead");
        this._modelHead = obj2.AddComponent<ModelRenderer>();
        this._modelHead.transform.parent = transform;
        this._modelHead.transform.localScale = Vector3.one;
        this._modelHead.usedMaterial = this.material;
        // Part coordinates grow downward in Y: the head spans -8 to 0 and the legs hang from a
        // pivot at Y 12. The 180° X turn at the end flips the whole set upright.
        this._modelHead.AddBox(Vector2.zero, new Vector3(-4f, -8f, -4f), new Vector3(8f, 8f, 8f), Vector3.zero);
        this._modelHead.rotationPoint = Vector3.zero;
        this._modelHelmet = new GameObject("BoxHelmet").AddComponent<ModelRenderer>();
        this._modelHelmet.transform.parent = transform;
        this._modelHelmet.transform.localScale = Vector3.one;
        this._modelHelmet.usedMaterial = ItemsManager.diamondMaterial;
        this._modelHelmet.AddBox(Vector2.zero, new Vector3(-4f, -8f, -4f), new Vector3(8f, 8f, 8f), Vector3.one * 0.4f);
        this._modelHelmet.rotationPoint = Vector3.zero;
        this._modelBody = new GameObject("BoxBody").AddComponent<ModelRenderer>();
        this._modelBody.transform.parent = transform;
        this._modelBody.transform.localScale = Vector3.one;
        this._modelBody.usedMaterial = this.material;
        this._modelBody.AddBox(new Vector2(16f, 16f), new Vector3(-4f, 0f, -2f), new Vector3(8f, 12f, 4f), Vector3.zero);
        this._modelBody.rotationPoint = Vector3.zero;
        this._modelChestplate = new GameObject("BoxChestplate").AddComponent<ModelRenderer>();
        this._modelChestplate.transform.parent = transform;
        this._modelChestplate.transform.localScale = Vector3.one;
        this._modelChestplate.usedMaterial = ItemsManager.diamondMaterial;
        this._modelChestplate.AddBox(new Vector2(16f, 16f), new Vector3(-4f, 0f, -2f), new Vector3(8f, 12f, 4f), Vector3.one * 0.4f);
        this._modelChestplate.rotationPoint = Vector3.zero;
        this._modelRightArm = new GameObject("BoxRightArm").AddComponent<ModelRenderer>();
        this._modelRightArm.transform.parent = transform;
        this._modelRightArm.transform.localScale = Vector3.one;
        this._modelRightArm.usedMaterial = this.material;
        this._modelRightArm.AddRightArmBox(new Vector2(40f, 16f), new Vector3(-1f, -2f, -2f), new Vector3(4f, 12f, 4f), Vector3.zero);
        this._modelRightArm.rotationPoint = new Vector3(5f, 2f, 0f);
        this._modelRightArmArmor = new GameObject("BoxRightArmArmor").AddComponent<ModelRenderer>();
        this._modelRightArmArmor.transform.parent = transform;
        this._modelRightArmArmor.transform.localScale = Vector3.one;
        this._modelRightArmArmor.usedMaterial = ItemsManager.diamondMaterial;
        this._modelRightArmArmor.AddRightBox(new Vector2(40f, 16f), new Vector3(-1f, -2f, -2f), new Vector3(4f, 12f, 4f), Vector3.one * 0.4f);
        this._modelRightArmArmor.rotationPoint = new Vector3(5f, 2f, 0f);
        this._modelLeftArm = new GameObject("BoxLeftArm").AddComponent<ModelRenderer>();
        this._modelLeftArm.transform.parent = transform;
        this._modelLeftArm.transform.localScale = Vector3.one;
        this._modelLeftArm.usedMaterial = this.material;
        this._modelLeftArm.AddLeftArmBox(new Vector2(40f, 16f), new Vector3(-3f, -2f, -2f), new Vector3(4f, 12f, 4f), Vector3.zero);
        this._modelLeftArm.rotationPoint = new Vector3(-5f, 2f, 0f);
        this._modelLeftArmArmor = new GameObject("BoxLeftArmArmor").AddComponent<ModelRenderer>();
        this._modelLeftArmArmor.transform.parent = transform;
        this._modelLeftArmArmor.transform.localScale = Vector3.one;
        this._modelLeftArmArmor.usedMaterial = ItemsManager.diamondMaterial;
        this._modelLeftArmArmor.AddBox(new Vector2(40f, 16f), new Vector3(-3f, -2f, -2f), new Vector3(4f, 12f, 4f), Vector3.one * 0.4f);
        this._modelLeftArmArmor.rotationPoint = new Vector3(-5f, 2f, 0f);
        this._modelRightLeg = new GameObject("BoxRightLeg").AddComponent<ModelRenderer>();
        this._modelRightLeg.transform.parent = transform;
        this._modelRightLeg.transform.localScale = Vector3.one;
        this._modelRightLeg.usedMaterial = this.material;
        this._modelRightLeg.AddRightLegBox(new Vector2(0f, 16f), new Vector3(-2f, 0f, -2f), new Vector3(4f, 12f, 4f), Vector3.zero);
        this._modelRightLeg.rotationPoint = new Vector3(-2f, 12f, 0f);
        this._modelRightLegArmor = new GameObject("BoxRightLegArmor").AddComponent<ModelRenderer>();
        this._modelRightLegArmor.transform.parent = transform;
        this._modelRightLegArmor.transform.localScale = Vector3.one;
        this._modelRightLegArmor.usedMaterial = ItemsManager.legDiamondMaterial;
        this._modelRightLegArmor.AddRightBox(new Vector2(0f, 16f), new Vector3(-2f, 0f, -2f), new Vector3(4f, 12f, 4f), Vector3.one * 0.4f);
        this._modelRightLegArmor.rotationPoint = new Vector3(-2f, 12f, 0f);
        this._modelRightBootArmor = new GameObject("BoxRightBootArmor").AddComponent<ModelRenderer>();
        this._modelRightBootArmor.transform.parent = transform;
        this._modelRightBootArmor.transform.localScale = Vector3.one;
        this._modelRightBootArmor.usedMaterial = ItemsManager.diamondMaterial;
        this._modelRightBootArmor.AddRightBox(new Vector2(0f, 16f), new Vector3(-2f, 0f, -2f), new Vector3(4f, 12f, 4f), Vector3.one * 0.8f);
        this._modelRightBootArmor.rotationPoint = new Vector3(-2f, 12f, 0f);
        this._modelLeftLeg = new GameObject("BoxLeftLeg").AddComponent<ModelRenderer>();
        this._modelLeftLeg.transform.parent = transform;
        this._modelLeftLeg.transform.localScale = Vector3.one;
        this._modelLeftLeg.usedMaterial = this.material;
        this._modelLeftLeg.AddLeftLegBox(new Vector2(0f, 16f), new Vector3(-2f, 0f, -2f), new Vector3(4f, 12f, 4f), Vector3.zero);
        this._modelLeftLeg.rotationPoint = new Vector3(2f, 12f, 0f);
        this._modelLeftLegArmor = new GameObject("BoxLeftLegArmor").AddComponent<ModelRenderer>();
        this._modelLeftLegArmor.transform.parent = transform;
        this._modelLeftLegArmor.transform.localScale = Vector3.one;
        this._modelLeftLegArmor.usedMaterial = ItemsManager.legDiamondMaterial;
        this._modelLeftLegArmor.AddBox(new Vector2(0f, 16f), new Vector3(-2f, 0f, -2f), new Vector3(4f, 12f, 4f), Vector3.one * 0.4f);
        this._modelLeftLegArmor.rotationPoint = new Vector3(2f, 12f, 0f);
        this._modelLeftBootArmor = new GameObject("BoxLeftBootArmor").AddComponent<ModelRenderer>();
        this._modelLeftBootArmor.transform.parent = transform;
        this._modelLeftBootArmor.transform.localScale = Vector3.one;
        this._modelLeftBootArmor.usedMaterial = ItemsManager.diamondMaterial;
        this._modelLeftBootArmor.AddBox(new Vector2(0f, 16f), new Vector3(-2f, 0f, -2f), new Vector3(4f, 12f, 4f), Vector3.one * 0.8f);
        this._modelLeftBootArmor.rotationPoint = new Vector3(2f, 12f, 0f);
        // Rotates the shared parent node, so every part flips together. DoRenderer's angles stay
        // in the unflipped part space.
        transform.localRotation = Quaternion.Euler(180f, 0f, 0f);

        // Requires a parent transform. A parent named "Player" is treated as the local player: its
        // own layer (not its children's) is set, and PlayersManager.localPlayer gets the head
        // transform. Any other parent must carry a PlayerRemote, or the next line throws.
        if (base.transform.parent.name == "Player")
        {
            base.transform.parent.gameObject.layer = LayerMask.NameToLayer("LocalPlayer");
            this.playerlocal = PlayersManager.localPlayer;
            playerlocal.xhead = this._modelHead.transform;
        }
        else
        {
            playerRemote = base.transform.parent.GetComponent<PlayerRemote>();
            playerRemote.xhead = this._modelHead.transform;
        }
    }

    /// <summary>
    /// Sets limb angles in radians from the walk phase moveSpeed, the swing amplitude param2 and
    /// the idle timer anim. It runs through these stages in order: walk, riding, held items, weapon
    /// swing, sneak, idle sway, bow aim and overlay copy. Later stages add to or overwrite earlier
    /// ones, so reordering them changes the pose.
    /// </summary>
    private void DoRenderer(float moveSpeed, float param2, float anim, float param4, float param5, float param6)
    {
        // Example with moveSpeed 0 and param2 0.5. In the walking branch the right arm X is -(cos
        // π·2)·0.5 = 1, the left arm is -1, the right arm Z is -1 and the left arm Z is 0. In the
        // other branch the right arm is -0.5 and the left arm 0.5, with no Z splay.
        bool isUser = (!this._isSneak && (!this._isRiding));
        if (isUser && this._oldWalking)
        {
            this._modelRightArm.rotationAngleX = -(Mathf.Cos((moveSpeed * 0.6662f) + 3.141593f) * 2f) * param2;
            this._modelLeftArm.rotationAngleX = -(Mathf.Cos(moveSpeed * 0.6662f) * 2f) * param2;
            this._modelLeftArm.rotationAngleZ = -((Mathf.Cos(moveSpeed * 0.2812f) - 1f) * 1f) * param2;
            this._modelRightArm.rotationAngleZ = -((Mathf.Cos(moveSpeed * 0.2312f) + 1f) * 1f) * param2;
        }
        else
        {
            this._modelRightArm.rotationAngleX = (((Mathf.Cos((moveSpeed * 0.6662f) + 3.141593f) * 2f) * param2) * 0.5f);
            this._modelLeftArm.rotationAngleX = ((Mathf.Cos(moveSpeed * 0.6662f) * 2f) * param2) * 0.5f;
            this._modelLeftArm.rotationAngleZ = 0;
            this._modelRightArm.rotationAngleZ = 0.0f;
        }
        // The legs swing with amplitude 1.4·param2 and are half a cycle apart, since the right
        // leg's phase adds π. With moveSpeed 0 and param2 0.5 the left leg gets 0.7 and the right
        // leg -0.7.
        this._modelLeftLeg.rotationAngleX = (Mathf.Cos(moveSpeed * 0.6662f) * 1.4f) * param2;
        this._modelRightLeg.rotationAngleX = (Mathf.Cos((moveSpeed * 0.6662f) + 3.141593f) * 1.4f) * param2;
        this._modelRightLeg.rotationAngleY = 0f;
        this._modelLeftLeg.rotationAngleY = 0f;
        // Riding replaces the walking legs with a fixed seated pose: -0.4π pitch and ±0.1π splay.
        // Both arms drop by a further 0.2π.
        if (this._isRiding)
        {
            this._modelRightArm.rotationAngleX += -0.6283185f;
            this._modelLeftArm.rotationAngleX += -0.6283185f;
            this._modelRightLeg.rotationAngleX = -1.256637f;
            this._modelLeftLeg.rotationAngleX = -1.256637f;
            this._modelRightLeg.rotationAngleY = 0.3141593f;
            this._modelLeftLeg.rotationAngleY = -0.3141593f;
        }
        // A held item bends its arm only while not walking; otherwise the walk swing wins.
        if (this._heldItemLeft != 0 && !this._oldWalking)
        {
            this._modelLeftArm.rotationAngleX = (this._modelLeftArm.rotationAngleX * 0.5f) - (0.3141593f * this._heldItemLeft);
        }
        if (this._heldItemRight != 0 && !this._oldWalking)
        {
            this._modelRightArm.rotationAngleX = (this._modelRightArm.rotationAngleX * 0.5f) - (0.3141593f * this._heldItemRight);
        }
        this._modelRightArm.rotationAngleY = 0f;
        this._modelLeftArm.rotationAngleY = 0f;
        // Applies the weapon swing from _onGround. The values getSwingProgress produces lie
        // between 0 and about 0.88, so the -9990 test passes and only _oldWalking decides. Body
        // yaw and arm pivots are written only inside this block, so while walking they keep their
        // last values. At progress 0 the block gives body yaw 0 and arm pivots back at X ±5.
        if ((this._onGround > -9990f) && !this._oldWalking)
        {
            float modifer = this._onGround;
            // Example at progress 0.5: sqrt gives 0.707, times 2π gives 4.443, sin gives -0.964,
            // so the body yaw is about 0.193 rad.
            this._modelBody.rotationAngleY = -Mathf.Sin((Mathf.Sqrt(modifer) * 3.141593f) * 2f) * 0.2f;
            // Puts both shoulder pivots on a radius-5 circle at the body's yaw, so the arms follow
            // the twisting torso.
            this._modelLeftArm.rotationPointZ = Mathf.Sin(this._modelBody.rotationAngleY) * 5f;
            this._modelLeftArm.rotationPointX = -Mathf.Cos(this._modelBody.rotationAngleY) * 5f;
            this._modelRightArm.rotationPointZ = -Mathf.Sin(this._modelBody.rotationAngleY) * 5f;
            this._modelRightArm.rotationPointX = Mathf.Cos(this._modelBody.rotationAngleY) * 5f;
            this._modelLeftArm.rotationAngleY += this._modelBody.rotationAngleY;
            this._modelRightArm.rotationAngleY += this._modelBody.rotationAngleY;
            this._modelRightArm.rotationAngleX += this._modelBody.rotationAngleY;
            // Eases the progress as 1-(1-p)^4 before the sine, so the arm lifts fast early. At
            // p=0.5 that gives 0.9375, and sin(0.9375π) ≈ 0.195 lowers the right arm X by about
            // 0.234 plus the head-pitch term.
            modifer = 1f - this._onGround;
            modifer *= modifer;
            modifer *= modifer;
            modifer = 1f - modifer;
            float num2 = Mathf.Sin(modifer * 3.141593f);
            float num3 = (Mathf.Sin(this._onGround * 3.141593f) * (this._modelHead.rotationAngleX - 0.7f)) * -0.75f;
            this._modelRightArm.rotationAngleX -= (num2 * 1.2f) + num3;
            this._modelRightArm.rotationAngleY += this._modelBody.rotationAngleY * 2f;
            // At p=0.5 this is sin(1.5π)·-0.4 = 0.4 rad of roll on the right arm.
            this._modelRightArm.rotationAngleZ = Mathf.Sin((this._onGround * 3.141593f) + 3.141593f) * -0.4f;
        }
        // Sneaking tilts the body 0.5 rad forward and tips both arms 0.4 rad. It moves the leg
        // pivots to Y 9 and Z 4 and the head pivot to Y 1. The else branch restores 12, 0 and 0,
        // matching GenerateModel's pivots.
        if (this._isSneak)
        {
            this._modelBody.rotationAngleX = 0.5f;
            this._modelRightLeg.rotationAngleX = this._modelRightLeg.rotationAngleX;
            this._modelLeftLeg.rotationAngleX = this._modelLeftLeg.rotationAngleX;
            this._modelRightArm.rotationAngleX += 0.4f;
            this._modelLeftArm.rotationAngleX += 0.4f;
            this._modelRightLeg.rotationPointZ = 4f;
            this._modelLeftLeg.rotationPointZ = 4f;
            this._modelRightLeg.rotationPointY = 9f;
            this._modelLeftLeg.rotationPointY = 9f;
            this._modelHead.rotationPointY = 1f;
        }
        else
        {
            this._modelBody.rotationAngleX = 0f;
            this._modelRightLeg.rotationPointZ = 0f;
            this._modelLeftLeg.rotationPointZ = 0f;
            this._modelRightLeg.rotationPointY = 12f;
            this._modelLeftLeg.rotationPointY = 12f;
            this._modelHead.rotationPointY = 0f;
        }
        // Idle sway runs in every state. The Z splay stays between 0 and 0.1 rad and X varies by
        // ±0.05. At roughly 28.6 anim units per second, the Z cycle lasts about 2.4 s and the X
        // cycle about 3.3 s.
        this._modelLeftArm.rotationAngleZ += (Mathf.Cos(anim * 0.09f) * 0.05f) + 0.05f;
        this._modelRightArm.rotationAngleZ -= (Mathf.Cos(anim * 0.09f) * 0.05f) + 0.05f;
        this._modelLeftArm.rotationAngleX += Mathf.Sin(anim * 0.067f) * 0.05f;
        this._modelRightArm.rotationAngleX -= Mathf.Sin(anim * 0.067f) * 0.05f;
        // Aiming overrides earlier arm angles. With num4 and num5 at zero, the left arm yaw is the
        // head yaw minus 0.1 and the right arm yaw is the head yaw plus 0.5. Both arms pitch to
        // -π/2 plus the head pitch. Z was zeroed, so the idle sway is added again here.
        if (this._aimedBow)
        {
            float num4 = 0f;
            float num5 = 0f;
            this._modelRightArm.rotationAngleZ = 0f;
            this._modelLeftArm.rotationAngleZ = 0f;
            this._modelLeftArm.rotationAngleY = -(0.1f - (num4 * 0.6f)) + this._modelHead.rotationAngleY;
            this._modelRightArm.rotationAngleY = ((0.1f - (num4 * 0.6f)) + this._modelHead.rotationAngleY) + 0.4f;
            this._modelLeftArm.rotationAngleX = -1.570796f + this._modelHead.rotationAngleX;
            this._modelRightArm.rotationAngleX = -1.570796f + this._modelHead.rotationAngleX;
            this._modelLeftArm.rotationAngleX -= ((num4 * 1.2f) - (num5 * 0.4f));
            this._modelRightArm.rotationAngleX -= ((num4 * 1.2f) - (num5 * 0.4f));
            this._modelLeftArm.rotationAngleZ += (Mathf.Cos(anim * 0.09f) * 0.05f) + 0.05f;
            this._modelRightArm.rotationAngleZ -= (Mathf.Cos(anim * 0.09f) * 0.05f) + 0.05f;
            this._modelLeftArm.rotationAngleX += Mathf.Sin(anim * 0.067f) * 0.05f;
            this._modelRightArm.rotationAngleX -= Mathf.Sin(anim * 0.067f) * 0.05f;
        }
        // Copies the final base angles onto every overlay after all stages have run. Leg and boot
        // overlays also take the pivots, so the sneak shift carries over to them. A new part needs
        // its own line here or it will not follow the pose.
        this._modelHelmet.rotationPointY = this._modelHead.rotationPointY;
        this._modelChestplate.rotationAngleX = this._modelBody.rotationAngleX;
        this._modelChestplate.rotationAngleY = this._modelBody.rotationAngleY;
        this._modelRightArmArmor.rotationAngleX = this._modelRightArm.rotationAngleX;
        this._modelRightArmArmor.rotationAngleY = this._modelRightArm.rotationAngleY;
        this._modelRightArmArmor.rotationAngleZ = this._modelRightArm.rotationAngleZ;
        this._modelLeftArmArmor.rotationAngleX = this._modelLeftArm.rotationAngleX;
        this._modelLeftArmArmor.rotationAngleY = this._modelLeftArm.rotationAngleY;
        this._modelLeftArmArmor.rotationAngleZ = this._modelLeftArm.rotationAngleZ;
        this._modelRightLegArmor.rotationAngleX = this._modelRightLeg.rotationAngleX;
        this._modelRightLegArmor.rotationAngleY = this._modelRightLeg.rotationAngleY;
        this._modelRightLegArmor.rotationAngleZ = this._modelRightLeg.rotationAngleZ;
        this._modelRightLegArmor.rotationPointX = this._modelRightLeg.rotationPointX;
        this._modelRightLegArmor.rotationPointY = this._modelRightLeg.rotationPointY;
        this._modelRightLegArmor.rotationPointZ = this._modelRightLeg.rotationPointZ;
        this._modelLeftLegArmor.rotationAngleX = this._modelLeftLeg.rotationAngleX;
        this._modelLeftLegArmor.rotationAngleY = this._modelLeftLeg.rotationAngleY;
        this._modelLeftLegArmor.rotationAngleZ = this._modelLeftLeg.rotationAngleZ;
        this._modelLeftLegArmor.rotationPointX = this._modelLeftLeg.rotationPointX;
        this._modelLeftLegArmor.rotationPointY = this._modelLeftLeg.rotationPointY;
        this._modelLeftLegArmor.rotationPointZ = this._modelLeftLeg.rotationPointZ;
        this._modelRightBootArmor.rotationAngleX = this._modelRightLeg.rotationAngleX;
        this._modelRightBootArmor.rotationAngleY = this._modelRightLeg.rotationAngleY;
        this._modelRightBootArmor.rotationAngleZ = this._modelRightLeg.rotationAngleZ;
        this._modelRightBootArmor.rotationPointX = this._modelRightLeg.rotationPointX;
        this._modelRightBootArmor.rotationPointY = this._modelRightLeg.rotationPointY;
        this._modelRightBootArmor.rotationPointZ = this._modelRightLeg.rotationPointZ;
        this._modelLeftBootArmor.rotationAngleX = this._modelLeftLeg.rotationAngleX;
        this._modelLeftBootArmor.rotationAngleY = this._modelLeftLeg.rotationAngleY;
        this._modelLeftBootArmor.rotationAngleZ = this._modelLeftLeg.rotationAngleZ;
        this._modelLeftBootArmor.rotationPointX = this._modelLeftLeg.rotationPointX;
        this._modelLeftBootArmor.rotationPointY = this._modelLeftLeg.rotationPointY;
        this._modelLeftBootArmor.rotationPointZ = this._modelLeftLeg.rotationPointZ;
    }

    /// <summary>
    /// Interpolates between the previous and current progress by f. A negative step means the
    /// counter wrapped, so 1 is added. Example: previous 7/8 and current 0 give a step of 0.125, so
    /// f=0.01 returns 0.87625.
    /// </summary>
    private float getSwingProgress(float f)
    {
        float num = this._swingProgress - this._prevSwingProgress;
        if (num < 0f)
        {
            num++;
        }
        return (this._prevSwingProgress + (num * f));
    }

    /// <summary>
    /// A swing lasts this many updateSwing calls, which means this many frames of the animation
    /// coroutine.
    /// </summary>
    private int getSwingSpeedModifier()
    {
        return 8;
    }

    /// <summary>
    /// Must run before getSwingProgress each frame, because it shifts the current progress into the
    /// previous one. After swingItem the progress reads 0, 1/8 … 7/8 over eight calls. On the
    /// eighth call the counter reaches 8, resets to 0 and ends the swing.
    /// </summary>
    private void updateSwing()
    {
        int swingSpeedModifier = this.getSwingSpeedModifier();
        this._prevSwingProgress = this._swingProgress;
        if (this._isSwinging)
        {
            this._swingProgressInt++;
            if (this._swingProgressInt >= swingSpeedModifier)
            {
                this._swingProgressInt = 0;
                this._isSwinging = false;
            }
        }
        else
        {
            this._swingProgressInt = 0;
        }
        this._swingProgress = ((float)this._swingProgressInt) / ((float)swingSpeedModifier);
    }
    private void Update()
    {
    }
    /// <summary>
    /// Starts a swing only when none is running or the counter is negative. During a running swing
    /// the counter stays between 0 and 7, so repeated calls do not restart it.
    /// </summary>
    public void swingItem()
    {
        if (!this._isSwinging || ((this._swingProgressInt >= (this.getSwingSpeedModifier() * 0.99f)) || (this._swingProgressInt < 0)))
        {
            this._swingProgressInt = -1;
            this._isSwinging = true;
        }
    }

    /// <summary>
    /// Covers only the six base parts; armor overlays keep their own active state, which
    /// ClearAllArmors or equipedArmor control.
    /// </summary>
    public bool IsVisible
    {
        set
        {
            this._modelHead.gameObject.SetActive(value);
            this._modelBody.gameObject.SetActive(value);
            this._modelRightArm.gameObject.SetActive(value);
            this._modelLeftArm.gameObject.SetActive(value);
            this._modelRightLeg.gameObject.SetActive(value);
            this._modelLeftLeg.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Hides first, then re-enables the right arm; reversing the order would leave it hidden. A
    /// later equipedArmor call can make overlays visible again.
    /// </summary>
    public void OnlyShowRightArm()
    {
        this.IsVisible = false;
        ClearAllArmors();
        this._modelRightArm.gameObject.SetActive(true);
    }
    public void ClearAllArmors()
    {
        this._modelHelmet.gameObject.SetActive(false);
        this._modelChestplate.gameObject.SetActive(false);
        this._modelRightArmArmor.gameObject.SetActive(false);
        this._modelLeftArmArmor.gameObject.SetActive(false);
        this._modelRightLegArmor.gameObject.SetActive(false);
        this._modelRightBootArmor.gameObject.SetActive(false);
        this._modelLeftLegArmor.gameObject.SetActive(false);
        this._modelLeftBootArmor.gameObject.SetActive(false);
    }
    /// <summary>
    /// Started by name so StopAnimation can stop it by the same name. Each call starts another
    /// loop, and with two loops running the per-frame increments happen twice.
    /// </summary>
    public void StartAnimation()
    {
        this.StartCoroutine("DoRunAnimation");
    }

    public void StopAnimation()
    {
        this.StopCoroutine("DoRunAnimation");
    }


    /// <summary>
    /// Walk phase fed to DoRenderer. It keeps growing while moving and is reset to 0 when static or
    /// sneaking.
    /// </summary>
    private float movespeed;
    /// <summary>
    /// Swing amplitude passed to DoRenderer as param2; 0 keeps the limbs still.
    /// </summary>
    private float moverange;

    /// <summary>
    /// Runs once per frame until stopped. The local player's view mode picks the phase rate and
    /// amplitude: first person uses 6 or 9 per second with 0.06 or 0.09; the other two modes use 20
    /// or 30 with 0.5 or 0.6. Example: third-person walking advances the phase at 20 per second, so
    /// one leg cycle of 2π/0.6662 ≈ 9.43 units takes about 0.47 s.
    /// </summary>
    private IEnumerator DoRunAnimation()
    {
        while (true)
        {
            if (playerlocal != null)
            {
                if (PlayersManager.gPlayersManager.playerModelAppearance == PlayerModelAppearance.FirstPerson)
                {
                    if (playerlocal.playerModel.isStatic)
                    {
                        movespeed = 0f;
                        moverange = 0;
                    }
                    else if (isSneak)
                    {
                        movespeed = 0f;
                        moverange = 0;
                    }
                    else
                    {
                        if (playerlocal.playerMotor.isDashing)
                        {
                            movespeed += Time.deltaTime * 9f;
                            moverange = 0.09f;
                        }
                        else
                        {
                            movespeed += Time.deltaTime * 6f;
                            moverange = 0.06f;
                        }
                    }
                }
                else if (PlayersManager.gPlayersManager.playerModelAppearance == PlayerModelAppearance.ThridPerson)
                {
                    if (playerlocal.playerModel.isStatic)
                    {
                        movespeed = 0f;
                        moverange = 0;
                    }
                    else if (isSneak)
                    {
                        movespeed = 0f;
                        moverange = 0;
                    }
                    else
                    {
                        if (playerlocal.playerMotor.isDashing)
                        {
                            movespeed += Time.deltaTime * 30f;
                            moverange = 0.6f;
                        }
                        else
                        {
                            movespeed += Time.deltaTime * 20f;
                            moverange = 0.5f;
                        }
                    }
                }
                else if (PlayersManager.gPlayersManager.playerModelAppearance == PlayerModelAppearance.ProfilePerson)
                {
                    if (playerlocal.playerModel.isStatic)
                    {
                        movespeed = 0f;
                        moverange = 0;
                    }
                    else if (isSneak)
                    {
                        movespeed = 0f;
                        moverange = 0;
                    }
                    else
                    {
                        if (playerlocal.playerMotor.isDashing)
                        {
                            movespeed += Time.deltaTime * 30f;
                            moverange = 0.6f;
                        }
                        else
                        {
                            movespeed += Time.deltaTime * 20f;
                            moverange = 0.5f;
                        }
                    }
                }
            }
            // Remote players have no sneak check and always use the 20/30 rates.
            if (playerRemote != null)
            {
                if (playerRemote.playerModel.isStatic)
                {
                    movespeed = 0f;
                    moverange = 0;
                }
                else
                {
                    if (playerRemote.playerMotor.isDashing)
                    {
                        movespeed += Time.deltaTime * 30f;
                        moverange = 0.6f;
                    }
                    else
                    {
                        movespeed += Time.deltaTime * 20f;
                        moverange = 0.5f;
                    }
                }
            }

            // Idle timer for DoRenderer's sway, advancing about 28.6 units per second.
            _anim += Time.deltaTime / 0.035f;

            // updateSwing must come first so getSwingProgress sees this frame's values. With
            // f=0.01 the result stays close to the previous progress, e.g. 3/8 to 4/8 gives
            // 0.37625.
            this.updateSwing();
            this._onGround = this.getSwingProgress(0.01f);

            this.DoRenderer(movespeed,moverange, _anim, 0f, 0f, 1f);
            yield return null;

        }





    }
    /// <summary>
    /// Grows without reset and feeds the idle sway and bow sway in DoRenderer.
    /// </summary>
    private float _anim;
    private bool _animating;
    private bool _aimedBow;
}
