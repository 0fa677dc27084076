using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Helpers shared by the scripts: scene loading, a wait in scaled time and view math.
/// </summary>
public static class Methods
{
    public static void loadScene(int index)
    {
        SceneManager.LoadScene(index);
    }

    /// <summary>
    /// Waits that many seconds of scaled time, so a pause holds it.
    /// </summary>
    public static IEnumerator timerRoutine(float seconds)
    {
        float elapsed = 0;
        while (elapsed < seconds)
        {
            elapsed += Time.deltaTime;
            yield return null;
        }
    }

    public static Vector2 screenToWorld(Camera camera, Vector2 screenPosition)
    {
        return camera.ScreenToWorldPoint(screenPosition);
    }

    public static Vector2 getDirection(Vector2 cur, Vector2 start)
    {
        return cur - start;
    }

    /// <summary>
    /// Wraps an angle that went past -360 or 360 back by one turn, then clamps it to min and max.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }

    public static float Round(float value, int digits)
    {
        return (float)Math.Round(value, digits);
    }
}
