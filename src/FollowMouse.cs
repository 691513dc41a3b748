using UnityEngine;
using DG.Tweening;

/// <summary>
/// While enabled, the object follows the pointer. Held over "rect" for 60 frames, it brings the
/// next button in once.
/// </summary>
public class FollowMouse : MonoBehaviour
{
    void Update()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(point.x, point.y, transform.position.z);

        Bounds zone = GameObject.Find("rect").GetComponent<Renderer>().bounds;
        if (point.x > zone.min.x && point.y > zone.min.y && point.x < zone.max.x && point.y < zone.max.y)
        {
            // Counted once per frame over the zone, as Drag counts the lambs.
            GameManager.Instance.CountRay++;

            if (GameManager.Instance.CountRay >= 60 && GameManager.Instance.Raycast == 0)
            {
                GameManager.Instance.Raycast = 1;
                GameObject.Find("next").transform.DOMoveX(4f, 1f).SetDelay(0.2f);
            }
        }
    }
}
