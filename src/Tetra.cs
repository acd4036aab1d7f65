/*
 * The base tile of the grid, linked to up to four neighbours. Transfer starts moving the Denki
 * onto this tile; each subclass's Update advances time and calls Transferred on arrival.
 */
using UnityEngine;

public class Tetra : MonoBehaviour
{
    /// <summary>
    /// Progress of the current move, from 0 to 1.
    /// </summary>
    [HideInInspector]
    public float time;
    [HideInInspector]
    public Vector3 startPoint;
    [HideInInspector]
    public Vector3 endPoint;
    [HideInInspector]
    public Denki denki;
    [HideInInspector]
    public string direction;

    public Tetra left;
    public Tetra right;
    public Tetra top;
    public Tetra bottom;
    public int energy;

    private void Start()
    {
		
	}

    public virtual void CheckInput(Denki d)
    {
    }

    public virtual void Transfer(Denki d, string dir)
    {
        startPoint = d.transform.position;
        endPoint = transform.position;
        d.currentPlace = this;
        d.direction = dir;
        denki = d;
        time = 0;
    }

    public virtual void Transferred()
    {
        // A tile's energy can be negative. For example, a Denki with 3 energy entering a -5 tile
        // drops to -2, which is clamped to 0 and triggers a respawn.
        denki.energy += energy;

        if (denki.energy < 0) {
            denki.energy = 0;
        }

        if (denki.energy == 0) {
            denki.Respawn();
        }
    }
}
