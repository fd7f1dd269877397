using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour {
	[System.NonSerialized]
	public bool inputJump = false;
	[System.NonSerialized]
	public Vector3 inputMoveDirection = Vector3.zero;
	[System.NonSerialized]
	public float inputJumpUpTimestamp = -1;
	[System.NonSerialized]
	public float inputJumpDownTimestamp = -1;
	[System.NonSerialized]
	public float speedBoostRatio = 1;

	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public CharacterMotorJumping jumping = new CharacterMotorJumping();
	public CharacterMotorMovingPlatform movingPlatform = new CharacterMotorMovingPlatform();
	public CharacterMotorSliding sliding = new CharacterMotorSliding();

	[System.NonSerialized]
	public bool grounded = true;
	[System.NonSerialized]
	public Vector3 groundNormal = Vector3.zero;

	private CharacterController controller;

	public AnimationCurve teleportGravityMultiplier = default(AnimationCurve);
	[HideInInspector]
	public int teleportsUsedInAir = 0;

	public float capsuleVerticalOffsetToCylinder = 0f;

	int notCharacterLayer;
	int notCharacterLayerWithoutSquish;
	public float currentEdgeProximityAlpha;
	private float lostFootingTimestamp = -1;
	public float edgeProximityAlpha;
	public float goodJumpTimestamp = -1;
	public float goodJumpValue = 0;

	void Awake()
	{
		// Masks of every layer except the listed ones.
		notCharacterLayer =~(1 << LayerMask.NameToLayer ("CharacterCollision") 
			| 1 << LayerMask.NameToLayer ("Projectile"));
		notCharacterLayerWithoutSquish =~(1 << LayerMask.NameToLayer ("CharacterCollision") 
			| 1 << LayerMask.NameToLayer ("Projectile") 
			| 1 << LayerMask.NameToLayer ("DoNotSquish"));
		controller = GetComponent<CharacterController>();
	}

	Vector3 calculateGravity()
	{
		// Doubles world gravity, scaled by the curve at the number of teleports used in air. With
		// gravity -9.81 and a curve value of 1, y is -19.62.
		return Physics.gravity * teleportGravityMultiplier.Evaluate(teleportsUsedInAir) * 2;
	}

	void syncPlatformPoints()
	{
		// Anchor is the centre of the capsule's lower sphere. Center.y 1, height 2 and radius 0.5
		// put it 0.5 above the transform.
		movingPlatform.activeGlobalPoint = transform.position + Vector3.up * (controller.center.y - controller.height*0.5f + controller.radius);
		movingPlatform.activeLocalPoint = movingPlatform.activePlatform.transform.InverseTransformPoint(movingPlatform.activeGlobalPoint);
		movingPlatform.activeGlobalRotation = transform.rotation;
		movingPlatform.activeLocalRotation = Quaternion.Inverse(movingPlatform.activePlatform.transform.rotation) * movingPlatform.activeGlobalRotation;

	}

	void analyzeHit(RaycastHit hit)
	{
		var isSquidge = hit.point == Vector3.zero && hit.distance == 0;
		var p = hit.collider.isTrigger || isSquidge ? transform.position : hit.point;
		CollisionRule.reportCollision("CharacterControllerCustom", this.gameObject, hit.collider.gameObject, p, hit.normal);
		
		// Make sure we are really standing on a straight platform
		// Not on the underside of one and not falling down from it either!
		if (hit.normal.y > groundNormal.y)
		{
			groundNormal = hit.normal;
			movingPlatform.hitPlatform = hit.collider.GetComponent<Platform>();
			movement.hitGround = hit.collider.gameObject;
			movement.hitGroundEdge = hit.collider.gameObject.GetComponent<EdgeProximity>();
			movement.hitPoint = p;
		}

		
		movement.frameVelocity = Vector3.zero;
	}

	void FixedUpdate() {
		Vector3 velocity = movement.velocity;

		velocity = ApplyInputVelocityChange(velocity);
		velocity = ApplyGravityAndJumping (velocity);
		

		// Moving platform support
		if (MoveWithPlatform())
		{
			Vector3 newGlobalPoint = movingPlatform.activePlatform.transform.TransformPoint(movingPlatform.activeLocalPoint);
			Vector3 moveDistance = (newGlobalPoint - movingPlatform.activeGlobalPoint);
			if (moveDistance != Vector3.zero) {
				controller.Move(moveDistance);
			}
			
			Quaternion newGlobalRotation = movingPlatform.activePlatform.transform.rotation * movingPlatform.activeLocalRotation * Quaternion.Inverse(movingPlatform.activeGlobalRotation);
			// Only yaw is transferred. eulerAngles.y lies in [0,360), so 350 rotates by the same
			// amount as -10.
			float rotationDiff = newGlobalRotation.eulerAngles.y;
			if (rotationDiff != 0.0f) {
				transform.Rotate(0, rotationDiff, 0);
			}
		}

		// Save lastPosition for velocity calculation.
		Vector3 lastPosition = transform.position;

		// We always want the movement to be framerate independent.  
		Vector3 currentMovementOffset = velocity * Time.deltaTime;

		// Find out how much we need to push towards the ground to avoid loosing grouning
		// when walking down steep stairs.
		var stepOffset = Mathf.Max(controller.stepOffset, new Vector3(currentMovementOffset.x, 0, currentMovementOffset.z).magnitude);
		if (grounded) {
			currentMovementOffset -= stepOffset * Vector3.up;
		}
			
		// Reset variables that will be set by collision function
		movingPlatform.hitPlatform = null;
		movement.hitGround = null;
		movement.hitGroundEdge = null;
		// Cleared before Move() because OnControllerColliderHit runs during Move() and refills
		// these. A groundNormal still at zero afterwards means no upward-facing contact this step.
		groundNormal = Vector3.zero;
		
		// Move our character!
		movement.collisionFlags = controller.Move(currentMovementOffset);

		// Move() sets no collision flags when it touched nothing, even though a grounded move is
		// pushed down by stepOffset. In that case the rest of the intended offset, measured from
		// lastPosition, is applied again.
		bool isSquidge = movement.collisionFlags == CollisionFlags.None;

		// Catching the case when the controller rarely doesn't figure we are on a platform.
		if (isSquidge)
		{
			// Repeat the remainder of the intended move, measured from the position before the move.
			var squidgeRepairoffset = new Vector3(lastPosition.x + currentMovementOffset.x - this.transform.position.x, 
				lastPosition.y + currentMovementOffset.y - this.transform.position.y,
				lastPosition.z + currentMovementOffset.z - this.transform.position.z);

			var diff = lastPosition - this.transform.position;
			// A jump of more than about 31.6 units (sqrt 1000) in a single step puts the character
			// back at lastPosition.
			if (diff.sqrMagnitude > 1000) // Too big of a hop, overtime.
			{	
				transform.position = lastPosition;
				Debug.Log("NOTE(Bratenex): Blocking giant jump in position for no apparent reason.");
			}
			else if ( squidgeRepairoffset.magnitude > 0.000001f)
			{
				// Even the tiniest remaining offsets are applied.
				movement.collisionFlags = controller.Move(squidgeRepairoffset);
			}	
		}

		movement.lastHitPoint = movement.hitPoint;

		// Moving platforms support
		if (movingPlatform.activePlatform != movingPlatform.hitPlatform)
		{
			movingPlatform.activePlatform = movingPlatform.hitPlatform;
			if (movingPlatform.activePlatform != null)
			{
				syncPlatformPoints();
			}
		}

		if (movingPlatform.activePlatform != null)
		{
			// Per-second velocity of the anchor point, taken from the platform's current and
			// previous transforms.
			movingPlatform.platformVelocity = (
				movingPlatform.activePlatform.transform.localToWorldMatrix.MultiplyPoint3x4(movingPlatform.activeLocalPoint) 
				- movingPlatform.activePlatform.previousLocalToWorldMatrix.MultiplyPoint3x4(movingPlatform.activeLocalPoint)
				) / Time.deltaTime;
		}
		else
		{
			movingPlatform.platformVelocity = Vector3.zero;
		}

		// We adjust the velocity to make sure we don't drop to quickly
		// But only if we actually want to correct the velocity
		
		Vector3 notVerticalVelocity = new Vector3(velocity.x, 0, velocity.z);
		movement.velocity = (transform.position - lastPosition) / Time.deltaTime;
		Vector3 realHorizontalVelocity = new Vector3(movement.velocity.x, 0, movement.velocity.z);
		if (notVerticalVelocity == Vector3.zero) {
			movement.velocity = new Vector3(0, movement.velocity.y, 0);
		}
		else {
			// Fraction of the intended horizontal velocity actually achieved, clamped to 0..1.
			// Intended (10,0,0) with actual (5,0,3) gives 0.5, so (5,0,0) is stored. Blocked
			// movement slows the character, and being pushed never adds speed.
			float realSpeed = Vector3.Dot(realHorizontalVelocity, notVerticalVelocity) / notVerticalVelocity.sqrMagnitude;
			movement.velocity = notVerticalVelocity * Mathf.Clamp01(realSpeed) + movement.velocity.y * Vector3.up;
		}

		// Vertical movement fell short of the intended amount by more than 0.001.
		if (movement.velocity.y < velocity.y - 0.001) {
			if (movement.velocity.y < 0) {
				// Something is forcing the CharacterController down faster than it should.
				// Ignore this
				movement.velocity.y = velocity.y;
			}
			else {
				// The upwards movement of the CharacterController has been blocked.
				// This is treated like a ceiling collision - stop further jumping here.
				jumping.jumpActivatedTimestamp = -1;
			}
		}
			
		// We were grounded but just loosed grounding
		bool isSteep = (groundNormal.y <= 0.01f);
		if (grounded && isSteep)
		{
			grounded = false;
			
			// Send a OnFall message, just in case...
			lostFootingTimestamp = Time.time;
			movement.frameVelocity = movingPlatform.platformVelocity;
			// Leaving the ground keeps the platform's momentum. The push-down by stepOffset is
			// then undone so the fall starts smoothly.
			movement.velocity += movingPlatform.platformVelocity;
			SendMessage("OnFall", SendMessageOptions.DontRequireReceiver);

			// We pushed the character down to ensure it would stay on the ground if there was any.
			// But there wasn't so now we cancel the downwards offset to make the fall smoother.
			transform.position += stepOffset * Vector3.up;
		}
		// We were falling and are now grounded
		else if (!grounded && !isSteep)
		{
			// Hitting the ceiling ends an active jump.
			if (jumping.jumpActivatedTimestamp > 0 && (movement.collisionFlags & CollisionFlags.Above) != 0)
			{
				jumping.jumpActivatedTimestamp = -1;
			}

			// On ground holding a SteepMarker, when no jump is active, a sides-only contact also
			// counts as landing if the slope is too steep.
			bool landsOnMarkedGround = movement.collisionFlags != CollisionFlags.Sides || TooSteep();
			bool landsOnGround = movement.collisionFlags != CollisionFlags.Sides;
			// hitGround is never null here: !isSteep needs groundNormal.y > 0.01, and groundNormal
			// is only set together with hitGround.
			bool hasSteepMarker = jumping.jumpActivatedTimestamp < 0 && movement.hitGround.GetComponentInChildren<SteepMarker>() != null;

			if (hasSteepMarker ? landsOnMarkedGround : landsOnGround)
			{
				SendMessage("OnLand", new object[] { movement.hitGround, velocity.y }, SendMessageOptions.DontRequireReceiver);
				grounded = true;
				lostFootingTimestamp = -1;
				// Removes the platform velocity inherited at take-off, so it isn't carried on
				// after landing.
				movement.velocity -= movement.frameVelocity;
				movement.frameVelocity = Vector3.zero;
			}
		}

		// Moving platforms support
		if (MoveWithPlatform())
		{
			// Use the center of the lower half sphere of the capsule as reference point.
			// This works best when the character is standing on moving tilting platforms. 
			movingPlatform.activeGlobalPoint = transform.position + Vector3.up * (controller.center.y - controller.height*0.5f + controller.radius);
			movingPlatform.activeLocalPoint = movingPlatform.activePlatform.transform.InverseTransformPoint(movingPlatform.activeGlobalPoint);
			movingPlatform.activeGlobalRotation = transform.rotation;
			movingPlatform.activeLocalRotation = Quaternion.Inverse(movingPlatform.activePlatform.transform.rotation) * movingPlatform.activeGlobalRotation;
		}

		float yOffset = 0.95f;
		float squishPercent = 0.05f;
		Vector3 offset = (Vector3.up * controller.height * 0.5f) * yOffset;
		// Core overlap test: the capsule endpoints sit at 95% of the half height and the radius is
		// 5% of the controller radius. With height 2 and radius 0.5 that is ±0.95 and 0.025. Only
		// solid geometry intruding deep into the body triggers a level restart, and triggers and
		// DoNotSquish colliders are ignored.
		bool wouldbeSquished = Physics.CheckCapsule(transform.position - offset, transform.position + offset, controller.radius * squishPercent, notCharacterLayerWithoutSquish,
			QueryTriggerInteraction.Ignore);
		if (wouldbeSquished)
		{
			if (Game.currentLevel == 24 || Game.currentLevel == 32 || Game.currentLevel == LevelMetadata.ENDLESS_MODE_LEVEL)
			{
				Debug.Log ("HACK(Bratenex): Squish was specificly disabled on this level!");
			}
			else {
				Debug.Log ("NOTE(Bratenex): Squished! Or possible error. Restarting the level.");
				SendMessage("OnSquish", SendMessageOptions.DontRequireReceiver);
				Game.startLevel(Game.currentLevel);
			}
		}

		
	}
	float cubicCurve(float f1, float f2, float t)
	{
		float r = 1 - t;
		// Cubic Bezier from 0 to 1 with control values f1 and f2. At t 0.5 it gives
		// 0.375·(f1+f2)+0.125.
		return 3*r*r*t*f1 + 3*r*t*t*f2 + t*t*t;
	}
	void Update()
	{
	}
	
	Vector3 ApplyInputVelocityChange (Vector3 velocity)
	{	 
		Vector3 desiredVelocity;
		if (grounded && TooSteep()) {
			// The direction we're sliding in
			desiredVelocity = new Vector3(groundNormal.x, 0, groundNormal.z).normalized;
			// Find the input movement direction projected onto the sliding direction
			var projectedMoveDir = Vector3.Project(inputMoveDirection, desiredVelocity);
			// Add the sliding direction, the spped control, and the sideways control vectors
			desiredVelocity = desiredVelocity + projectedMoveDir * sliding.speedControl + (inputMoveDirection - projectedMoveDir) * sliding.sidewaysControl;
			// Multiply with the sliding speed
			desiredVelocity *= sliding.slidingSpeed;
		}
		else {
			// Find desired velocity
			Vector3 rotatedInputMovementDirection = transform.InverseTransformDirection(inputMoveDirection);
			float maxSpeed = MaxSpeedInDirection(rotatedInputMovementDirection);
			if (grounded)
			{
				// Positive when moving uphill. The default curve gives full speed downhill and on
				// flat ground, and zero at 90° uphill.
				float angle = Mathf.Asin(movement.velocity.normalized.y) * Mathf.Rad2Deg;
				maxSpeed *= movement.slopeSpeedMultiplier.Evaluate(angle);
				maxSpeed *= 1.015f;// forward/backward speed buff
			}

			// At or above maxFallSpeed, vertical speed lowers max speed by at most 1.5%.
			float fallAmount = 1f-Mathf.Clamp01(((Mathf.Abs(movement.velocity.y)/movement.maxFallSpeed)))*0.015f;
			maxSpeed *= fallAmount;
			
			desiredVelocity = transform.TransformDirection(rotatedInputMovementDirection * maxSpeed * speedBoostRatio);
		}

		// Adjust for expected moving platform velocity change
		desiredVelocity += movement.frameVelocity;
		
		// Disable vertical velocit
		desiredVelocity.y = 0;
			
		if (grounded)
		{
			// Adjust direction to align with ground
			var horiAxis = Vector3.Cross(Vector3.up, desiredVelocity);
			// Cross(up, v) is horizontal and perpendicular to v. Crossing it with the normal gives
			// v's direction within the ground plane, and the original speed is kept.
			desiredVelocity = Vector3.Cross(horiAxis, groundNormal).normalized * desiredVelocity.magnitude;
		}
		else
		{
			// Limit gravity
			velocity.y = 0;
		}
		
		// Enforce max velocity change
		float maxVelocityChange = GetMaxAcceleration(grounded) * Time.deltaTime;
		Vector3 velocityChangeVector = (desiredVelocity - velocity);
		if (velocityChangeVector.sqrMagnitude > maxVelocityChange * maxVelocityChange) {
			velocityChangeVector = velocityChangeVector.normalized * maxVelocityChange;
		}
		velocity += velocityChangeVector;


		if (grounded)
		{
			// When going uphill, the CharacterController will automatically move up by the needed amount.
			// Not moving it upwards manually prevent risk of lifting off from the ground.
			// When going downhill, DO move down manually, as gravity is not enough on steep hills.
			velocity.y = Mathf.Min(velocity.y, 0);
		}
		
		return velocity;
	}
	
	Vector3 ApplyGravityAndJumping (Vector3 velocity)
	{
		if(jumping.jumpActivatedTimestamp > 0)
		{
			if(grounded || !inputJump)
			{
				jumping.jumpActivatedTimestamp = -1.0f;
			}
		}

		if (grounded) {
			velocity.y = Mathf.Min(0, velocity.y) + (calculateGravity().y * Time.deltaTime);
		}
		else
		{
			velocity.y = movement.velocity.y + (calculateGravity().y * Time.deltaTime);
			
			if(jumping.jumpActivatedTimestamp > 0.0f)
			{
				// Time the extra upward push lasts. With extraHeight 4.1 and 6.26 units/s it is
				// about 0.65 s. Releasing jump or landing ends it sooner, which gives the variable
				// height.
				float jumpTime = jumping.extraHeight / CalculateJumpVerticalSpeed (jumping.baseHeight);
				float t = Time.time - jumping.jumpActivatedTimestamp;
				if (t < jumpTime) {
					velocity += jumping.jumpDir * -calculateGravity().y * Time.deltaTime;
				}
				else
				{
					jumping.jumpActivatedTimestamp = -1.0f;
				}
			}
		}

		// jumpDownTimeId stores the press that started the last jump, so one press never starts
		// two jumps.
		if(jumping.jumpActivatedTimestamp < 0.0f && jumping.jumpDownTimeId != inputJumpDownTimestamp)
		{
			// We have not jumped yet.
			// Did we see the button go down recently?
			// Or are in "bunny hop recovery"?
			bool jumpVirtualDown = !inputJump && (Time.time - inputJumpUpTimestamp) < 0.2f;

			// How long have we lost footing for determining proximity
			var timeSinceLostFooting = Time.time - lostFootingTimestamp;
			bool fallingShortlyAgo = timeSinceLostFooting < -1f;


			// OK, so we are going to jump now. Do it!
			if((grounded && (inputJump || jumpVirtualDown)) || fallingShortlyAgo)
			{
				goodJumpTimestamp = Time.time;
				goodJumpValue = edgeProximityAlpha;
				jumping.jumpDownTimeId = inputJumpDownTimestamp;
				lostFootingTimestamp = -1;
				grounded = false;
				jumping.jumpActivatedTimestamp = Time.time;

				if(TooSteep()) {
					// Slerp from straight up towards the ground normal: 0 jumps vertically, 1
					// jumps along the normal.
					jumping.jumpDir = Vector3.Slerp(Vector3.up, groundNormal, jumping.steepPerpAmount);

				}
				else {
					jumping.jumpDir = Vector3.Slerp(Vector3.up, groundNormal, jumping.perpAmount);

				}

				velocity.y = 0;
				velocity += jumping.jumpDir * CalculateJumpVerticalSpeed (jumping.baseHeight);
				
				// Add margin because there is a delay for event propogation of fall
				if (timeSinceLostFooting < -1f) {
					velocity += Vector3.up * (-calculateGravity().y * timeSinceLostFooting);
				}
				

				movement.frameVelocity = movingPlatform.platformVelocity;
				velocity += movingPlatform.platformVelocity;
				
				SendMessage("OnJump", SendMessageOptions.DontRequireReceiver);
			}
		}


		// The upper bound rises to the platform's upward speed so riding a fast lift isn't capped.
		velocity.y = Mathf.Clamp(velocity.y, -movement.maxFallSpeed, Mathf.Max(movement.maxFallSpeed, movement.frameVelocity.y));
		
		return velocity;
	}


	private void printColliders(Collider[] colliders)
	{
		string s = string.Empty;
		foreach(var collider in colliders)
		{
			s += collider.gameObject.name + " ";
		}
		Debug.Log(s);
	}

	void OnControllerColliderHit(ControllerColliderHit hit) {
		Vector3 n = hit.normal;
		// Only upward-facing contacts update the ground. Within one Move() the last such contact
		// wins.
		if (n.y > 0)
		{
			groundNormal = hit.normal;
			movingPlatform.hitPlatform = hit.collider.GetComponent<Platform>();
			movement.lastHitGround = movement.hitGround = hit.collider.gameObject;
			movement.hitGroundEdge = hit.collider.gameObject.GetComponent<EdgeProximity>();
			movement.hitPoint = hit.point;
		}
		// Any contact clears the per-frame platform velocity.
		movement.frameVelocity = Vector3.zero;
	}
	
	public float calculateEdgeDistance()
	{
		var ep = movement.hitGroundEdge;
		if (!ep) {
			return -1;	
		}

		Vector3 bestPoint = movement.hitPoint;
		
		float best = float.MaxValue;

		// Horizontal checks
		for (int i = 0; i < ep.edges.Length; i += 3)
		{
			var e1 = ep.gameObject.transform.TransformPoint(ep.edges[i]);
			var e2 = ep.gameObject.transform.TransformPoint(ep.edges[i+1]);

			var dir = (e2 - e1).normalized;
			// Vector3.Lerp clamps t, so the nearest point stays on the segment.
			var segPoint = Vector3.Lerp(e1, e2, Vector3.Dot (dir, bestPoint - e1) / (e2 - e1).magnitude);

			var norm = ep.gameObject.transform.TransformDirection(ep.edges[i+2]);
			var dot = Vector3.Dot(bestPoint - segPoint, norm);
			
			// Only edges with the point on their inner side count. If none does, the result is
			// sqrt(float.MaxValue), about 1.8e19, not -1.
			bool behind = dot <= 0;

			// Point is behind the edge
			if (behind)
			{
				float sqrDist = (bestPoint-segPoint).sqrMagnitude;
				best = Mathf.Min (best, sqrDist);

			}
		}

		// Returns -1 without an EdgeProximity on the ground.
		return Mathf.Sqrt(best);
	}

	// This allows the system to predict the edge distance of a moving character.
	public float calculateEdgeDistanceComplex(float secondsIntoFuture = 0)
	{
		var ep = movement.hitGroundEdge;
		if (!ep) {
			return -1;	
		}

		Vector3 bestPoint = movement.hitPoint;
		Vector3 bestPointFuture = movement.hitPoint + movement.velocity * secondsIntoFuture;

		float best = float.MaxValue;
		float futureBest = float.MaxValue;
		int futureEdge = -1;

		RaycastHit hit;
		var c = ep.gameObject.GetComponent<Collider>();
		// A downward ray from 1 unit above the predicted point, 2 units long. If it still hits
		// this collider, the character is treated as staying on it.
		var castedRay = c.Raycast(new Ray(bestPointFuture + this.transform.up, -this.transform.up), out hit, 2f);
		
		// Horizontal checks
		for (int i = 0; i < ep.edges.Length; i += 3)
		{
			var e1 = ep.gameObject.transform.TransformPoint(ep.edges[i]);
			var e2 = ep.gameObject.transform.TransformPoint(ep.edges[i+1]);

			var dir = (e2 - e1).normalized;

			var norm = ep.gameObject.transform.TransformDirection(ep.edges[i+2]);

			var inverseLength = 1f / (e2 - e1).magnitude;
			
			float alphaNow = Vector3.Dot(dir, bestPoint - e1) * inverseLength;

			// Edges the current point doesn't project onto are skipped.
			if (alphaNow >= 0f && alphaNow <= 1f) // Make sure the current point projects onto the segment.
			{
				var segPoint = Vector3.Lerp(e1, e2, alphaNow); // Which point on te segment would have been currently closest.

				var dot = Vector3.Dot(bestPoint - segPoint, norm);
				
				bool behind = dot <= 0;

				if (behind)
				{
					float sqrDist = (bestPoint-segPoint).sqrMagnitude;
					best = Mathf.Min (best, sqrDist);
					
					if (!castedRay)
					{
						// See if our character is going to be airborne in the future.
						var alphaFuture = Vector3.Dot(dir, bestPointFuture - e1) * inverseLength;
						var futureSegPoint = Vector3.Lerp(e1, e2, alphaFuture);
						var futureDot = Vector3.Dot(bestPointFuture - futureSegPoint, norm);
						if (futureDot > 0)
						{
							// Airborne in the future.
							var firstPathTail = sqrDist;
							
							if (firstPathTail < futureBest)
							{
								futureBest = firstPathTail;
								futureEdge = i;
							}
						}
					}
				}
			}
		}

		// Returns -1 unless some edge will be crossed within secondsIntoFuture while leaving the
		// collider. The result is the current distance to the nearest such edge.
		if (futureEdge != -1)
		{
			best = futureBest;
		}
		else
		{
			return -1;
		}

		return Mathf.Sqrt(best);
	}

	bool MoveWithPlatform () {
		return (
			grounded
			&& movingPlatform.activePlatform != null
			);
	}
	
	float GetMaxAcceleration (bool grounded) {
		// Maximum acceleration on ground and in air
		if (grounded)
			return movement.maxGroundAcceleration;
		else
			return movement.maxAirAcceleration;
	}

	float CalculateJumpVerticalSpeed (float targetJumpHeight) {
		// From the jump height and gravity we deduce the upwards speed 
		// for the character to reach at the apex.
		return Mathf.Sqrt(2 * targetJumpHeight * Mathf.Abs(calculateGravity().y));
	}
	
	bool IsSliding () {
		return (grounded && sliding.enabled && TooSteep());
	}
	
	bool TooSteep () {
		// Steep when the normal's y is at most cos(slopeLimit). For 45° the bound is about 0.707.
		return (groundNormal.y <= Mathf.Cos(controller.slopeLimit * Mathf.Deg2Rad));
	}
	
	float MaxSpeedInDirection (Vector3 desiredMovementDirection) {
		if (desiredMovementDirection == Vector3.zero) {
			return 0;
		}
		else {
			// We support more control in forwards direction than backwards directions / sideways, 
			// so computer that ratio here so we can scale the desiredMoveDirection vector to compensate
			float zAxisEllipseMultiplier = (desiredMovementDirection.z > 0 ? movement.maxForwardSpeed : movement.maxBackwardsSpeed) / movement.maxSidewaysSpeed;
			
			// We restrict the vector to the left/right, and the forward/backwards elliptical orthodrome around the character.
			Vector3 temp = new Vector3(desiredMovementDirection.x, 0, desiredMovementDirection.z / zAxisEllipseMultiplier).normalized;
			float maxSpeed = new Vector3(temp.x, 0, temp.z * zAxisEllipseMultiplier).magnitude * movement.maxSidewaysSpeed;

			return maxSpeed;
		}
	}
	
	public void RotateVelocity(Quaternion rotation)
	{
		movement.velocity = rotation * movement.velocity;
		movement.frameVelocity = rotation * movement.frameVelocity;
	}
	
	public void SetVelocity (Vector3 velocity) {
		grounded = false;
		movement.velocity = velocity;
		// Unlike SetVelocityFrame, this velocity stays after landing.
		movement.frameVelocity = Vector3.zero;
		SendMessage("OnExternalVelocity", SendMessageOptions.DontRequireReceiver);
	}

	public void SetVelocityFrame(Vector3 velocity)
	{
		grounded = false;
		movement.velocity = velocity;
		// Stored as frameVelocity too, so it keeps feeding the desired velocity until a contact
		// clears it, and is subtracted on landing.
		movement.frameVelocity = velocity;
		SendMessage("OnExternalVelocityFrame", SendMessageOptions.DontRequireReceiver);
	}

	[System.Serializable]
	public class CharacterMotorMovement {
		// The maximum horizontal speed when moving
		public float maxForwardSpeed = 10.0f;
		public float maxSidewaysSpeed = 10.0f;
		public float maxBackwardsSpeed = 10.0f;

		public AnimationCurve slopeSpeedMultiplier = new AnimationCurve(new Keyframe(-90, 1), new Keyframe(0, 1), new Keyframe(90, 0));

		// The maximum horizontal acceleration for getting up to speed
		public float maxGroundAcceleration = 30.0f;
		public float maxAirAcceleration = 20.0f;
		
		// The maximum downwards speed
		public float maxFallSpeed = 20.0f;
		
		// The last collision flags returned from controller.Move
		[System.NonSerialized]
		public CollisionFlags collisionFlags; 
				
		// We will keep track of the movement from last frame
		[System.NonSerialized]
		public Vector3 velocity = Vector3.zero;
		[System.NonSerialized]
		public Vector3 frameVelocity = Vector3.zero;
		[System.NonSerialized]
		public GameObject lastHitGround = null;
		[System.NonSerialized]
		public GameObject hitGround = null;
		[System.NonSerialized]
		public EdgeProximity hitGroundEdge = null;
		[System.NonSerialized]
		public Vector3 hitPoint = Vector3.zero;
		[System.NonSerialized]
		public Vector3 lastHitPoint = new Vector3(Mathf.Infinity, 0, 0);
	}
	
	[System.Serializable]	
	public class CharacterMotorJumping {
		// How high do we jump when pressing jump and letting go immediately
		public float baseHeight = 1.0f;
		
		// We add extraHeight units (meters) on top when holding the button down longer while jumping
		public float extraHeight = 4.1f;
		
		[System.NonSerialized]
		public Vector3 jumpDir = Vector3.up;
		[System.NonSerialized]
		public float jumpActivatedTimestamp = -1f;
		/// <summary>
		/// Starts at negative infinity so it matches no press timestamp before the first jump.
		/// </summary>
		[System.NonSerialized]
		public float jumpDownTimeId = float.NegativeInfinity;

		// We will jump perpendicular to this surface vector. 
		// By default we jump straight up.
		public float perpAmount;

		// How much the character jumps when sliding downhill and not pressing jump
		// 0 means a fully 45 degrees angled jump and 1 means no angle based adjustment
		public float steepPerpAmount = 0.5f;
		
	}
		
	[System.Serializable]
	public class CharacterMotorMovingPlatform {
		// Moving platform support
		[System.NonSerialized]
		public Platform hitPlatform;
		[System.NonSerialized]
		public Platform activePlatform;

		[System.NonSerialized]
		public Vector3 activeLocalPoint;
		[System.NonSerialized]
		public Vector3 activeGlobalPoint;
		[System.NonSerialized]
		public Quaternion activeLocalRotation;
		[System.NonSerialized]
		public Quaternion activeGlobalRotation;
		[System.NonSerialized]
		public Vector3 platformVelocity;
	}
		
	[System.Serializable]
	public class CharacterMotorSliding {
		// Does this character slide on too steep surfaces?
		public bool enabled = true;
				
		// How fast does this character slide?
		public float slidingSpeed = 15;
		
		// How much can the player control the sliding direction?
		// If the value is 0.5 the player can slide sideways with half the speed of the downwards sliding speed.
		public float sidewaysControl = 1.0f;
		
		// How much can the player influence the sliding speed?
		// If the value is 0.5 the player can speed the sliding up to 150% or slow it down to 50%.
		public float speedControl = 0.4f;
	}
}
