/*
 * Drag handler that pans its own transform across the country fight map, and only once the map
 * viewer reports viewMoveInit.
 */
using UnityEngine;
public class CaneraMove : DraggableItem
{
    public Transform boyT;
    public CountryFightMapViewer MapView;

    private void OnDrag(Vector2 delta)
    {
        if (MapView.viewMoveInit)
        {
            // Subtracting delta moves the view opposite to the drag, and the result is clamped to
            // ±346 in x and ±286 in y, so an x of 400 becomes 346.
            transform.localPosition -= (Vector3)delta;
            Vector3 pos = transform.localPosition;

            if (pos.x > 346)
            {
                pos.x = 346;
            }
            else if (pos.x < -346)
            {
                pos.x = -346;
            }

            if (pos.y > 286)
            {
                pos.y = 286;
            }
            else if (pos.y < -286)
            {
                pos.y = -286;
            }
            transform.localPosition = pos;
        }
    }
}
