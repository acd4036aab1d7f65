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

    private static Denki Spark(Tetra place)
    {
        Denki denki = new GameObject("denki").AddComponent<Denki>();
        denki.energy = 10;
        denki.speed = 4;
        denki.energyBar = new GameObject("bar").AddComponent<RectTransform>();
        denki.currentPlace = place;
        return denki;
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
        Denki denki = Spark(row[0]);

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

    [Fact]
    public void UnlitBulbLetsTheSparkBackOutOfEachSideItEnters()
    {
        // A square, a and the bulb above c and d, so the spark reaches the unlit bulb first heading right,
        // then heading up.
        Engine.Clear();
        Tetra a = Tile<Station>(0, 0), bulb = Tile<Bulb>(1, 0), c = Tile<Station>(2, 0), d = Tile<Station>(3, 0);
        a.right = bulb;
        bulb.left = a;
        a.bottom = c;
        c.top = a;
        c.right = d;
        d.left = c;
        d.top = bulb;
        bulb.bottom = d;
        Denki denki = Spark(a);

        foreach ((string axis, int value) in new[] { ("Horizontal", 1), ("Horizontal", -1), ("Vertical", -1),
            ("Horizontal", 1), ("Vertical", 1), ("Vertical", -1) }) {
            Input.SetAxis(axis, value);
            for (int i = 0; i < 20; i++) {
                Engine.RunFrame(1 / 60f);
            }
            Input.SetAxis(axis, 0);
        }

        // Entered from below the second time, the bulb still lets the spark back down.
        Assert.Same(d, denki.currentPlace);
    }
}
