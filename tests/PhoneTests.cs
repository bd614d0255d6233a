// The phone bridge, the click reports, and Facebook.
using System.Linq;
using System.Reflection;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>
/// Phone requests are checked through AndroidJavaObject.calls, and Facebook through the FB double's
/// posts, login state and init count.
/// </summary>
public class PhoneTests
{
    [Fact]
    public void RequestsReachTheActivityWithTheirPathOrLink()
    {
        // Two requests are renamed on the way: ShareImage becomes SharePhoto and
        // SaveImageToGallery becomes SaveToGallery. Loading a picture calls pickImage(), and
        // GetLanguage stores local_en.
        Game.EnterPlay(settled: false);
        foreach (var request in new[] { "Wallpaper", "ShareImage", "SaveImageToGallery", "Share", "FaceLike" })
            Game.Do($"click Komunikacija {request} /photos/a.png");
        Game.Do("click Komunikacija UcitajSliku", "click Komunikacija GetLanguage");
        Assert.Equal(new[] { "Wallpaper(/photos/a.png)", "SharePhoto(/photos/a.png)", "SaveToGallery(/photos/a.png)", "Share(/photos/a.png)", "FaceLike(/photos/a.png)", "pickImage()" },
            AndroidJavaObject.calls.Where(c => !c.StartsWith("callFlurry")));
        Assert.Equal("local_en", PlayerPrefs.GetString("jezik"));
    }

    /// <summary>
    /// Each report carries the scene's name, ScenaBiranje in the menu and Scenaplay in the play
    /// scene, which also logs it.
    /// </summary>
    [Fact]
    public void ButtonClicksAreReportedInBothScenes()
    {
        Game.Start();
        Game.Do("wait 4.2", "tap btnShop");
        Assert.Contains("callFlurry(ScenaBiranje***btnShop)", AndroidJavaObject.calls);
        Game.Do("tap btnCloseShop", "click Glavni Character1Click", "wait 4.4", "tap btnMenu");
        Assert.Contains("callFlurry(Scenaplay***btnMenu)", AndroidJavaObject.calls);
        Assert.Contains(Game.Log, l => l == "Log: Scenaplay***btnMenu");
        Assert.DoesNotContain(Game.Log, l => l.Contains("has no receiver"));
    }

    /// <summary>
    /// Exposes lastResponse so that tests can read the last login message.
    /// </summary>
    class Sharing : FB_Manager
    {
        public string Response => lastResponse;
    }

    /// <summary>
    /// MyFBInit logs in and posts the bytes as "image" to me/photos with POST. Later inits and
    /// SharePhoto post again, each with its own bytes.
    /// </summary>
    [Fact]
    public void PhotoShareInitsLogsInAndPostsTheImage()
    {
        Game.Start();
        var share = new Sharing();
        share.MyFBInit(new byte[] { 1, 2, 3 });
        Assert.True(FB.IsLoggedIn);
        Assert.Equal("Login was successful!", share.Response);
        var post = FB.posts.Single();
        Assert.Equal(("me/photos", HttpMethod.POST), (post.query, post.method));
        Assert.Equal(new byte[] { 1, 2, 3 }, post.binaryFields["image"]);

        share.MyFBInit(new byte[] { 4 });
        Assert.Equal(new byte[] { 4 }, FB.posts.Last().binaryFields["image"]);
        share.SharePhoto(new byte[] { 5, 6 });
        Assert.Equal(new byte[] { 5, 6 }, FB.posts.Last().binaryFields["image"]);
        share.MyLogOut();
        Assert.False(FB.IsLoggedIn);
        share.MyLogin();
        Assert.True(FB.IsLoggedIn);
    }

    /// <summary>
    /// Nothing is posted, and the response holds either the error or the cancel message.
    /// </summary>
    [Theory]
    [InlineData(NextLogin.Fails, "Error Response:\nlogin failed")]
    [InlineData(NextLogin.IsCancelled, "Login cancelled by Player")]
    public void AFailedOrCancelledLoginPostsNothing(NextLogin login, string why)
    {
        Game.Start();
        FB.nextLogin = login;
        var share = new Sharing();
        share.MyFBInit(new byte[] { 1 });
        Assert.Empty(FB.posts);
        Assert.Equal(why, share.Response);
    }

    /// <summary>
    /// Reads the private fbShow field by reflection.
    /// </summary>
    static bool FbShow(FB_myManager fb) => (bool)typeof(FB_myManager).GetField("fbShow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fb);

    /// <summary>
    /// The SDK inits between 2.9 and 3.1 seconds after SetParm, and a second SetParm in the same
    /// run doesn't init it again.
    /// </summary>
    [Fact]
    public void SdkIsInitedThreeSecondsAfterSetParmOnceARun()
    {
        Game.Start();
        Game.Do("wait 2.1", "click Facebook SetParm", "wait 2.9");
        Assert.Equal(0, FB.initCount);
        Game.Do("wait 0.2");
        Assert.Equal(1, FB.initCount);
        Assert.True(FB_myManager.isInit);
        Game.Do("click Facebook SetParm", "wait 3.2");
        Assert.Equal(1, FB.initCount);
    }

    /// <summary>
    /// OnHideUnity(false) sets fbShow, and a failed login clears it; a second CallFBLogin on that
    /// instance doesn't log in. The new instance after a scene change tries again, here with a
    /// cancelled login.
    /// </summary>
    [Fact]
    public void LoginIsTriedOnceAnInstanceAndAFailureShowsTheGameAgain()
    {
        Game.Start();
        Game.Do("wait 2.1");
        var fb = Game.Get<FB_myManager>("Facebook");
        fb.SendMessage("OnHideUnity", false);
        Assert.True(FbShow(fb));
        FB.nextLogin = NextLogin.Fails;
        fb.SendMessage("CallFBLogin");
        Assert.False(FbShow(fb));
        fb.SendMessage("CallFBLogin");
        Assert.False(FB.IsLoggedIn);

        Game.Do("click Glavni btnDressUpEvent", "wait 3.2", "tap btnHome", "wait 3.2");
        fb = Game.Get<FB_myManager>("Facebook");
        fb.SendMessage("OnHideUnity", false);
        FB.nextLogin = NextLogin.IsCancelled;
        fb.SendMessage("CallFBLogin");
        Assert.False(FbShow(fb));
        Assert.False(FB.IsLoggedIn);
    }
}
