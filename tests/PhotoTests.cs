// Photos: the camera, a picture from the gallery, the photo-session mode, moving the character.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests open the play scene, enter the camera or gallery menu by taps, and then check which
/// menus are active, the camera feed and the character's Scena transform.
/// </summary>
public class PhotoTests
{
    /// <summary>
    /// Inside this class, Camera names this method, not UnityEngine.Camera.
    /// </summary>
    static SlikanjeSkripta Camera() => Game.Get<SlikanjeSkripta>("MenuSlikanje/Slikanje");
    static bool Active(string name) => Game.Find(name).activeSelf;

    static void OpenCamera()
    {
        Game.EnterPlay();
        Game.Do("tap btnKamera", "tap btnTakePhoto", "wait 0.1");
    }

    /// <summary>
    /// The back camera is used first. The photo is turned 270 degrees and scaled by 22 * 1280 /
    /// 720, about 39.1, and the character collider is off while the camera is up. Taking a photo
    /// stops the feed and plays the shutter sound, and retake restarts it. The front camera is
    /// mirrored by a negative x scale. Done shows ZadnjiEkran and turns the collider back on.
    /// </summary>
    [Fact]
    public void CameraStartsOnTheBackCameraAndTakesAPhoto()
    {
        OpenCamera();
        var camera = (WebCamTexture)Camera().Slika.mainTexture;
        Assert.Equal("Back camera", camera.deviceName);
        Assert.True(camera.isPlaying);
        Assert.True(Active("btnFrontKamera") && Active("SlikaGame") && !Active("MenuChoose"));
        Assert.Equal(270, Game.Find("SlikaPrava").transform.localEulerAngles.z, 2);
        Assert.Equal(22 * 1280f / 720, Game.Find("SlikaPrava").transform.localScale.x, 2);
        Assert.False(Game.Get<BoxCollider>("Character1").enabled);

        Game.Do("tap btnTake");
        Assert.False(camera.isPlaying);
        Assert.True(Active("SlicicaRetake") && Active("btnDone") && !Active("SlicicaTake"));
        Assert.True(Game.Get<AudioSource>("Voice/Kamera").isPlaying);
        Game.Do("tap btnRetake");
        Assert.True(((WebCamTexture)Camera().Slika.mainTexture).isPlaying);
        Game.Do("tap btnFrontKamera", "wait 0.1");
        var front = (WebCamTexture)Camera().Slika.mainTexture;
        Assert.Equal("Front camera", front.deviceName);
        Assert.True(Game.Find("SlikaPrava").transform.localScale.x < 0);

        Game.Do("tap btnTake", "tap btnDone");
        Assert.True(Active("ZadnjiEkran") && !Active("MenuSlikanje"));
        Assert.True(Game.Get<BoxCollider>("Character1").enabled);
        Assert.Contains("callFlurry(kamera***btnDone)", AndroidJavaObject.calls);
    }

    /// <summary>
    /// With a single device, the switch button is hidden and that device is used.
    /// </summary>
    [Fact]
    public void WithOneCameraThereIsNoSwitchButton()
    {
        Game.EnterPlay();
        WebCamTexture.devices = new[] { new WebCamDevice { name = "Only camera" } };
        Game.Do("tap btnKamera", "tap btnTakePhoto", "wait 0.1");
        Assert.False(Active("btnFrontKamera"));
        Assert.Equal("Only camera", ((WebCamTexture)Camera().Slika.mainTexture).deviceName);
    }

