/*
 * Builds a biped character model under a given parent and exposes mostly write-only properties
 * that forward animation and appearance state to it. The constructor creates a child object scaled
 * to 1/16 and attaches a ModelBiped with the shared player material and default skin. It then
 * generates the model's geometry, raises it 1.5 units and copies the parent's layer onto every
 * descendant. Most setters do nothing while modelBiped is null; the isStatic getter and the
 * visible setter skip that check.
 */
using UnityEngine;

public class PlayerModel {
  public ModelBiped modelBiped;

  public PlayerModel(Transform parent) {
    Transform modelTrans = (new GameObject("ModelBiped")).transform;
    modelTrans.parent = parent;
    modelTrans.localRotation = Quaternion.identity;
    // At 1/16 scale, a part built 16 units tall ends up one world unit tall.
    modelTrans.localScale = Vector3.one / 16f;

    this.modelBiped = modelTrans.gameObject.AddComponent<ModelBiped>();
    modelBiped.material = SkinsManager.playerMaterial;
    modelBiped.skin = SkinsManager.defaultSkin;

    modelBiped.GenerateModel();
    modelTrans.localPosition = new Vector3(0f, 1.5f, 0f);

    // GetComponentsInChildren includes modelTrans itself, so the root is relayered too; this runs
    // after GenerateModel so the generated parts already exist and receive the layer.
    Transform[] arr = modelTrans.GetComponentsInChildren<Transform>();
    foreach (Transform trans in arr) {
      trans.gameObject.layer = parent.gameObject.layer;
    }
    modelBiped.ClearAllArmors();
  }

  public void ShowAsFirstPersionInGaming() {
    modelBiped.OnlyShowRightArm();
  }

  public void ShowAsFirstPersionInWaiting() {
    modelBiped.OnlyShowRightArm();
  }

  #region properties
  public bool isActive {
    set {
      // Only true does anything; assigning false does not stop the animation, and isAttacking
      // behaves the same way.
      if (this.modelBiped != null && value == true) {
        modelBiped.StartAnimation();
      }
    }
  }

  public bool isAttacking {
    set {
      if (this.modelBiped != null && value == true) {
        this.modelBiped.swingItem();
      }
    }
  }

  public bool isSneaking {
    set {
      if (this.modelBiped != null) {
        this.modelBiped.isSneak = value;
      }
    }
  }

  public bool isStatic {
    get {
      return modelBiped.isStatic;
    }
    set {
      if (this.modelBiped != null) {
        this.modelBiped.isStatic = value;
      }
    }
  }

  public float lookAtAngle {
    set {
      if (this.modelBiped != null) {
        this.modelBiped.lookAtAngle = value;
      }
    }
  }

  public float yawAtAngle {
    set {
      if (this.modelBiped != null) {
        this.modelBiped.yawAtAngle = value;
      }
    }
  }

  public Texture2D skin {
    set {
      if (this.modelBiped != null) {
        this.modelBiped.skin = value;
      }
    }
  }

  public Texture2D armor
  {
      set
      {
          if (this.modelBiped != null)
          {
              this.modelBiped.armor = value;
          }
      }
  }

  public Texture2D leg
  {
      set
      {
          if (this.modelBiped != null)
          {
              this.modelBiped.leg = value;
          }
      }
  }

  public bool visible {
    set {
      this.modelBiped.IsVisible = value;
    }
  }

  #endregion
}
