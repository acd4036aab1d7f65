/*
 * A junction tile that, once the Denki arrives, picks the next tile from the player's input.
 * Without usable input it keeps going straight or turns. It animates the arrival like the other
 * tiles, then hands the Denki on before applying this tile's energy.
 */
using UnityEngine;

public class Node : Tetra
{
    private void Start()
    {
        
    }

    private void Update()
    {
        // time runs from 0 to 1 at speed units per second, so a speed of 2 takes half a second.
        if (denki != null) {
            time += Time.deltaTime * denki.speed;
            denki.transform.position = Vector3.Lerp(startPoint, endPoint, time);

            if (time >= 1) {
                time = 1;
                denki.transform.position = endPoint;

                float hAxis = Input.GetAxis("Horizontal");
                float vAxis = Input.GetAxis("Vertical");

                // Vertical input is checked before horizontal, and turning back is refused: a
                // Denki moving "top" cannot go "bottom".
                if (top != null && vAxis > 0 && denki.direction != "bottom") {
                    top.Transfer(denki, "top");
                } else if (bottom != null && vAxis < 0 && denki.direction != "top") {
                    bottom.Transfer(denki, "bottom");
                } else if (left != null && hAxis < 0 && denki.direction != "right") {
                    left.Transfer(denki, "left");
                } else if (right != null && hAxis > 0 && denki.direction != "left") {
                    right.Transfer(denki, "right");
                } else {
                    // With no accepted input, the Denki continues straight. If that way is closed
                    // it turns, trying left before right when moving vertically and top before
                    // bottom when moving horizontally. If no neighbour fits, no transfer happens.
                    switch (denki.direction) {
                        case "top":
                            if (top != null) {
                                top.Transfer(denki, "top");
                            } else if (left != null) {
                                left.Transfer(denki, "left");
                            } else if (right != null) {
                                right.Transfer(denki, "right");
                            }
                            break;
                        case "right":
                            if (right != null) {
                                right.Transfer(denki, "right");
                            } else if (top != null) {
                                top.Transfer(denki, "top");
                            } else if (bottom != null) {
                                bottom.Transfer(denki, "bottom");
                            }
                            break;
                        case "bottom":
                            if (bottom != null) {
                                bottom.Transfer(denki, "bottom");
                            } else if (left != null) {
                                left.Transfer(denki, "left");
                            } else if (right != null) {
                                right.Transfer(denki, "right");
                            }
                            break;
                        case "left":
                            if (left != null) {
                                left.Transfer(denki, "left");
                            } else if (top != null) {
                                top.Transfer(denki, "top");
                            } else if (bottom != null) {
                                bottom.Transfer(denki, "bottom");
                            }
                            break;
                    }
                }

                // This runs after the handoff, so the energy change and any respawn apply while
                // the Denki already belongs to the next tile; clearing denki then ends this tile's
                // update.
                Transferred();
                denki = null;
            }
        }
    }
}
