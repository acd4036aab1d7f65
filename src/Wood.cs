/*
 * A junction whose Transferred sends the Denki straight back the way it came.
 */
using UnityEngine;

public class Wood : Node
{
    public Wood()
    {
    }

    private void Start()
    {
    }

    public override void Transferred()
    {
        // This is called from Node.Update after the handoff, so it reads the direction that
        // transfer set and reverses it; no energy is applied here.
        switch (denki.direction) {
            case "left":
                right.Transfer(denki, "right");
                break;
            case "right":
                left.Transfer(denki, "left");
                break;
            case "top":
                bottom.Transfer(denki, "bottom");
                break;
            case "bottom":
                top.Transfer(denki, "top");
                break;
        }
    }
}
