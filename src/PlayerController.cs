/*
 * Moves an endlessly running player with a CharacterController once per physics step. FixedUpdate
 * turns swipe directions, the Jump button and the F key into a pending jump request or a slide. It
 * then runs UpdateSmoothedMovementDirection, ApplyGravity, ApplyJumping and ApplySliding in that
 * order and feeds the result to Move. The CollisionFlags that Move returns are what IsGrounded
 * reads, so grounded checks early in a step reflect the previous step's move. Sliding shrinks the
 * controller's capsule until the slide timer runs out. Contact with an Obstacle-tagged collider
 * spawns crash objects, destroys the player and shows the game-over and ad objects.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerController : MonoBehaviour
{
    SwipeController csScript;
    TiltCSharp tilt_csScript;
    /// <summary>
    /// Looked up on the MainCamera-tagged object in Awake; its isGameOver flag keeps a later
    /// obstacle contact from repeating the crash.
    /// </summary>
    GameManager GameM;

    /// <summary>
    /// Spawned together with SkateOnCollision on an obstacle hit, just before this object is
    /// destroyed.
    /// </summary>
    public GameObject PLayerOnCollision;
    public GameObject SkateOnCollision;

	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip jumpPoseAnimation;
    public AnimationClip jumpPoseAnimation2;

    public AnimationClip slidePoseAnimation;
	
	public float walkMaxAnimationSpeed = 0.75f;
	public float trotMaxAnimationSpeed = 1.0f;
	public float runMaxAnimationSpeed = 1.0f;
	public float slideAnimationSpeed = 1.0f;
	public float jumpAnimationSpeed = 1.15f;
	public float landAnimationSpeed = 1.0f;
	
	/// <summary>
	/// Replaced in Awake by the object's own Animation and set to null there when a required clip
	/// is missing; a null value skips the whole animation block in FixedUpdate.
	/// </summary>
	public Animation _animation;
    /// <summary>
    /// Set to 1 or 2 by RandomJumpPose each time a jump is requested.
    /// </summary>
    public int jumpPose = 0;

    /// <summary>
    /// Drives the slide capsule and the slide timer; it is separate from the private sliding flag,
    /// which only DidSlide sets.
    /// </summary>
    public bool isSliding;
    private Vector3 slideForward;
    /// <summary>
    /// Seconds spent sliding while grounded; it returns to 0 when a slide ends, and a swipe down
    /// starts a slide only while it is 0.
    /// </summary>
    private float slideTimer;
    public float slideTimerMax = 1;

	enum CharacterState {
		Idle = 0,
		Walking = 1,
		Trotting = 2,
		Running = 3,
		Jumping = 4,
        Sliding =5,
	}

	private CharacterState _characterState;

	// The speed when walking
	public float walkSpeed = 12.0f;
	public float trotSpeed = 4.0f;
	/// <summary>
	/// Kept in the range 2 to 3 once grounded, so the default 0 becomes 2 on the first grounded
	/// step. Each grounded step under a right swipe adds deltaTime / 75, so climbing from 2 to 3
	/// takes 75 seconds of such steps.
	/// </summary>
	public float runSpeed;

	public float inAirControlAcceleration = 3.0f;
	
	// How high do we jump when pressing jump and letting go immediately
	public float jumpHeight = 0.5f;
	
	// The gravity for the character
	public float gravity = 20.0f;
	public float speedSmoothing = 10.0f;
	public float rotateSpeed = 500.0f;
	public float trotAfterSeconds = 3.0f;

    public bool canJump = true;
    public bool canSlide = true;
	
	/// <summary>
	/// Minimum seconds between two jumps, measured from lastJumpTime.
	/// </summary>
	private float jumpRepeatTime = 0.05f;
	/// <summary>
	/// A jump request stays valid this long, so a swipe up made up to 0.15 s before the player
	/// touches ground still jumps.
	/// </summary>
	private float jumpTimeout = 0.15f;
    private float slideRepeatTime = 0.05f;
    private float slideTimeout = 0.15f;
	/// <summary>
	/// IsGroundedWithTimeout keeps reporting grounded for this long after the last grounded step.
	/// </summary>
	private float groundedTimeout = 0.25f;
	private float lockCameraTimer = 0.0f;
	private Vector3 moveDirection = Vector3.zero;
	private float verticalSpeed = 0.0f;
    private float horizontalSpeed = 0.0f;
	private float moveSpeed = 0.0f;
	
	/// <summary>
	/// Result of the last controller.Move; IsGrounded reads its CollidedBelow bit.
	/// </summary>
	private CollisionFlags collisionFlags; 

	private bool jumping = false;
	private bool jumpingReachedApex = false;
    private bool sliding = false;
    private bool slidingReachedApex = false;

    private bool movingBack = false;
	private bool isMoving = false;
    private float walkTimeStart = 0.0f;
	/// <summary>
	/// Starting at -10 means no jump request is pending at start, because -10 + 0.15 is below any
	/// Time.time.
	/// </summary>
	private float lastJumpButtonTime = -10.0f;
    private float lastSlideButtonTime = -10.0f;
    private float lastSwipeButtonTime = -10.0f;

	private float lastJumpTime = -1.0f;
    private float lastSlideTime = -1.0f;
	private float lastJumpStartHeight = 0.0f;
    private float lastSlideStartHeight = 0.0f;

	private Vector3 inAirVelocity = Vector3.zero;
	
	private float lastGroundedTime = 0.0f;
    private bool isControllable = true;
    /// <summary>
    /// Set when a slide times out and cleared by the next FixedUpdate, which restores the standing
    /// capsule once.
    /// </summary>
    bool isSlideTimeOut = false;

    public CharacterController controller;
    private GameObject GameOverObject;
    private GameObject adMob;

	public void Awake() {
		// playSound plays clips only while this value equals "True". An empty stored value is
		// taken as "True" and written back for later reads.
		isMusic = PlayerPrefs.GetString("isMusic");
        Debug.Log("............ isMusic :" + isMusic);
        if (isMusic == null || string.Empty.Equals(isMusic))
        {
            isMusic = "True";
            PlayerPrefs.SetString("isMusic", "True");
        }

		moveDirection = transform.TransformDirection(Vector3.forward);
        csScript = (SwipeController)GetComponent("SwipeController");
        // An object tagged MainCamera and carrying a GameManager must exist when the player wakes.
        GameM = (GameManager)(GameObject.FindGameObjectWithTag("MainCamera").GetComponent("GameManager"));


        _animation = gameObject.GetComponent(typeof(Animation)) as Animation;
        if (!_animation)
            Debug.Log("The character you would like to control doesn't have animations. Moving her might look weird.");

        // A missing idle, walk or run clip, or a missing jump clip while canJump is set, nulls
        // _animation and so turns off all animation updates.
        if(!idleAnimation) {
            _animation = null;
            Debug.Log("No idle animation found. Turning off animations.");
        }
        if(!walkAnimation) {
            _animation = null;
            Debug.Log("No walk animation found. Turning off animations.");
        }
        if(!runAnimation) {
            _animation = null;
            Debug.Log("No run animation found. Turning off animations.");
        }
        if(!jumpPoseAnimation && canJump) {
            _animation = null;		
            Debug.Log("No jump animation found and the character has canJump enabled. Turning off animations.");
        }
	}



	/// <summary>
	/// Both objects must be active when looked up, since FindGameObjectWithTag and Find skip
	/// inactive ones. Keeping the references lets OnControllerColliderHit show them again after
	/// they are hidden here.
	/// </summary>
	public void Start () {
        GameOverObject = GameObject.FindGameObjectWithTag("GameOver");
        GameOverObject.SetActive(false);
        adMob = GameObject.Find("AdMob");
        adMob.SetActive(false);
	}

    public void CountDown()
    {
    }

	public void UpdateSmoothedMovementDirection () {

		Transform cameraTransform = Camera.main.transform;
		bool grounded = IsGrounded();
		
		// Forward vector relative to the camera along the x-z plane	
		Vector3 forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;

		// Right vector relative to the camera
		// Always orthogonal to the forward vector
		Vector3 right = new Vector3(forward.z, 0, -forward.x);

        // With v fixed at 0 and h at 1, movingBack is always false and isMoving always true.
        int v = 0;
        int h = 1;

        if (v < -0.2f)
			movingBack = true;
		else
			movingBack = false;
		
		bool wasMoving = isMoving;
        isMoving = Mathf.Abs(h) > 0.1f || Mathf.Abs(v) > 0.1f;
        // moveDirection is kept at unit length and the camera transform preserves length, so
        // targetDirection has length 1 and targetSpeed below starts at 1.
        Vector3 targetDirection = cameraTransform.TransformDirection(moveDirection);
		
		if(grounded == true) {
            // Counts up while grounded and restarts whenever isMoving flips.
            lockCameraTimer += Time.deltaTime;
            if (isMoving != wasMoving)
                lockCameraTimer = 0.0f;

            if (targetDirection != Vector3.zero) {
                // moveSpeed only lerps toward targetSpeed, which is at most 3, so with the default
                // walkSpeed of 12 (threshold 10.8) the direction snaps straight to
                // targetDirection. The RotateTowards branch turns by at most rotateSpeed degrees
                // per second.
                if(moveSpeed < walkSpeed * 0.9f || grounded == false) {
					moveDirection = targetDirection.normalized;
				}
				else {
                
                    moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000.0f);
					moveDirection = moveDirection.normalized;
				}
			}
			
			
			// At a 0.02 s step, 10 × 0.02 = 0.2, so moveSpeed closes a fifth of the gap to
			// targetSpeed each step.
			float curSmooth = speedSmoothing * Time.deltaTime;
			float targetSpeed = Mathf.Min (targetDirection.magnitude, 10.0f);

            // Only a right swipe multiplies targetSpeed by runSpeed and sets Running; otherwise
            // targetSpeed stays 1.
            if (SwipeController.swipeDirection == Swipe.Right)
            {
                targetSpeed *= runSpeed ;
                _characterState = CharacterState.Running;

                runSpeed += Time.deltaTime / 75;
            }
            runSpeed = Mathf.Clamp(runSpeed, 2f, 3f);
                moveSpeed = Mathf.Lerp (moveSpeed, targetSpeed, curSmooth);
		}
		else {
            // In the air, steering builds up inAirVelocity, which FixedUpdate zeroes again on the
            // next grounded step.
            if (jumping)
                lockCameraTimer = 0.0f;
			
			if(isMoving)
				inAirVelocity += targetDirection.normalized * Time.deltaTime * inAirControlAcceleration;
		}
	}
	
	/// <summary>
	/// A jump needs all of these: no jump within jumpRepeatTime, no slide in progress, ground
	/// contact, canJump set, and a request younger than jumpTimeout.
	/// </summary>
	public void ApplyJumping () {
		// Prevent jumping too fast after each other
		if (lastJumpTime + jumpRepeatTime > Time.time)
			return;

        if (isSliding) return;

        if (IsGrounded() && canJump && Time.time < lastJumpButtonTime + jumpTimeout)
        {
            // With the defaults this is sqrt(2 × 0.5 × 20) ≈ 4.47 units per second upward.
            verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
            // SendMessage reaches DidJump on this component, which sets lastJumpButtonTime to -1
            // so the same request cannot trigger again.
            SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
        }
	}
	
	/// <summary>
	/// Returns early in the air, so the slide timer pauses while the player is airborne.
	/// </summary>
	public void ApplySliding () {
        // make sure it will be in ground before sliding
        if (!IsGrounded()) return;
        if (!isSliding) return;
        _characterState = CharacterState.Sliding;

        slideTimer += Time.deltaTime;

        // With slideTimerMax 1 and 0.02 s steps, the slide ends after about 50 grounded steps.
        // isSlideTimeOut then makes FixedUpdate restore the standing capsule.
        if (slideTimer > slideTimerMax)
        {
            Debug.Log("..............Sliding");
            isSliding = false;
            isSlideTimeOut = true;
            slideTimer = 0;
            _characterState = CharacterState.Running;
        }

    }

    /// <summary>
    /// Does nothing while isControllable is false.
    /// </summary>
    public void ApplyGravity()
    {
        if (isControllable)
        {
            // Apply gravity
            bool jumpButton = Input.GetButton("Jump");

            // When we reach the apex of the jump we send out a message
            if (jumping && !jumpingReachedApex && ((verticalSpeed) <= 0.0f))
            {
                // The apex is reached on the first step after a jump at which verticalSpeed is
                // zero or below.
                jumpingReachedApex = true;
                SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
            }

            // When we reach the apex of the slide we send out a message
            if (sliding && !slidingReachedApex && (horizontalSpeed <= 0.0f))
            {
                slidingReachedApex = true;
                SendMessage("DidSlideReachApex", SendMessageOptions.DontRequireReceiver);
            }

            // Ground contact zeroes verticalSpeed, which is why ApplyJumping must run after this
            // call. In the air, falling speed grows by 20 × 0.02 = 0.4 per step with the defaults.
            if (IsGrounded())
                verticalSpeed = 0.0f;
            else
                verticalSpeed -= gravity * Time.deltaTime;
        }
    }
   
    /// <summary>
    /// Solves v² = 2 g h for v; a height of 2 with gravity 20 gives sqrt(80) ≈ 8.94.
    /// </summary>
    public float CalculateJumpVerticalSpeed(float targetJumpHeight) {
		// From the jump height and gravity we deduce the upwards speed 
		// for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}

    /// <summary>
    /// Gives the same result as CalculateJumpVerticalSpeed for the same height.
    /// </summary>
    public float CalculateJumpHorizontalSpeed(float targetJumpHeight)
    {
        // From the jump height and gravity we deduce the upwards speed 
        // for the character to reach at the apex.
        return Mathf.Sqrt(2 * targetJumpHeight * gravity);
    }
	
	/// <summary>
	/// Reached through SendMessage from ApplyJumping.
	/// </summary>
	public void DidJump () {
        playSound(m_jumpAudio);
        jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = transform.position.y;
        // -1 + jumpTimeout lies in the past, which consumes the pending request.
        lastJumpButtonTime = -1;

		_characterState = CharacterState.Jumping;
	}

    public void DidSlide()
    {
        playSound(m_slideAudio);
        sliding = true;
        slidingReachedApex = false;
        lastSlideTime = Time.time;
        lastSlideStartHeight = transform.position.z;
        lastSlideButtonTime = -10;

        _characterState = CharacterState.Sliding;
    }


    public void FixedUpdate() {
        // A zero timeScale pauses the game, so the whole step is skipped.
        if (Time.timeScale == 0)
            return;



        if (!isControllable)
        {	// kill all inputs if not controllable.
            // Zeroes all input axes and buttons for this frame.
            Input.ResetInputAxes();
        }

        if (SwipeController.swipeDirection == Swipe.Up )
        {
            // The request is stored as a time and acted on by ApplyJumping later in this step if
            // the player is grounded.
            jumpPose = RandomJumpPose(jumpPose);

            lastJumpButtonTime = Time.time;
        }

        // A slideTimer of 0 means no slide is running, since ApplySliding resets it only when a
        // slide ends.
        if (SwipeController.swipeDirection == Swipe.Down && slideTimer == 0)
        {
            slideTimer = 0;
            isSliding = true;
            playSound(m_slideAudio);

        }

        if (Input.GetButtonDown("Jump") )   //SPACE
        {
            jumpPose = RandomJumpPose(jumpPose);

            lastJumpButtonTime = Time.time;
        }
        
        // GetKey fires on every step while F is held, keeping slideTimer at 0 and the slide going;
        // the sound plays only as the slide starts.
        if(Input.GetKey(KeyCode.F) )   
        {
            if (!isSliding)
                playSound(m_slideAudio);

            slideTimer = 0;
            isSliding = true;
        }


		// Gravity runs before jumping so the grounded reset of verticalSpeed cannot cancel a jump
		// started in this step.
		UpdateSmoothedMovementDirection();
		
		// Apply gravity
        ApplyGravity();

		// Apply jumping logic
        ApplyJumping();
        // Apply sliding logic
        ApplySliding();

		// Calculate actual motion
		Vector3 movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0) + inAirVelocity;
		movement *= Time.deltaTime;
        // z is replaced by runSpeed without deltaTime scaling, so each step moves 2 to 3 units
        // forward. At 50 steps per second and runSpeed 2.5, that is 125 units per second.
        movement.z = runSpeed ;
        // The static tilt value from TiltCSharp is subtracted directly from this step's x
        // movement.
        movement.x = movement.x - TiltCSharp.iPhoneTILT;
        // Limits the current x to between -13 and 13; because it runs before Move, it bounds where
        // each step starts.
        transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, -13.0f, 13.0f),
       this.transform.position.y, this.transform.position.z);

		// Move the controller
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        // A sliding player uses a 0.22-high capsule centred lower. After a timed-out slide, the
        // 0.44 capsule, its centre and a fixed y position are restored once.
        if (isSliding)
        {
            controller.height = 0.22f;
            controller.center = new Vector3(controller.center.x, -0.16f, controller.center.z);
        }
        else
        {
            if (isSlideTimeOut)
            {
                isSlideTimeOut = false;
                this.transform.position = new Vector3(transform.position.x, 6.296869f, transform.position.z);
                controller.height = 0.44f;
                controller.center = new Vector3(controller.center.x, -0.04f, controller.center.z);
            }
        }
		// These flags feed IsGrounded for the landing check below and for the next step.
		collisionFlags = controller.Move (movement);	
		
		// ANIMATION sector
		if(_animation) {
            // The jump clip plays forward until the apex and then backwards from where it stands;
            // ClampForever holds the end pose instead of looping.
            if (_characterState == CharacterState.Jumping)
            {
                if (!jumpingReachedApex)
                {
                    Debug.Log("! jumping Reach Index  : ");
                    _animation[jumpPoseAnimation.name].speed = jumpAnimationSpeed;
                    _animation[jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                    _animation.CrossFade(jumpPoseAnimation.name);
                }
                else
                {
                    Debug.Log("jumping Reach Index  : ");

                    _animation[jumpPoseAnimation.name].speed = -jumpAnimationSpeed;
                    _animation[jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
                    _animation.CrossFade(jumpPoseAnimation.name);
                }
            }

            // This else pairs only with the Sliding check, so it also runs in the Jumping state,
            // where it crossfades to idle only when the controller is nearly still.
            if (_characterState == CharacterState.Sliding)
            {
                if (!slidingReachedApex)
                {
                    Debug.Log("! Slide Reach Index  : ");
                    _animation[slidePoseAnimation.name].speed = slideAnimationSpeed;
                    _animation[slidePoseAnimation.name].wrapMode = WrapMode.ClampForever;
                    _animation.CrossFade(slidePoseAnimation.name);
                }
                else
                {
                    Debug.Log("Slide Reach Index  : ");
                    _animation[slidePoseAnimation.name].speed = -slideAnimationSpeed;
                    _animation[slidePoseAnimation.name].wrapMode = WrapMode.ClampForever;
                    _animation.CrossFade(slidePoseAnimation.name);
                }
            }
            else
            {
                // A sqrMagnitude below 0.1 means a speed under about 0.32 units per second.
                if (controller.velocity.sqrMagnitude < 0.1f)
                {
                    _animation.CrossFade(idleAnimation.name);

                    _animation[runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, walkMaxAnimationSpeed);
                }
                else
                {
                    if (_characterState == CharacterState.Running)
                    {

                        _animation[runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, runMaxAnimationSpeed);
                        _animation.CrossFade(runAnimation.name);
                    }
                    else if (_characterState == CharacterState.Trotting)
                    {
                        _animation[walkAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, trotMaxAnimationSpeed);
                        _animation.CrossFade(walkAnimation.name);
                    }
                    else if (_characterState == CharacterState.Walking)
                    {
                        _animation[walkAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, walkMaxAnimationSpeed);
                        _animation.CrossFade(walkAnimation.name);
                    }
                }
            }

		}
		// ANIMATION sector
		
		// We are in jump mode but just became grounded
		if (IsGrounded()) {
			lastGroundedTime = Time.time;
			inAirVelocity = Vector3.zero;
			if (jumping) {
				jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public void OnControllerColliderHit(ControllerColliderHit hit) {

        if (hit.collider.gameObject.tag == "Coin")
        {
            Debug.Log("Hit Controller T^ag ...... : " + hit.collider.gameObject.tag);

            CoinCollect.isCoinCollect = true;
        }

        // Crash objects spawn at the player's x and z, with the player effect at y 4.5.
        // Once the game is over, further obstacle contacts before the deferred destroy are ignored.
        if (hit.collider.gameObject.tag == "Obstacle" && !GameM.isGameOver)
        {
            Vector3 temPos;
            temPos.x = this.gameObject.transform.position.x;
            temPos.y = 4.5f;
            temPos.z = this.gameObject.transform.position.z;
            Instantiate(PLayerOnCollision, temPos, this.gameObject.transform.rotation);

            Instantiate(SkateOnCollision, this.gameObject.transform.position, this.gameObject.transform.rotation);
            Destroy(this.gameObject);
            Debug.Log("Hit Obstacles ...... : " + hit.collider.gameObject.tag);
            GameM.isGameOver = true;
            // The ad and game-over objects hidden in Start are shown again through the stored
            // references.
            adMob.SetActive(true);
            GameM.isIntertitialActivate = true;
            GameM.isIntertitialActivate2 = true;
            GameOverObject.SetActive(true);
        }
	}

    public float GetSpeed()
    {
		return moveSpeed;
	}

    public bool IsJumping()
    {
		return jumping;
	}

    public bool IsSliding()
    {
        return sliding;
    }

	/// <summary>
	/// False until the first Move, since collisionFlags starts with no bits set.
	/// </summary>
	public bool IsGrounded() {
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}

	public Vector3 GetDirection() {
		return moveDirection;
	}

	public bool IsMovingBackwards () {
		return movingBack;
	}

	public float GetLockCameraTimer () {
		return lockCameraTimer;
	}

	/// <summary>
	/// Returns true regardless of isMoving.
	/// </summary>
	public bool IsMoving () {
		return true;
	}

	public bool HasJumpReachedApex () {
		return jumpingReachedApex;
	}

    public bool HasSlideReachedApex()
    {
        return slidingReachedApex;
    }

	/// <summary>
	/// For example, last grounded at 10.0 s keeps this true until 10.25 s.
	/// </summary>
	public bool IsGroundedWithTimeout () {
		return lastGroundedTime + groundedTimeout > Time.time;
	}

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor, giving the object the
    /// Player tag that cameraFollowSanta searches for.
    /// </summary>
    public void Reset()
    {
        gameObject.tag = "Player";
    }
    /// <summary>
    /// Holds the string read in Awake; playSound compares it with "True", so any other stored value
    /// mutes sound effects.
    /// </summary>
    object isMusic;
    public bool isJump = false;

    public void playSound(AudioClip audio)
    {
            if ("True".Equals(isMusic))
                AudioSource.PlayClipAtPoint(audio, this.transform.position);
    }

    /// <summary>
    /// The argument is ignored. Range(0, 10) yields 0 to 9, so 7, 8 or 9 (30%) pick pose 2 and the
    /// other seven values pick pose 1.
    /// </summary>
    public int RandomJumpPose(int nParam)
    {
        int n = UnityEngine.Random.Range(0, 10);
        if (n >= 7) nParam = 2; else nParam = 1;
        Debug.Log("JumpPose : "+nParam);
        return nParam;

    }

    /// <summary>
    /// Of these clips, this component plays only the jump and slide ones.
    /// </summary>
    public AudioClip m_fallAudio;
    public AudioClip m_stumbleAudio;

    public AudioClip m_turnAudio;
    public AudioClip m_jumpAudio;
    public AudioClip m_runAudio;
    public AudioClip m_slideAudio;
    public AudioClip m_chingAudio;
    public AudioClip m_explodeAudio;

    public void Main()
    {
        // FixedUpdate fetches the controller again on every step.
        controller = (CharacterController)GetComponent(typeof(CharacterController));

    }
}
