/*
 * Checks two library pieces against fixed inputs and builds no scene. PackingData copies a colour
 * grid, given as width, height and colours row by row, optionally adding a one-cell outline, and
 * compares two such grids. The Saving wrappers keep a colour or vector in PlayerPrefs, with one
 * key per component, such as test.color.g.
 */
using UnityEngine;
using VoxeltoUnity;
using VoxeltoUnity.Saving;
using Xunit;

public class LibraryTests
{
    static Color Grey(float v) => new Color(v, v, v);

    static Color[] Grid() => new[] { Grey(0), Grey(0.1f), Grey(0.2f), Grey(0.3f), Grey(0.4f), Grey(0.5f) };

    [Fact]
    public void PackingCopiesTheGridWithAnOutlineThatRepeatsTheEdge()
    {
        var packed = new PackingData(3, 2, Grid());
        Assert.Equal((5, 4), (packed.Width, packed.Height));
        // Width and height each grow by 2. Each row gets its first and last cell repeated, so (0,
        // 0.1, 0.2) becomes (0, 0, 0.1, 0.2, 0.2), and the top and bottom rows each appear twice.
        Color[] expected =
        {
            Grey(0), Grey(0), Grey(0.1f), Grey(0.2f), Grey(0.2f),
            Grey(0), Grey(0), Grey(0.1f), Grey(0.2f), Grey(0.2f),
            Grey(0.3f), Grey(0.3f), Grey(0.4f), Grey(0.5f), Grey(0.5f),
            Grey(0.3f), Grey(0.3f), Grey(0.4f), Grey(0.5f), Grey(0.5f),
        };
        Assert.Equal(expected, packed.TextureColors);
        Assert.Equal(Grid(), new PackingData(3, 2, Grid(), false).TextureColors);
    }

    [Fact]
    public void SameWithComparesTheSizeAndTheRowsInsideTheBorder()
    {
        var packed = new PackingData(3, 2, Grid());
        Assert.True(packed.SameWith(new PackingData(3, 2, Grid())));
        Color[] other = Grid();
        other[1] = Grey(1);
        Assert.False(packed.SameWith(new PackingData(3, 2, other)));
        // The same six cells read as 2 wide and 3 high do not match, so the size counts as well as
        // the colours.
        Assert.False(packed.SameWith(new PackingData(2, 3, Grid())));
    }

    [Fact]
    public void SavedSettingsReadAndWritePlayerPrefsUnderTheKey()
    {
        var color = new SavingColor("test.color", new Color(0.1f, 0.2f, 0.3f, 0.4f));
        Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.4f), (Color)color);
        color.Value = new Color(1, 0.5f, 0.25f, 1);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("test.color.g", 0));
        Assert.Equal(new Color(1, 0.5f, 0.25f, 1), new SavingColor("test.color", default).Value);

        new SavingVector2("test.v2", default).Value = new Vector2(3, 4);
        Vector2 v2 = new SavingVector2("test.v2", default);
        Assert.Equal((3f, 4f), (v2.x, v2.y));

        PlayerPrefs.SetFloat("test.v3.y", 7);
        // Only y is stored under test.v3, so x and z come from the default passed in.
        Vector3 v3 = new SavingVector3("test.v3", new Vector3(1, 2, 3));
        Assert.Equal((1f, 7f, 3f), (v3.x, v3.y, v3.z));
    }
}