    /// <summary>
    /// Cancel puts Scena1 back at (0,4,0), restores the category buttons and the mask, puts the
    /// buttons at (0,-25,-3) and stops the feed. Escape closes the menu the same way, is reported
    /// as escape and stays in ScenaPlay.
    /// </summary>
    [Fact]
    public void CancelAndTheBackKeyResetTheCharacterAndTheMenus()
    {
        OpenCamera();
        var scena = Game.Find("Scena1").transform;
        scena.position = new Vector3(2, 2, 0);
        Game.Do("tap btnCancelSlike");
        Assert.Equal(new Vector3(0, 4, 0), scena.position);
        Assert.False(Active("MenuSlikanje") || Active("SlikaGame"));
        Assert.True(Active("Canvas/ButtonsCategories") && Active("Canvas/MaskBackground"));
        Assert.Equal(new Vector3(0, -25, -3), Game.Find("MainScena/Buttons").transform.localPosition);
        Assert.False(((WebCamTexture)Camera().Slika.mainTexture).isPlaying);
        Game.Do("tap Character1");

        Game.Do("tap btnKamera", "tap btnTakePhoto", "wait 0.1", "key escape");
        Assert.False(Active("MenuSlikanje"));
        Assert.True(Active("Canvas/MaskBackground"));
        Game.Do("tap Character1");
        Assert.Contains("callFlurry(kamera***escape)", AndroidJavaObject.calls);
        Assert.Equal("ScenaPlay", Application.loadedLevelName);
    }

    /// <summary>
    /// Writes a blank 30 by 20 PNG to a temp file of its own and returns the path.
    /// </summary>
    static string Picture()
    {
        var file = Path.Combine(Path.GetTempPath(), "dressup-picture-" + System.Guid.NewGuid().ToString("N") + ".png");
        var texture = new Texture2D(30, 20);
        File.WriteAllBytes(file, texture.EncodeToPNG());
        return file;
    }

    /// <summary>
    /// Load asks the phone with pickImage() and dims the screen until a path comes back through
    /// PutanjaSlike. A missing file loads nothing and keeps the photo hidden, while a real file
    /// loads its 30-wide texture. Retake asks the phone again.
    /// </summary>
    [Fact]
    public void APictureFromTheGalleryIsLoadedWhenThePhoneAnswers()
    {
        Game.EnterPlay();
        Game.Do("tap btnKamera", "tap btnLoadPhoto", "wait 0.1");
        Assert.Equal("pickImage()", AndroidJavaObject.calls.FindLast(c => c.StartsWith("pick")));
        Assert.True(Active("Zatamni") && !Active("SlikaGame"));
        var ucitaj = Game.Get<UcitajSliku>("MenuSlikanje/UcitajSliku");

        Game.Do("click Komunikacija PutanjaSlike /nowhere/missing.png", "wait 0.1");
        Assert.False(Active("SlikaGame"));
        Assert.Null(ucitaj.Slika.mainTexture);

        Game.Do("click Komunikacija PutanjaSlike " + Picture(), "wait 0.1");
        Assert.True(Active("SlikaGame"));
        Assert.Equal(30, ucitaj.Slika.mainTexture.width);

        Game.Do("tap btnRetake");
        Assert.Equal(2, AndroidJavaObject.calls.FindAll(c => c == "pickImage()").Count);
        Game.Do("tap btnDone");
        Assert.True(Active("ZadnjiEkran") && !Active("MenuSlikanje"));
        Assert.True(Game.Get<BoxCollider>("Character1").enabled);
    }

    /// <summary>
    /// Cancel resets the character's scale to 1, hides the menu and the dimmer, and reports the
    /// cancel; escape also closes the gallery menu.
    /// </summary>
    [Fact]
    public void CancellingOrLeavingTheGalleryResetsTheCharacter()
    {
        Game.EnterPlay();
        Game.Do("tap btnKamera", "tap btnLoadPhoto", "wait 0.1");
        var scena = Game.Find("Scena1").transform;
        scena.localScale = new Vector3(3, 3, 1);
        Game.Do("tap btnCancelSlike");
        Assert.Equal(1, scena.localScale.x);
        Assert.False(Active("MenuSlikanje") || Active("Zatamni"));
        Assert.Contains("callFlurry(ucitajslikumenu***btnCancelSlike)", AndroidJavaObject.calls);
        Game.Do("tap btnKamera", "tap btnLoadPhoto", "key escape");
        Assert.False(Active("MenuSlikanje"));
        Assert.True(Active("Canvas/ButtonsCategories"));
    }

