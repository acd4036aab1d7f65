/*
 * A conductor that moves the Denki through without player input: after it arrives, the wire passes
 * it to the neighbour in the same direction and then applies its own energy.
 */
using UnityEngine;

public class Wire : Tetra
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

                // If there is no neighbour in that direction, no transfer happens.
                if (denki.direction == "left" && left != null) {
                    left.Transfer(denki, "left");
                } if (denki.direction == "right" && right != null) {
                    right.Transfer(denki, "right");
                } if (denki.direction == "top" && top != null) {
                    top.Transfer(denki, "top");
                } if (denki.direction == "bottom" && bottom != null) {
                    bottom.Transfer(denki, "bottom");
                }

                // As in Node, the energy is applied after the handoff.
                Transferred();
                denki = null;
            }
        }
    }
}
