/*
 * A checkpoint tile: on arrival it zaps, sets the Denki's energy to this tile's value and becomes
 * the Denki's respawn point.
 */
using UnityEngine;

public class Battery : Station
{
    public Audio audio;

    private void Start()
    {
        
    }

    public override void Transferred()
    {
        audio.Zap();
        denki.energy = energy;
        denki.checkpoint = this;
    }
}
