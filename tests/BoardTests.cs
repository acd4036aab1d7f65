using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BoardTests
{
    private static Tetra Tile<T>(float x, int energy) where T : Tetra, new()
    {
        GameObject o = new GameObject(typeof(T).Name);
        o.transform.position = new Vector3(x, 0, 0);
        T tile = o.AddComponent<T>();
        tile.energy = energy;
        return tile;
    }

    [Fact]
    public void RightHeldOneFrameCarriesTheSparkOverBothWiresToTheStation()
    {
        Engine.Clear();
        Tetra[] row = { Tile<Battery>(0, 10), Tile<Wire>(1, -1), Tile<Wire>(2, -1), Tile<Station>(3, 0) };
        for (int i = 1; i < row.Length; i++) {
            row[i - 1].right = row[i];
            row[i].left = row[i - 1];
        }
        Denki denki = new GameObject("denki").AddComponent<Denki>();
        denki.energy = 10;
        denki.speed = 4;
        denki.energyBar = new GameObject("bar").AddComponent<RectTransform>();
        denki.currentPlace = row[0];

        Input.SetAxis("Horizontal", 1);
        Engine.RunFrame(1 / 60f);
        Input.SetAxis("Horizontal", 0);
        for (int i = 0; i < 120; i++) {
            Engine.RunFrame(1 / 60f);
        }

        Assert.Same(row[3], denki.currentPlace);
        Assert.Equal(3f, denki.transform.position.x);
        Assert.Equal(8, denki.energy);
    }
}
