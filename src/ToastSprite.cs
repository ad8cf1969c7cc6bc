/*
 * Eases a text notification toward a target height each frame; Show moves the target to 850 and
 * schedules Hide, which moves it to 1150 after three seconds.
 */
using UnityEngine;

/// <summary>
/// Display a text notification that disappears in 3 seconds.
/// </summary>
public class ToastSprite : MonoBehaviour
{
    public tk2dTextMesh text;
    Vector3 position;
    public float speed = 1f;

    void Awake()
    {
        position = transform.localPosition;
    }

    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, position, Time.deltaTime * speed);
    }

    public void Show(string str)
    {
        // A repeated Show restarts the three-second timer.
        CancelInvoke("Hide");
        text.text = str;
        text.Commit();
        position.y = 850f;
        Invoke("Hide", 3f);
    }

    void Hide()
    {
        position.y = 1150f;
    }
}
