using System.Collections;
using UnityEngine;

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
            this.mainCamera = this.gameObject;
        } else {
            Debug.Log("Attach camera script to a gameobject, dummy!");
        }
        // Every camera starts in Mid mode.
        this.ChangeMode(Mode.Mid);
    }

    void Update() {
        Vector3 temp = mainCamera.transform.position;
        // Needs player assigned; the camera follows it at the current mode's offset.
        Vector3 test = (player.transform.position + offset);
        // Closes 20% of the remaining gap each frame: a gap of 10 becomes 8, then 6.4. The speed
        // depends on frame rate.
        Vector3 temp2 = new Vector3(Mathf.Lerp(temp.x, test.x, 0.2f), Mathf.Lerp(temp.y, test.y, 0.2f), Mathf.Lerp(temp.z, test.z, 0.2f));

        // The shake is added after smoothing. The next frame smooths from the shaken position.
        mainCamera.transform.position = temp2 + shakeOffset;

        Vector3 temp3 = mainCamera.transform.rotation.eulerAngles;
        Vector3 test2 = rotTarget;
        // LerpAngle takes the short way round, so 350° easing toward 10° passes through 0°. Plain
        // Lerp would sweep through 180°.
        Vector3 temp4 = new Vector3(Mathf.LerpAngle(temp3.x, test2.x, 0.2f), Mathf.LerpAngle(temp3.y, test2.y, 0.2f), Mathf.LerpAngle(temp3.z, test2.z, 0.2f));

        mainCamera.transform.rotation = Quaternion.Euler(temp4);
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
                // A negative pitch tilts the camera upward.
                this.rotTarget = new Vector3(-10, 0, 0);
                break;
        }
    }

    /// <summary>
    /// Shake radius falls linearly from intensity to 0 over intensity seconds. At 0.2 and 60 fps
    /// that is about 12 frames.
    /// </summary>
    public IEnumerator Screenshake(float intensity) {
        float _i = intensity;
        for (float i = _i; i>= 0; i -= Time.deltaTime) {
            shakeOffset = (Random.insideUnitSphere * i);
            yield return null;

        }
        shakeOffset = new Vector3(0,0,0);
    }
}
