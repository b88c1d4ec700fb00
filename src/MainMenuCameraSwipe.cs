/*
 * Drags this object along one axis, x or y when upDown is set, by touch, then lets it glide to a
 * stop with damping. Each frame, Update runs DetectSwipe unless MainMenuButton.buttonClicked is
 * set. The touch handlers store the drag offset in swipeVelocity and apply it, and
 * TouchAfterMovement decays it while no drag is in progress. Any move that would leave the
 * minDistance to maxDistance range is dropped on that axis. Every applied move is also raised
 * through onCameraSwipe. The position is saved to PlayerPrefs on disable and restored on later
 * enables.
 */
using UnityEngine;

public class MainMenuCameraSwipe : MonoBehaviour
{

    public delegate void OnCameraSwipe(Vector3 velocity);
    public event OnCameraSwipe onCameraSwipe;

    private Vector3 firstPressPos;
    private Vector3 swipeVelocity;

    [SerializeField]
    private Camera mainCam;

    [SerializeField]
    private bool upDown;

    [SerializeField]
    private float maxDistance;
    [SerializeField]
    private float minDistance;

    [SerializeField]
    private float dampSpeed = 0.01f;

    [SerializeField]
    private float maxSpeed = 100;

    private bool isSwiping;

    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads. It stays true until the
    /// first OnDisable, so the first enable keeps the scene's own position.
    /// </summary>
    static bool firstTimeStarted = true;

    /// <summary>
    /// The x position is restored only when the saved value is non-zero, and PlayerPrefs.GetFloat
    /// returns 0 for a missing key. The y position is restored unconditionally once
    /// firstTimeStarted is false.
    /// </summary>
    private void OnEnable()
    {
        if (!upDown && !firstTimeStarted)
        {
            if (PlayerPrefs.GetFloat("MenuXPosition") != 0)
            {
                Vector3 newPos = transform.position;
                newPos.x = PlayerPrefs.GetFloat("MenuXPosition");
                transform.position = newPos;
            }
        }
        else
            if (!firstTimeStarted)
        {
            Vector3 newPos = transform.position;
            newPos.y = PlayerPrefs.GetFloat("MenuYPosition");
            transform.position = newPos;
        }
    }

    /// <summary>
    /// Saves only the axis this instance moves along, so the next OnEnable can restore it.
    /// </summary>
    private void OnDisable()
    {
        if (!upDown)
            PlayerPrefs.SetFloat("MenuXPosition", transform.position.x);
        else
            PlayerPrefs.SetFloat("MenuYPosition", transform.position.y);

        if (firstTimeStarted)
            firstTimeStarted = false;
    }

    private void Update()
    {
        if (MainMenuButton.buttonClicked == false)
            DetectSwipe();
    }

    public void DetectSwipe()
    {
        // Only the first touch is read, and since each handler checks a different phase, at most
        // one of them acts in a frame.
        if (Input.touches.Length > 0)
        {
            OnTouchBegin();
            OnTouch();
            OnTouchEnded();
        }
        // Runs every frame even with no touches, so the glide continues after the finger lifts.
        TouchAfterMovement();
    }

    private void OnTouchBegin()
    {
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            // The press point is converted to world space with a z of 0, and OnTouch measures
            // every later drag against this point.
            firstPressPos = mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
        }
    }

    private void OnTouchEnded()
    {
        if (Input.GetTouch(0).phase == TouchPhase.Ended)
            isSwiping = false;
    }

    private void OnTouch()
    {
        if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            isSwiping = true;

            // The velocity is the press point minus the current point, so it points against the
            // finger. For example, a press at world x 2 dragged to x 3 gives -1, and that whole
            // offset is applied on every Moved frame.
            if (firstPressPos != mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0)))
            {
                //create vector from the two points
                swipeVelocity =  firstPressPos - mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0)) ;

            }
            else
            {
                // Vector2.zero converts implicitly to a zero Vector3. Returning here skips the
                // move and the event.
                swipeVelocity = Vector2.zero;
                return;
            }

            if (swipeVelocity != Vector3.zero)
            {
                if (upDown)
                {
                    // A move that would leave the range is zeroed rather than clamped to the edge,
                    // and the other axis is zeroed so movement stays on one axis.
                    if (transform.position.y + swipeVelocity.y > maxDistance || transform.position.y + swipeVelocity.y < minDistance)
                        swipeVelocity.y = 0;
                    swipeVelocity.x = 0;
                }
                else
                {
                    if (transform.position.x + swipeVelocity.x > maxDistance || transform.position.x + swipeVelocity.x < minDistance)
                        swipeVelocity.x = 0;
                    swipeVelocity.y = 0;
                }

                transform.position += swipeVelocity;

                if (onCameraSwipe != null)
                    onCameraSwipe(swipeVelocity);
            }
        }
    }

    private void TouchAfterMovement()
    {
        //set up condition for only when they stop swiping and where is not equal to 0
        if (!isSwiping)
        {
            // Runs only when not dragging, including the frame a touch ends, so the glide starts
            // from the last drag offset.
            if (swipeVelocity != Vector3.zero)
            {
                //set up the damping accelaration
                if (upDown)
                {
                    // The speed is first capped at plus or minus maxSpeed, then shrunk by
                    // dampSpeed each frame, and it snaps to 0 once inside plus or minus dampSpeed.
                    // With dampSpeed 0.01, a velocity of 0.035 goes to 0.025, then 0.015, then
                    // 0.005, then 0.
                    if (swipeVelocity.y > dampSpeed)
                    {
                        if (swipeVelocity.y > maxSpeed)
                            swipeVelocity.y = maxSpeed;
                        swipeVelocity.y -= dampSpeed;
                    }
                    else if (swipeVelocity.y < -dampSpeed)
                    {
                        if (swipeVelocity.y < -maxSpeed)
                            swipeVelocity.y = -maxSpeed;

                        swipeVelocity.y += dampSpeed;
                    }
                    else
                    {
                        swipeVelocity.y = 0;
                    }

                    // The range check runs after damping, so a glide that would leave the range
                    // stops at once.
                    if (transform.position.y + swipeVelocity.y > maxDistance || transform.position.y + swipeVelocity.y < minDistance)
                        swipeVelocity.y = 0;
                }
                else
                {
                    if (swipeVelocity.x > dampSpeed)
                    {
                        if (swipeVelocity.x > maxSpeed)
                            swipeVelocity.x = maxSpeed;
                        swipeVelocity.x-= dampSpeed;
                    }
                    else if (swipeVelocity.x < -dampSpeed)
                    {
                        if (swipeVelocity.x < -maxSpeed)
                            swipeVelocity.x = -maxSpeed;
                        swipeVelocity.x += dampSpeed;
                    }
                    else
                    {
                        swipeVelocity.x = 0;
                    }

                    if (transform.position.x + swipeVelocity.x > maxDistance || transform.position.x + swipeVelocity.x < minDistance)
                        swipeVelocity.x = 0;

                }

                //apply swipe velocity to the position
                transform.position += swipeVelocity;

                // Fires even when the velocity has just been zeroed, so listeners can receive a
                // zero vector on the last frame.
                if (onCameraSwipe != null)
                    onCameraSwipe(swipeVelocity);

            }
        }
    }



}
