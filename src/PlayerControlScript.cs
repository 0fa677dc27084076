/*
 * Turns mouse movement or a one-finger drag into camera look. EventSystem drag callbacks turn each
 * pointer move into a direction, and Update adds it to two accumulated angles, clamps them and
 * rebuilds the camera rotation from the one saved in Start. GC.isGamePaused stops all turning, and
 * fire and reload presses go to the weapon controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;

public class PlayerControlScript : MonoBehaviour
{

    //Rotation

    private float rotationX;
    private float rotationY;
    private float rotAverageX;
    private float rotAverageY;

    private Quaternion originalPlayerRotation;
    private Quaternion originalCameraRotation;

    [Header("View Variables")]
    public float mouseSensitivityX = 15;
    public float mouseSensitivityY = 15;
    public float touchSensitivityX = 15;
    public float touchSensitivityY = 15;

    public float minimumX = -360;
    public float maximumX = 360;

    public float minimumY = -60;
    public float maximumY = 60;

    private List<float> rotArrayX = new List<float>();
    private List<float> rotArrayY = new List<float>();

    public float frameCounter = 20;
    [Space(15)]
    public Camera hudCamera;

    public Transform t_camera;

    public tk2dUIItem touchArea;

    public bool useMouse;
    bool isFiring;
    public Camera gameCamera;
    public WeaponController weaponController;

    private Vector2 direction = Vector2.zero;
    private Vector2 lastDirection = Vector2.zero;
    private Vector2 startPos = Vector2.zero;
    private Vector2 curPos = Vector2.zero;

    //EventSystem data
    private PointerEventData pointerEvent;
    /// <summary>
    /// -404 marks that no pointer owns the drag; OnEndDrag puts it back.
    /// </summary>
    private int movementPointerId = -404;
    private bool hasDragStarted;

    void Start()
    {
        originalPlayerRotation = transform.localRotation;
        originalCameraRotation = t_camera.localRotation;
    }

    private void OnEnable()
    {
        touchArea.OnDown += OnDown;
        touchArea.OnUp += OnUp;
    }

    private void OnDisable()
    {
        touchArea.OnDown -= OnDown;
        touchArea.OnUp -= OnUp;
    }

    public void resetSettings()
    {
        gameCamera.fieldOfView = 60;
    }

    private void OnDown()
    {
        startPos = Methods.screenToWorld(hudCamera, touchArea.Touch.position);
    }

    private void OnUp()
    {
        startPos = curPos = direction = Vector3.zero;
    }

    #region Movement
    public void OnBeginDrag(BaseEventData data)
    {
        // While one finger drags, another finger's drag is ignored; only the pointer id stored
        // here feeds OnDrag.
        if (hasDragStarted) return;

        pointerEvent = (PointerEventData)data;
        hasDragStarted = true;
        movementPointerId = pointerEvent.pointerId;
        startPos = Methods.screenToWorld(gameCamera, pointerEvent.position);
    }

    public void OnDrag(BaseEventData data)
    {
        pointerEvent = (PointerEventData)data;
        if (pointerEvent.pointerId != movementPointerId)
            return;

        curPos = Methods.screenToWorld(gameCamera, pointerEvent.position);

        // startPos moves up to curPos after each event, so direction covers only the movement
        // since the previous drag event.
        direction = Methods.getDirection(curPos, startPos);
        startPos = curPos;
    }

    public void OnEndDrag(BaseEventData data)
    {
        movementPointerId = -404;
        hasDragStarted = false;
        startPos = curPos = direction = lastDirection = Vector3.zero;
    }
    #endregion

    public void OnFireDown()
    {
        GC.isFireDown = true;
        weaponController.OnFireStart();
    }

    public void OnFireUp()
    {
        GC.isFireDown = false;
        weaponController.OnFireEnd();
    }

    public void OnReloadClicked()
    {
        weaponController.OnReload();
    }

    public void SwapFun()
    {
        StoreRecord.SwithButton = 1;
    }

    void Update()
    {
        // Returning early keeps the accumulated angles, so looking resumes from the same view.
        if (GC.isGamePaused) return;

        rotAverageY = 0f;
        rotAverageX = 0f;

        if(useMouse)
        {
            //Only Work on PC/Editor
            rotationY += Input.GetAxis("Mouse Y") * mouseSensitivityY;
            // Mouse axes already give per-frame movement, so no Time.deltaTime factor is applied.
            rotationX += Input.GetAxis("Mouse X") * mouseSensitivityX;
        }
        else
        {
            //Mobile controls
            if (lastDirection == direction) //stop rotation if the values do not change
                direction = Vector3.zero;

            // A direction acts on the frame it appears; if no drag event changes it, the next
            // frame finds it equal to lastDirection and clears it, so turning stops when the
            // finger stops. Example: direction.x 0.5, sensitivity 15, deltaTime 0.02 adds 0.15
            // degrees.
            rotationY += direction.y * (touchSensitivityY * Time.deltaTime);
            rotationX += direction.x * (touchSensitivityX * Time.deltaTime);

            lastDirection = direction;
        }

        rotationY = Methods.ClampAngle(rotationY, minimumY, maximumY);
        rotationX = Methods.ClampAngle(rotationX, minimumX, maximumX);

        // Both turns are composed onto the rotation saved in Start, so zero angles give the
        // starting view.
        Quaternion xQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);

        //Camera Rotation
        t_camera.localRotation = originalCameraRotation * yQuaternion * xQuaternion;
    }
}
