using System.Collections;
using UnityEngine;

/// <summary>
/// Camera follow rig attached to the camera object itself. Each frame Update eases position toward
/// player plus offset and rotation toward rotTarget, then adds shakeOffset on top. ChangeMode picks
/// the offset and angle presets. Screenshake is a coroutine that other code starts to fill
/// shakeOffset for a short time and then clear it.
/// </summary>
public class CameraRig : MonoBehaviour {

    public enum Mode { Low, Mid, High, Title }
    protected Mode cameraMode = Mode.Mid;

    public GameObject mainCamera;

    public Transform player;
    public Transform focus;
    public Vector3 offset;
    public Vector3 shakeOffset;
    public Vector3 rotTarget;

    void Awake() {
        if (this.gameObject != null) {
            // The rig moves its own GameObject, so the script must sit on the camera.
            this.mainCamera = this.gameObject;
        } else {
            Debug.Log("Attach camera script to a gameobject, dummy!");
        }
        // Starts at the Mid preset, 5 up, 7 behind and pitched 30 degrees.
        this.ChangeMode(Mode.Mid);
    }

    void Update() {
        Vector3 currentPos = mainCamera.transform.position;
        // player must be assigned before the first frame, or this line throws.
        Vector3 targetPos = (player.transform.position + offset);
        // Each frame covers 20% of the remaining gap, so x going from 0 toward 10 reads 2, then
        // 3.6, then 4.88. The speed depends on frame rate.
        Vector3 smoothedPos = new Vector3(Mathf.Lerp(currentPos.x, targetPos.x, 0.2f), Mathf.Lerp(currentPos.y, targetPos.y, 0.2f), Mathf.Lerp(currentPos.z, targetPos.z, 0.2f));

        // The shake is added after smoothing. The next frame reads it back as the current
        // position, so it blends into the lerp.
        mainCamera.transform.position = smoothedPos + shakeOffset;

        Vector3 currentRot = mainCamera.transform.rotation.eulerAngles;
        // LerpAngle takes the short way round, so going from 350 to 10 crosses 360 rather than
        // sweeping back through 180.
        Vector3 smoothedRot = new Vector3(Mathf.LerpAngle(currentRot.x, rotTarget.x, 0.2f), Mathf.LerpAngle(currentRot.y, rotTarget.y, 0.2f), Mathf.LerpAngle(currentRot.z, rotTarget.z, 0.2f));

        mainCamera.transform.rotation = Quaternion.Euler(smoothedRot);
    }

    public void ChangeMode(Mode mode)
    {
        this.cameraMode = mode;

        switch (cameraMode) {
            case Mode.Low:
                this.offset = new Vector3(0, 2, -5);
                this.rotTarget = new Vector3(10, 0, 0);
                break;
            case Mode.Mid:
                this.offset = new Vector3(0, 5, -7);
                this.rotTarget = new Vector3(30, 0, 0);
                break;
            case Mode.High:
                this.offset = new Vector3(0, 8, -3);
                this.rotTarget = new Vector3(60, 0, 0);
                break;
            case Mode.Title:
                this.offset = new Vector3(0, 10, -5);
                this.rotTarget = new Vector3(-10, 0, 0);
                break;
        }
    }

    public IEnumerator Screenshake(float intensity) {
        for (float i = intensity; i>= 0; i -= Time.deltaTime) {
            // The shake radius starts at intensity and shrinks by deltaTime each frame. At 60 fps
            // a 0.2 shake lasts about 12 frames.
            shakeOffset = (Random.insideUnitSphere * i);
            yield return null;

        }
        // Resets the offset so the camera settles back without a lasting shake.
        shakeOffset = new Vector3(0,0,0);
    }
}
