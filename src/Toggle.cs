/*
 * A station where each Fire1 press flips a switch, recolours it, plays the lever animation and
 * reports the new state to a linked bulb.
 */
using UnityEngine;

public class Toggle : Station
{
    public Bulb bulb;
    public Material onColor;
    public Material offColor;
    public MeshRenderer renderizer;
    public bool reverse;

    public Animator lever;

    private bool state;

    private void Start()
    {
        // Kept off until the first press so the lever does not animate at start.
        lever.enabled = false;
    }

    public override void CheckInput(Denki d)
    {
        base.CheckInput(d);

        if (Input.GetButtonDown("Fire1")) {
            state = !state;
            renderizer.material = state ? onColor : offColor;

            lever.enabled = true;
            lever.SetBool("toggle", !state);

            // With reverse set, turning the switch on calls SetState(false), which raises the
            // bulb's count of toggles still needed.
            if (reverse) {
                bulb.SetState(!state);
            } else {
                if (bulb != null) {
                    bulb.SetState(state);
                }
            }
        }
    }
}