    /// <summary>
    /// Entering the photo mode for the third character opens the camera directly on Scena3 at
    /// (0,2,-3). Two seconds later nothing has thrown, the character has scale 2 and the feed still
    /// runs. Cancel here leaves for the Loading scene.
    /// </summary>
    [Fact]
    public void PhotoSessionOpensThePlaySceneWithTheCharacterAndTheCamera()
    {
        Game.EnterPlay(3, "btnTakePhotoEvent", settled: false);
        Game.Do("wait 0.2");
        Assert.Equal(2, ButtonManager.isMakeUp);
        var scena = Game.Find("Scena3");
        Assert.True(scena.activeSelf);
        Assert.Equal(new Vector3(0, 2, -3), scena.transform.localPosition);
        Assert.True(Active("MenuSlikanje") && Active("MenuSlikanje/Slikanje"));
        Assert.True(((WebCamTexture)Camera().Slika.mainTexture).isPlaying);
        Game.Do("wait 2");
        Game.NoExceptions();
        Assert.Equal(new Vector3(0, 2, -3), scena.transform.localPosition);
        Assert.Equal(2, scena.transform.localScale.x);
        Assert.True(((WebCamTexture)Camera().Slika.mainTexture).isPlaying);

        Game.Do("tap btnCancelSlike", "wait 1.1");
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    /// <summary>
    /// A drag of (1,1) leaves Scena1 at (1,5,0). With the first finger held at (3.5,0), the second
    /// moves from (5.5,0) to (3.5,4); the distance doubles from 2 to 4 and the line turns from 0 to
    /// 90 degrees, so the scale becomes 2 and the angle 90 without the character moving. Lifting
    /// the second finger throws nothing and keeps the scale.
    /// </summary>
    [Fact]
    public void OneFingerDragsTheCharacterAndTwoScaleAndTurnIt()
    {
        OpenCamera();
        var scena = Game.Find("Scena1").transform;
        Game.Touch(new Vector3(3.5f, 0, 0));
        Game.Touch(new Vector3(4.5f, 1, 0));
        Game.Touch();
        Assert.Equal(new Vector3(1, 5, 0), scena.position);
        Game.Touch(new Vector3(3.5f, 0, 0));
        Game.Touch(new Vector3(3.5f, 0, 0), new Vector3(5.5f, 0, 0));
        Game.Touch(new Vector3(3.5f, 0, 0), new Vector3(3.5f, 4, 0));
        Assert.Equal(2, scena.localScale.x, 3);
        Assert.Equal(90, scena.eulerAngles.z, 2);
        Assert.Equal(new Vector3(1, 5, 0), scena.position);
        Game.Touch(new Vector3(3.5f, 0, 0));   // the second finger lifts
        Game.Do("wait 0.1");
        Game.NoExceptions();
        Assert.Equal(2, scena.localScale.x, 3);
    }

    /// <summary>
    /// Spreading the fingers from 0.1 to 6 apart would scale far past 20, so the scale is held at
    /// 20; closing them to 0.01 would go far below a half, so it is held at 0.5.
    /// </summary>
    [Fact]
    public void TwoFingersScaleBetweenAHalfAndTwenty()
    {
        OpenCamera();
        var scena = Game.Find("Scena1").transform;
        Game.Touch(new Vector3(3.5f, 0, 0));
        Game.Touch(new Vector3(3.5f, 0, 0), new Vector3(3.5f, 0.1f, 0));
        Game.Touch(new Vector3(3.5f, 0, 0), new Vector3(3.5f, 6, 0));
        Assert.Equal(20, scena.localScale.x);
        Game.Touch(new Vector3(3.5f, 0, 0), new Vector3(3.5f, 0.01f, 0));
        Assert.Equal(0.5f, scena.localScale.x);
    }

    /// <summary>
    /// In the photo session, a drag of (-1,0) on Scena2 moves it by the same amount, and the test
    /// text shows PrviDole.
    /// </summary>
    [Fact]
    public void InPhotoSessionTheFingerMovesThePhotoCharacter()
    {
        Game.EnterPlay(2, "btnTakePhotoEvent", settled: false);
        Game.Do("wait 0.2");
        var scena = Game.Find("Scena2").transform;
        var start = scena.position;
        Game.Touch(scena.position);
        Game.Touch(scena.position + new Vector3(-1, 0, 0));
        Assert.Equal(start + new Vector3(-1, 0, 0), scena.position);
        Assert.Equal("PrviDole", Game.Get<TextMesh>("MenuSlikanje/PomerajTest").text);
    }
}
