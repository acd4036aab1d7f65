/*
 * A resting tile: Update slides an arriving Denki into place, applies Transferred and then
 * releases it, and CheckInput lets the player move to any neighbour with the axis input.
 */
using UnityEngine;

public class Station : Tetra
{
    private void Start()
    {
        
    }

    private void Update()
    {
        if (denki != null) {
            time += Time.deltaTime * denki.speed;
            denki.transform.position = Vector3.Lerp(startPoint, endPoint, time);

            if (time >= 1) {
                time = 1;
                denki.transform.position = endPoint;
                // Setting denki to null afterwards is what opens the guard in CheckInput below.
                Transferred();
                denki = null;
            }
        }
    }

    public override void CheckInput(Denki d)
    {
		if (d.currentPlace.denki == null) {
            float hAxis = Input.GetAxis("Horizontal");
            float vAxis = Input.GetAxis("Vertical");

            // Horizontal input wins over vertical, so with both axes held the Denki goes left or
            // right.
            if (hAxis < 0 && left != null) {
                left.Transfer(d, "left");
            } else if (hAxis > 0 && right != null) {
                right.Transfer(d, "right");
            } else if (vAxis > 0 && top != null) {
                top.Transfer(d, "top");
            } else if (vAxis < 0 && bottom != null) {
                bottom.Transfer(d, "bottom");
            }
        }
    }
}
