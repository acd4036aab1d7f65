/*
 * A tile that lights once every toggle wired to it is on, and while unlit lets the Denki leave
 * only the way it came in. Toggles call SetState. Transferred sets direction locks from the
 * Denki's arrival direction, and CheckInput skips any locked exit.
 */
using UnityEngine;

public class Bulb : Station
{
    /// <summary>
    /// Number of toggles still off; the bulb is lit only when this is zero.
    /// </summary>
    public int toggleCount;

    public Light bright;
    public Material onColor;
    public Material offColor;
    public MeshRenderer renderizer;

    [HideInInspector]
    public bool state;
    [HideInInspector]
    public bool leftLock;
    [HideInInspector]
    public bool rightLock;
    [HideInInspector]
    public bool topLock;
    [HideInInspector]
    public bool bottomLock;

    private void Start()
    {
        leftLock = rightLock = topLock = bottomLock = false;
    }

    /// <summary>
    /// For example, with toggleCount 2, two SetState(true) calls bring it to 0 and light the bulb;
    /// a later SetState(false) raises it to 1 and turns it off. Values below zero are clamped back
    /// to zero.
    /// </summary>
    public void SetState(bool s)
    {
        if (s) {
            toggleCount --;
        } else {
            toggleCount ++;
        }
        if (toggleCount < 0) {
            toggleCount = 0;
        }
        state = toggleCount == 0;
        renderizer.material = state ? onColor : offColor;
        bright.enabled = state;
    }

    public bool GetState()
    {
        return state;
    }

    /// <summary>
    /// Sets the lit state directly without touching toggleCount, for callers that work out the
    /// state themselves.
    /// </summary>
    public void SetStateSimple(bool s)
    {
        state = s;   
        renderizer.material = state ? onColor : offColor;
        bright.enabled = state;
    }

    public override void CheckInput(Denki d)
    {
        // Input is read only after the current tile's movement has finished and cleared its denki
        // reference.
        if (d.currentPlace.denki == null) {
            float hAxis = Input.GetAxis("Horizontal");
            float vAxis = Input.GetAxis("Vertical");

            if (hAxis < 0 && left != null && !leftLock) {
                left.Transfer(d, "left");
            } else if (hAxis > 0 && right != null && !rightLock) {
                right.Transfer(d, "right");
            } else if (vAxis > 0 && top != null && !topLock) {
                top.Transfer(d, "top");
            } else if (vAxis < 0 && bottom != null && !bottomLock) {
                bottom.Transfer(d, "bottom");
            }
        }
    }

    public override void Transferred()
    {
        // The direction is the way the Denki was moving, so arriving "left" locks left, top and
        // bottom and leaves only right, back the way it came. This override does not call the
        // base, so no energy is added here.
        if (!state) {
            leftLock = rightLock = topLock = bottomLock = false;
            switch (denki.direction) {
                case "left":
                    leftLock = true;
                    topLock = true;
                    bottomLock = true;
                    break;
                case "right":
                    rightLock = true;
                    topLock = true;
                    bottomLock = true;
                    break;
                case "top":
                    topLock = true;
                    leftLock = true;
                    rightLock = true;
                    break;
                case "bottom":
                    bottomLock = true;
                    leftLock = true;
                    rightLock = true;
                    break;
            }
        } else {
            leftLock = rightLock = topLock = bottomLock = false;
        }
    }
}
