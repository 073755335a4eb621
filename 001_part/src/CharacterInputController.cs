using UnityEngine;

/// <summary>
/// Sits on "Player" beside PlayerLocal. The touch controls write the stick and the buttons here;
/// each frame it walks the player through the map's blocks (gravity, jump, sneak, or flying
/// while the motor is in flying mode), and turns the Builder's taps into the motor's attacks.
/// </summary>
public class CharacterInputController : MonoBehaviour
{
    public float joyPositionX;
    public float joyPositionY;
    public bool jumpButton;
    public bool jumpButtonDown;
    public bool sneakButton;
    public bool sneakButtonDown;

    private const float Gravity = 20f;
    // The player is a box 0.6 wide and 1.8 high standing on its position. Blocks are unit cubes
    // centred on whole numbers.
    private const float HalfWidth = 0.3f;
    private const float Height = 1.8f;
    private const float Epsilon = 0.001f;
    // Longer moves are cut into steps, so a fall cannot pass through a block.
    private const float MaxStep = 0.25f;
    private const float SneakSpeedRate = 0.5f;

    private PlayerLocal playerLocal;
    private Builder builder;
    private float verticalSpeed;
    private bool isGrounded;
    private bool isShotWaiting;

    private void Awake()
    {
        playerLocal = GetComponent<PlayerLocal>();
    }

    private void Update()
    {
        UpdateShooting();
        UpdateMoving();
    }

    /// <summary>
    /// A tap (MouseButtonDown0) shoots, a long press (MouseButtonDown1) shoots long. The attack
    /// check is asked to run this frame.
    /// </summary>
    private void UpdateShooting()
    {
        if (builder == null)
            builder = (Builder)FindObjectOfType(typeof(Builder));
        if (builder != null)
        {
            if (builder.MouseButtonDown0)
            {
                builder.MouseButtonDown0 = false;
                isShotWaiting = true;
            }
            if (builder.MouseButtonDown1)
            {
                builder.MouseButtonDown1 = false;
                isShotWaiting = true;
                playerLocal.playerMotor.isLongShooting = true;
            }
        }
        if (isShotWaiting)
        {
            playerLocal.playerMotor.isShooting = true;
            playerLocal.AttackImmediately();
        }
    }

    /// <summary>
    /// The player state sent every 0.15 s clears isShooting, and it may do so in the same frame
    /// just before the attack check. A shot that did not last through the check is kept for the
    /// next frame.
    /// </summary>
    private void LateUpdate()
    {
        if (isShotWaiting && playerLocal.playerMotor.isShooting)
            isShotWaiting = false;
    }

    private void UpdateMoving()
    {
        // The player waits in place while the world is (re)loading, as its blocks are not there yet.
        Map map = playerLocal.mapData;
        if (map == null || WorldGenerator.GetLoadMapProcess() < 100)
            return;
        LocalPlayerMotor motor = (LocalPlayerMotor)playerLocal.playerMotor;

        float speed = motor.moveSpeed;
        if (motor.isSneaking && !motor.inFlyingMode)
            speed *= SneakSpeedRate;

        Vector3 forward = transform.forward;
        forward.y = 0f;
        forward.Normalize();
        Vector3 right = transform.right;
        right.y = 0f;
        right.Normalize();
        Vector3 velocity = right * joyPositionX + forward * joyPositionY;
        if (velocity.sqrMagnitude > 1f)
            velocity.Normalize();
        velocity *= speed;

        if (motor.inFlyingMode)
        {
            verticalSpeed = 0f;
            if (jumpButton)
                velocity.y = speed;
            else if (sneakButton)
                velocity.y = -speed;
        }
        else
        {
            if (isGrounded && jumpButton)
                verticalSpeed = Mathf.Sqrt(2f * Gravity * PlayerInfoManager._instance.mPlayerInfo.mJumpHeight);
            verticalSpeed -= Gravity * Time.deltaTime;
            velocity.y = verticalSpeed;
        }

        Vector3 position = transform.position;
        Vector3 move = velocity * Time.deltaTime;
        MoveAxis(map, ref position, 0, move.x);
        MoveAxis(map, ref position, 2, move.z);
        isGrounded = false;
        if (MoveAxis(map, ref position, 1, move.y))
        {
            isGrounded = move.y < 0f;
            verticalSpeed = 0f;
        }
        transform.position = position;
    }

    /// <summary>
    /// Moves along one axis until a non-empty block is met; the player then stops against its
    /// face. Returns whether a block was met.
    /// </summary>
    private bool MoveAxis(Map map, ref Vector3 position, int axis, float distance)
    {
        int steps = Mathf.CeilToInt(Mathf.Abs(distance) / MaxStep);
        for (int i = 0; i < steps; i++)
        {
            float last = position[axis];
            position[axis] = last + distance / steps;
            if (HitsBlock(map, position))
            {
                // The face of the block met lies half a block from its centre.
                float low = axis == 1 ? 0f : -HalfWidth;
                float high = axis == 1 ? Height : HalfWidth;
                if (distance > 0f)
                    position[axis] = Mathf.Floor(position[axis] + high + 0.5f - Epsilon) - 0.5f - high;
                else
                    position[axis] = Mathf.Floor(position[axis] + low + 0.5f + Epsilon) + 0.5f - low;
                return true;
            }
        }
        return false;
    }

    private bool HitsBlock(Map map, Vector3 position)
    {
        int minX = Mathf.FloorToInt(position.x - HalfWidth + 0.5f + Epsilon);
        int maxX = Mathf.FloorToInt(position.x + HalfWidth + 0.5f - Epsilon);
        int minY = Mathf.FloorToInt(position.y + 0.5f + Epsilon);
        int maxY = Mathf.FloorToInt(position.y + Height + 0.5f - Epsilon);
        int minZ = Mathf.FloorToInt(position.z - HalfWidth + 0.5f + Epsilon);
        int maxZ = Mathf.FloorToInt(position.z + HalfWidth + 0.5f - Epsilon);
        for (int x = minX; x <= maxX; x++)
        {
            for (int y = minY; y <= maxY; y++)
            {
                for (int z = minZ; z <= maxZ; z++)
                {
                    if (!map.GetBlock(x, y, z).IsEmpty())
                        return true;
                }
            }
        }
        return false;
    }
}
