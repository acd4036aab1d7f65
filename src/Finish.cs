/*
 * A goal tile that combines two bulbs into a third and starts the heart animation when the Denki
 * reaches it.
 */
using UnityEngine;

public class Finish : Station
{
    public Bulb bulbA;
    public Bulb bulbB;
    public Bulb bulbC;
    public Animator heart;

    private void Start()
    {
        
    }

    private void FixedUpdate()
    {
        // Acts as an AND gate: bulbA lights only while both bulbB and bulbC are lit.
        bulbA.SetStateSimple(bulbB.GetState() && bulbC.GetState());
        
    }

    public override void Transferred()
    {
        heart.SetBool("beating", true);
    }

    /// <summary>
    /// Left empty, so the Denki cannot leave this tile.
    /// </summary>
    public override void CheckInput(Denki d)
    {
        
    }
}
