/*
 * Abstract store for a player's movement and combat state: speeds plus a set of action flags.
 * Every property is virtual and backed by a private field, so subclasses can intercept reads or
 * writes while the base keeps plain storage; the isReloading setter also logs each new value.
 * Subclasses supply InitializeMotor.
 */
using UnityEngine;

public abstract class PlayerMotorBase {
  #region save data members
  private float _currSpeed;
  private bool _isAiming;
  private bool _isDashing;
  private bool _isFlying;
  private bool _isFastKnife;
  private bool _isJumping;
  private bool _isReloading;
  private bool _isShooting;
  private bool _isSneaking;
  private bool _isWalking;
  private float _moveHorizontal;
  private float _moveSpeed;
  private bool _isLongShooting;
  #endregion

  public virtual float currSpeed {
    get { return _currSpeed; } set { _currSpeed = value; }
  }
  public virtual bool isAiming {
    get { return _isAiming; } set { _isAiming = value; }
  }
  public virtual bool isDashing {
    get { return _isDashing; } set { _isDashing = value; }
  }
  public virtual bool isFastKnife {
    get { return _isFastKnife; } set { _isFastKnife = value; }
  }
  public virtual bool isJumping {
    get { return _isJumping; } set { _isJumping = value; }
  }
  public virtual bool isReloading {
    get { return _isReloading; } set { Debug.Log(value); _isReloading = value; }
  }
  public virtual bool isShooting {
    get { return _isShooting; } set { _isShooting = value; }
  }
  public virtual bool isSneaking {
    get { return _isSneaking; } set { _isSneaking = value; }
  }
  public virtual bool isWalking {
    get { return _isWalking; } set { _isWalking = value; }
  }
  public virtual float moveHorizontal {
    get { return _moveHorizontal; } set { _moveHorizontal = value; }
  }
  public virtual float moveSpeed {
    get { return _moveSpeed; } set { _moveSpeed = value; }
  }
  public virtual bool isLongShooting {
    get { return _isLongShooting; } set { _isLongShooting = value; }
  }
  /// <summary>
  /// Called right after the motor is constructed, as PlayerRemote.EspecialInitialize shows, so
  /// subclass setup belongs here.
  /// </summary>
  public abstract void InitializeMotor();
}
