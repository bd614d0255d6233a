// The layout helpers and the sorting-layer scripts, on the phone's 720x1280 screen with the game's
// camera (orthographic size 14, at z -10).
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh scene through Scene, so the camera exists before the helpers under test
/// run, and then checks where those helpers moved their objects.
/// </summary>
public class LayoutTests
{
    /// <summary>
    /// Creates a GameObject named after the component type and sets its position before adding the
    /// component, so the script already sees the start position when it runs.
    /// </summary>
    static T Placed<T>(Vector3 start) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.position = start;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Starts the game and sets the reported dpi, then registers and loads a scene whose builder
    /// adds the main camera first and the caller's objects after it; the single Engine.Step lets
    /// the loaded scripts act before any assertion reads a position.
    /// </summary>
    static void Scene(System.Action build, float dpi = 320)
    {
        Game.Start();
        Screen.dpi = dpi;
        Engine.RegisterScene("Layout", () =>
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>().orthographicSize = 14;
            build();
        });
        Engine.LoadScene("Layout");
        Engine.Step();
    }

    /// <summary>
    /// Positions count as equal when they lie within a thousandth of a unit of each other.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"{expected} != {actual}");

    /// <summary>
    /// The screen's half-height is the orthographic size 14, and its half-width is 14 * 720 / 1280
    /// = 7.875, so the edge helpers land on x ±7.875 and y -14 while keeping their other
    /// coordinates; the top helper stops at 12.5, 1.5 below the edge. The corner helpers use half
    /// of 7.875 and 0.6 of 14, and they set z to 0.
    /// </summary>
    [Fact]
    public void EdgeAndCornerHelpersPlaceTheirObjects()
    {
        var start = new Vector3(1, 2, 3);
        ZalepiLevo levo = null; ZalepiDesno desno = null; ZalepiGore gore = null; ZalepiDole dole = null;
        PoravnajLevoDole levoDole = null; PoravnajLevoGore levoGore = null; PoravnajDesnoDole desnoDole = null;
        Scene(() =>
        {
            (levo, desno, gore, dole) = (Placed<ZalepiLevo>(start), Placed<ZalepiDesno>(start), Placed<ZalepiGore>(start), Placed<ZalepiDole>(start));
            (levoDole, levoGore, desnoDole) = (Placed<PoravnajLevoDole>(start), Placed<PoravnajLevoGore>(start), Placed<PoravnajDesnoDole>(start));
        });
        Near(new Vector3(-7.875f, 2, 3), levo.transform.position);
        Near(new Vector3(7.875f, 2, 3), desno.transform.position);
        Near(new Vector3(1, 12.5f, 3), gore.transform.position);
        Near(new Vector3(1, -14, 3), dole.transform.position);
        Near(new Vector3(-3.9375f, -8.4f, 0), levoDole.transform.position);
        Near(new Vector3(-3.9375f, 8.4f, 0), levoGore.transform.position);
        Near(new Vector3(3.9375f, -8.4f, 0), desnoDole.transform.position);
    }

    /// <summary>
    /// One unit is 1280 / 28 pixels, so 90 pixels is 1.96875 units and y = 14 - 1.5 - 1.96875 =
    /// 10.53125; at 480 dpi, 162 pixels is 3.54375 units, which gives 8.95625.
    /// </summary>
    [Theory]
    [InlineData(0, 10.53125f)]    // no dpi reported: 90 pixels below the top
    [InlineData(480, 8.95625f)]   // 480 dpi: 270 pixels, cut to 162 at 300 dpi and more
    public void TopRightHelperLeavesRoomForTheBanner(float dpi, float y)
    {
        ZalepiDesnoGoreMain main = null;
        Scene(() => main = Placed<ZalepiDesnoGoreMain>(new Vector3(4, 0, 2)), dpi);
        Near(new Vector3(4, y, 2), main.transform.position);
    }

    /// <summary>
    /// Each script sets the sorting layer on what it is given: a single object's renderer, or the
    /// renderer of every listed particle system.
    /// </summary>
    [Fact]
    public void SortingLayerScriptsLiftTheirObjects()
    {
        GameObject text = null, button = null;
        ParticleSystem sparks = null;
        Scene(() =>
        {
            text = new GameObject("Text");
            text.AddComponent<MeshRenderer>();
            button = new GameObject("Button");
            button.AddComponent<MeshRenderer>();
            sparks = new GameObject("Sparks").AddComponent<ParticleSystem>();
            Placed<ForsirajIspred>(Vector3.zero).obj = text;
            Placed<ForsirajIspred_2>(Vector3.zero).obj = button;
            Placed<Efekti>(Vector3.zero).efekti = new[] { sparks };
        });
        Assert.Equal("text", text.GetComponent<Renderer>().sortingLayerName);
        Assert.Equal("dugmici", button.GetComponent<Renderer>().sortingLayerName);
        Assert.Equal("text", sparks.renderer.sortingLayerName);
    }
}
