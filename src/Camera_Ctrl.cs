using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Handles camera shake and a saved two-state zoom toggle.
/// </summary>
public class Camera_Ctrl : MonoBehaviour
{
    public new Camera camera;
    public static Camera_Ctrl instance;
    public static bool startShake = false;
    public static float seconds = 0f;
    public static bool started = false;
    public static float quake = 0.2f;
    private Vector3 camPOS;
    public GameObject tiaoyueAndfangun;
    public bool a;
    
    void Start()
    {
        instance = this;
        // The saved value (0 when none is saved) picks a, and dang then applies the saved view.
        if(Save.Instance.load_Suofang().Equals("0"))
        {
            a = false;
        }
        else
        {
            a = true;
        }
        camera = GetComponent<Camera>();
        dang();
       // camPOS is the rest position that shake offsets from; call UpdatecamPos after moving the
       // camera or shaking will snap it back.
       camPOS = transform.localPosition;
    }
    public void UpdatecamPos()
    {
        camPOS = transform.localPosition;
    }
    void LateUpdate()
    {
        if (startShake)
        {
            transform.localPosition = camPOS + Random.insideUnitSphere * quake;
        }
        // The coroutine starts from LateUpdate because ShakeFor is static and cannot start one
        // itself.
        if (started)
        {
            // Stops the earlier shake's timer, so that it cannot end this shake early.
            StopAllCoroutines();
            StartCoroutine(WaitForSecond(seconds));
            started = false;
        }
    }

    /// <summary>
    /// duration is in seconds and radius is the shake radius; a new call while shaking restarts
    /// the timer.
    /// </summary>
    public static void ShakeFor(float duration, float radius)
    {
        seconds = duration;
        started = true;
        startShake = true;
        quake = radius;
    }
    IEnumerator WaitForSecond(float duration)
    {
        yield return new WaitForSeconds(duration);
        startShake = false;
        transform.localPosition = camPOS;
    }

    /// <summary>
    /// Toggles between orthographic size 8 and 6, moving tiaoyueAndfangun to match and saving 1 or
    /// 0 for the new state.
    /// </summary>
    public void dang()
    {
        if (a)
        {
            camera.DOOrthoSize(8, 0.2f);
            tiaoyueAndfangun.transform.DOLocalMoveX(521, 0.3f);
            a = false;
            Save.Instance.save_Suofang(1);
        }
        else
        {
            a = true;
            camera.DOOrthoSize(6, 0.2f);
            tiaoyueAndfangun.transform.DOLocalMoveX(829, 0.3f);
            Save.Instance.save_Suofang(0);
        }
    }
}
