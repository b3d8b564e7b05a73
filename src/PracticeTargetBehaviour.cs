/*
 * Drives a practice target that can slide back and forth along its local X axis and be knocked
 * flat by rotating its X angle toward -90 degrees. Update runs each frame and picks a step from
 * currentRotationState: it moves toward -90 while dropping, back toward 0 while getting up, and it
 * slides only while the state is Normal. A drop cycles through Dropping, Dropped, GettingUp and
 * Normal. The one-second coroutine started at the bottom of the fall is the only step that moves
 * Dropped to GettingUp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PracticeTargetBehaviour : MonoBehaviour
{
    private enum MoveDirection
    {
        Stationary,
        GoingLeft,
        GoingRight
    }

    public enum RotationState
    {
        Normal,
        Dropping,
        Dropped,
        GettingUp
    }

    public float dropSpeed = 50f;

    public float getUpSpeed = 50f;

    public float movementSpeed = 50f;

    /// <summary>
    /// Sliding is clamped between minX and maxX. Move reverses direction when it reaches either
    /// bound.
    /// </summary>
    private float minX = -2f;

    private float maxX = 4f;
    public bool startWithLeft;
    private Transform targetTransform;
    private bool shouldDrop;
    private float currentX;
    private float moveSign;
    private bool isMoving;
    public bool dontGetUp;
    public RotationState currentRotationState;
    private MoveDirection moveDirection;
    private float currentAngle;

    /// <summary>
    /// Calls are ignored while the target is getting up. Sliding pauses because Move runs only in
    /// the Normal state.
    /// </summary>
    public void StartDrop()
    {
        if (currentRotationState != RotationState.GettingUp)
        {
            shouldDrop = true;
            currentRotationState = RotationState.Dropping;
            moveDirection = MoveDirection.Stationary;
        }
    }

    private IEnumerator GetUpAfterDelay()
    {
        yield return new WaitForSeconds(1f);
        currentRotationState = RotationState.GettingUp;
    }

    /// <summary>
    /// Each frame lowers the angle by dropSpeed times deltaTime. At the default speed of 50, the
    /// fall from 0 to -90 takes 1.8 seconds.
    /// </summary>
    public void Drop()
    {
        currentAngle -= dropSpeed * Time.deltaTime;
        currentAngle = Mathf.Clamp(currentAngle, -90f, 0f);
        targetTransform.localEulerAngles = new Vector3(currentAngle, targetTransform.localEulerAngles.y, targetTransform.localEulerAngles.z);
        // The clamp pins the angle at exactly -90, so this check fires once. Clearing shouldDrop
        // keeps Update from calling Drop again.
        if (currentAngle <= -90f)
        {
            StartCoroutine(GetUpAfterDelay());
            currentRotationState = RotationState.Dropped;
            shouldDrop = false;
        }
    }

    private void Move()
    {
        currentX += movementSpeed * moveSign * Time.deltaTime;
        currentX = Mathf.Clamp(currentX, minX, maxX);
        targetTransform.localPosition = new Vector3(currentX, targetTransform.localPosition.y, targetTransform.localPosition.z);
        // Exact comparison works because Clamp returns the bound itself. For example, at x 3.9
        // moving right at speed 50 with a frame time of 0.02, the new x of 4.9 clamps to 4, and
        // the direction turns negative.
        if (currentX == minX)
        {
            moveSign = 1f;
        }
        else if (currentX == maxX)
        {
            moveSign = -1f;
        }
    }

    public void GetUp()
    {
        // While dontGetUp is set, the angle never reaches 0, so the target stays in GettingUp and
        // later StartDrop calls are ignored.
        if (!dontGetUp)
        {
            currentAngle += getUpSpeed * Time.deltaTime;
            currentAngle = Mathf.Clamp(currentAngle, -90f, 0f);
            targetTransform.localEulerAngles = new Vector3(currentAngle, targetTransform.localEulerAngles.y, targetTransform.localEulerAngles.z);
            if (currentAngle >= 0f)
            {
                currentRotationState = RotationState.Normal;
            }
        }
    }

    private void Start()
    {
        targetTransform = this.transform;
        currentX = targetTransform.localPosition.x;
        // A positive moveSign moves toward maxX, so startWithLeft begins the slide to the right.
        if (startWithLeft)
        {
            moveSign = 1f;
        }
        else
        {
            moveSign = -1f;
        }
        if (isMoving)
        {
            StartMove();
        }
        else
        {
            moveDirection = MoveDirection.Stationary;
        }
        // A target set to Dropped before Start begins a fresh fall from angle 0, because
        // currentAngle starts at 0.
        if (currentRotationState == RotationState.Dropped)
        {
            StartDrop();
        }
    }

    public void StartMove()
    {
        isMoving = true;
        if (Mathf.Sign(moveSign) == 1f)
        {
            moveDirection = MoveDirection.GoingRight;
        }
        else if (Mathf.Sign(moveSign) == -1f)
        {
            moveDirection = MoveDirection.GoingLeft;
        }
    }

    private void Update()
    {
        if ((currentRotationState == RotationState.Normal || currentRotationState == RotationState.Dropping) && shouldDrop)
        {
            Drop();
        }
        else if (currentRotationState == RotationState.GettingUp)
        {
            GetUp();
        }
        if (currentRotationState == RotationState.Normal && isMoving)
        {
            Move();
        }
    }
}
