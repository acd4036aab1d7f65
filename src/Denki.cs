/*
 * The player's spark: each frame it hands input to the tile it sits on and rescales the energy
 * bar, and when its energy runs out it returns to its last checkpoint.
 */
using UnityEngine;

public class Denki : MonoBehaviour
{
    [HideInInspector]
    public string direction;

    public int energy;
    public float speed;
    public RectTransform energyBar;
    public Tetra currentPlace;
    public Battery checkpoint;
    public Audio audio;

    private void Start()
    {
        // The bar is full width at 25 energy; 50 energy gives a scale of 2.
        energyBar.localScale = new Vector3(energy / 25f, 1, 1);
    }

    private void Update()
    {
        currentPlace.CheckInput(this);
        energyBar.localScale = new Vector3(energy / 25f, 1, 1);
    }

    public void Respawn()
    {
        energy = checkpoint.energy;
        transform.position = checkpoint.transform.position;
        // Clearing the old tile's reference stops that tile's movement update from moving the
        // Denki any further.
        currentPlace.denki = null;
        currentPlace = checkpoint;
        audio.Zap();
    }
}
