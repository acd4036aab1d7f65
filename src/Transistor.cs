/*
 * A bulb that a Fire1 press lights for good, clearing its exit locks and hiding the coil, without
 * changing toggleCount.
 */
using UnityEngine;

public class Transistor : Bulb
{
    public GameObject coil;
    
	private void Start()
    {
		
	}

    public override void CheckInput(Denki d)
    {
        base.CheckInput(d);

        if (Input.GetButtonDown("Fire1")) {
            SetStateSimple(true);
            leftLock = rightLock = topLock = bottomLock = false;
            coil.SetActive(false);
        }
    }
}
