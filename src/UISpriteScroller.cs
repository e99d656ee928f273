using UnityEngine;

/// <summary>
/// Slides its object (the cloud strip) sideways at a steady speed, stepping back one width each
/// time it has moved that far, so the clouds drift without end. Stop holds it where it is.
/// </summary>
public class UISpriteScroller : MonoBehaviour
{
    public float speed = 10f;
    public float width = 1024f;

    private bool _scrolling = true;

    public void StartScroll()
    {
        _scrolling = true;
    }

    public void Stop()
    {
        _scrolling = false;
    }

    public void Update()
    {
        if (!_scrolling)
        {
            return;
        }
        Vector3 l_position = transform.localPosition;
        l_position.x -= speed * Time.deltaTime;
        if (l_position.x <= -width)
        {
            l_position.x += width;
        }
        transform.localPosition = l_position;
    }
}
