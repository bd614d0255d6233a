// More games: the cached list and its refresh from the server, the banners, scrolling and taps.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests either point the game at a server folder of their own or keep the default one, and they
/// check the cache inside the data folder that Game.Start returns.
/// </summary>
public class MoreGamesTests
{
    static string Cache(string data) => Path.Combine(data, "MoreGamesData");

    /// <summary>A server folder of its own, with this list and a picture for each of these names.</summary>
    static string Server(string xml, params string[] pictures)
    {
        // Each call gets its own temp folder. Every picture is a copy of the test server's
        // game1.png, and the returned file URL ends in a slash so that file names can be appended
        // to it.
        var dir = Path.Combine(Path.GetTempPath(), "dressup-server-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "banner.xml"), xml);
        foreach (var p in pictures) File.Copy(Path.Combine(System.AppContext.BaseDirectory, "MoreGamesServer", "game1.png"), Path.Combine(dir, p));
        return "file://" + dir + "/";
    }

    /// <summary>A list of games with these pictures, each game i at market://details?id=gameI.</summary>
    static string Games(params string[] slike) => "<draleTec>" + string.Concat(slike.Select((slika, i) =>
        $"<Igra><Slika>{slika}</Slika><Naziv>Game {i}</Naziv><Adresa>market://details?id=game{i}</Adresa></Igra>")) + "</draleTec>";

    static void OpenDialog()
    {
        // Waits for the menu, opens the dialog, and then gives it 1.2 seconds to build its
        // banners.
        Game.Do("wait 2.1", "click MoreGamesDialog SetActive true", "wait 1.2");
    }

    /// <summary>
    /// After the first refresh, the three-game list and its 300-pixel-wide pictures are in the
    /// cache. Deleting banner.xml and returning to the menu leaves it deleted, so the list is
    /// fetched only once per run.
    /// </summary>
    [Fact]
    public void TheListIsCachedRefreshedFromTheServerAndNotLoadedAgain()
    {
        var data = Game.Start();
        Game.Do("wait 2.1");
        Assert.True(UcitajSaServera.bAzurirano);
        Assert.Equal(new[] { "Fairy Salon", "Winter Dress Up", "Pet Party" }, UcitajSaServera.igre.Keys);
        Assert.True(File.Exists(Path.Combine(Cache(data), "banner.xml")));
        var picture = new Texture2D(1, 1);
        Assert.True(picture.LoadImage(File.ReadAllBytes(Path.Combine(Cache(data), "game2.png"))));
        Assert.Equal(300, picture.width);

        File.Delete(Path.Combine(Cache(data), "banner.xml"));
        Game.Do("click Glavni btnDressUpEvent", "wait 3.2", "tap btnHome", "wait 3.2");
        Assert.Equal("ScenaMain", Application.loadedLevelName);
        Assert.False(File.Exists(Path.Combine(Cache(data), "banner.xml")));
    }

    /// <summary>
    /// Whether the server can't be reached or sends broken XML, the three cached games stay,
    /// bAzurirano stays false and the cached banner.xml is not overwritten.
    /// </summary>
    [Theory]
    [InlineData("file:///nowhere/at/all/")]
    [InlineData(null)]
    public void AnUnreachableOrBadServerKeepsTheCachedList(string server)
    {
        var data = Game.Start();
        Game.Do("wait 2.1");
        server ??= Server("<draleTec><Igra><Naziv>broken");
        Game.Start(data: data, server: server);
        Game.Do("wait 2.1");
        Assert.Equal(3, UcitajSaServera.igre.Count);
        Assert.False(UcitajSaServera.bAzurirano);
        Assert.Contains("Winter Dress Up", File.ReadAllText(Path.Combine(Cache(data), "banner.xml")));
    }

    /// <summary>
    /// The banners are named 4, 5 and 6 and placed in MG_Container. Each collider matches its
    /// sprite's size and the third banner sits at y -14.5. The scroll range is 36 and the container
    /// collider is 44 high, and the camera zooms to 8.5 while the dialog is open.
    /// </summary>
    [Fact]
    public void BannersAreBuiltFromTheListWithTheirCachedPictures()
    {
        Game.Start();
        OpenDialog();
        Assert.Equal(8.5f, Camera.main.orthographicSize);
        Assert.False(Game.Find("MoreGamesDialog/Loader").activeSelf);
        var banners = new[] { "4", "5", "6" }.Select(Game.Find).ToArray();
        Assert.All(banners, b => Assert.Equal("MG_Container", b.transform.parent.name));
        Assert.Equal("market://details?id=com.example.petparty", banners[2].GetComponent<IgraPodaci>().Adresa);
        var sprite = banners[0].transform.Find("slika").GetComponent<SpriteRenderer>().sprite;
        Assert.Equal(300, sprite.texture.width);
        Assert.Equal(sprite.bounds.size, banners[0].GetComponent<BoxCollider>().size);
        Assert.Equal(-14.5f, banners[2].transform.localPosition.y);
        Assert.Equal(36, PodesiMoreGamesWWW.pomRangeY);
        var container = Game.Get<BoxCollider2D>("MoreGamesDialog/MG_Container");
        Assert.True(container.enabled);
        Assert.Equal(44, container.size.y);
    }

    /// <summary>
    /// A picture path containing "../" is neither written above the cache nor read from there, so
    /// the banner has no sprite even after the file is put in place. The drag between the taps
    /// opens nothing, and each banner opens its own link.
    /// </summary>
    [Fact]
    public void APictureOutsideTheCacheIsNeitherSavedNorReadAndEachBannerOpensItsOwnGame()
    {
        var data = Game.Start(server: Server(Games("../outside.png", "two.png"), "outside.png", "two.png"));
        Game.Do("wait 2.1");
        Assert.True(UcitajSaServera.bAzurirano);
        Assert.False(File.Exists(Path.Combine(data, "outside.png")));
        File.Copy(Path.Combine(System.AppContext.BaseDirectory, "MoreGamesServer", "game1.png"), Path.Combine(data, "outside.png"));
        Game.Do("click MoreGamesDialog SetActive true", "wait 1.2");
        Assert.Null(Game.Find("4").transform.Find("slika").GetComponent<SpriteRenderer>().sprite);
        Game.Do("tap 4");
        Game.Touch(new Vector3(0, 0, 0));
        Game.Touch(new Vector3(0, 4, 0));
        Game.Touch();
        Game.Do("tap 5");
        Assert.Equal(new[] { "market://details?id=game0", "market://details?id=game1" }, Application.openedURLs);
    }

    /// <summary>
    /// A 4-unit list drag moves the list by 4 and the knob by 4/36 of its 12-unit track, to 6 -
    /// 1.333 = 4.667. Dragging the knob far below its track holds it at -6 and scrolls the list to
    /// its end at 36, and setting SliderVal to 0.5 puts the knob mid-track.
    /// </summary>
    [Fact]
    public void DraggingTheKnobOrTheListScrollsBoth()
    {
        Game.Start();
        OpenDialog();
        var knob = Game.Find("MoreGamesDialog/klizac").transform;
        var list = Game.Find("MoreGamesDialog/MG_Container").transform;
        Game.Touch(new Vector3(0, 0, 0));
        Game.Touch(new Vector3(0, 4, 0));
        Game.Touch();
        Assert.Equal(4, list.localPosition.y, 3);
        Assert.Equal(6 - 4f / 36 * 12, knob.localPosition.y, 3);

        Game.Touch(knob.position);
        Game.Touch(new Vector3(4, -8, 0));
        Game.Touch();
        Assert.Equal(-6, knob.localPosition.y, 3);   // held at the bottom of the track
        Assert.Equal(36, list.localPosition.y, 3);

        knob.GetComponent<MGSlider>().SliderVal = 0.5f;
        Assert.Equal(0, knob.localPosition.y, 3);
    }

    /// <summary>
    /// A 2-unit drag that starts on a banner does not count as a tap. The test2 button opens a
    /// fixed store link and reports it.
    /// </summary>
    [Fact]
    public void ATapOpensItsLinkButADragDoesNot()
    {
        Game.Start();
        OpenDialog();
        var banner = Game.Find("4").transform;
        Game.Touch(banner.position);
        Game.Touch(banner.position + new Vector3(0, 2, 0));
        Game.Touch();
        Assert.Empty(Application.openedURLs);
        Game.Do("tap 4");
        Assert.Equal(new[] { "market://details?id=com.example.fairysalon" }, Application.openedURLs);
        Game.Do("tap test2");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.dorsara.christmasdressupgames", Application.openedURLs.Last());
        Assert.Contains("callFlurry(More games***christmasdressupgames)", AndroidJavaObject.calls);
    }

    /// <summary>
    /// The back button and the escape key both close the dialog, and the camera returns to size 14.
    /// </summary>
    [Fact]
    public void BackButtonAndBackKeyCloseTheDialog()
    {
        Game.Start();
        OpenDialog();
        Game.Do("tap DugmeBack");
        Assert.False(Game.Find("MoreGamesDialog").activeSelf);
        Game.Do("click MoreGamesDialog SetActive true", "key escape");
        Assert.False(Game.Find("MoreGamesDialog").activeSelf);
        Assert.Equal(14, Camera.main.orthographicSize);
    }
}
