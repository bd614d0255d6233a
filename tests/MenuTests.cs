// The loading screen, the main menu, its settings, links, sounds, texts and store callbacks.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most tests reach the menu through Menu, drive it with Game.Do commands, and then read
/// components, stored PlayerPrefs, the recorded phone calls and the opened URLs.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// The carousel's scrollbar; its value decides which character is introduced.
    /// </summary>
    const string Bar = "Characters/Holder/ScrollRect/Scrollbar";

    /// <summary>In the menu, its intro over.</summary>
    static GlavnaBiranje Menu()
    {
        Game.Start();
        // The 4.2 seconds cover the loading screen, which switches to ScenaMain about two seconds
        // in, and then the menu's intro.
        Game.Do("wait 4.2");
        return Game.Get<GlavnaBiranje>("Glavni");
    }

    /// <summary>
    /// Character n's voice sits on that character's carousel button, and the buttons are numbered
    /// from 1.
    /// </summary>
    static AudioSource Voice(int n) => Game.Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Button" + n);

    /// <summary>
    /// The caption's red channel is sampled at 0.6, 1.2 and 1.8 seconds: it rises and then falls,
    /// and by 2.02 seconds the menu scene is loaded.
    /// </summary>
    [Fact]
    public void LoadingScreenHidesTheBannerScalesAndFadesItsCaptionThenLoadsTheMenu()
    {
        Game.Start();
        Assert.False(AD_tools2.canShowBanner);
        Assert.False(AD_tools2.bannerShown);
        Assert.Equal(1.47f, Game.Find("Background/LOADING").transform.localScale.x);
        var caption = Game.Get<TextMesh>("TextLoading");
        Game.Do("wait 0.6");
        float rising = caption.color.r;
        Game.Do("wait 0.6");
        float top = caption.color.r;
        Game.Do("wait 0.6");
        Assert.True(0.26f < rising && rising < top && caption.color.r < top);
        Game.Do("wait 0.22");
        Assert.Equal("ScenaMain", Application.loadedLevelName);
    }

    /// <summary>
    /// The photo loader's caption is mid-fade 0.6 seconds after the photo button. The curtain
    /// methods are then called directly, and each one sets its trigger on its own animator, either
    /// the menu's LoadingMain or the scene's Loading.
    /// </summary>
    [Fact]
    public void PhotoLoaderFadesItsCaptionAndCurtainsTakeTheirTriggers()
    {
        Game.EnterPlay();
        Game.Do("tap btnKamera", "tap btnTakePhoto", "wait 0.6");
        Assert.InRange(Game.Get<TextMesh>("TextLoadingPhoto").color.r, 0.3f, 0.85f);
        Game.Do("tap btnCancelSlike", "tap btnKamera");
        var curtains = new LoadingMenu();
        curtains.MainOtvoriiZavesu();
        Assert.Equal("otvori", Game.Get<Animator>("MenuChoose/LoadingMain").lastTrigger);
        curtains.MainZatvoriZavesu();
        Assert.Equal("zatvori", Game.Get<Animator>("MenuChoose/LoadingMain").lastTrigger);
        curtains.ScenaOtvoriZavesu();
        Assert.Equal("otvori", Game.Get<Animator>("MainScena/Loading").lastTrigger);
        curtains.ScenaZatvoriZavesu();
        Assert.Equal("zatvori", Game.Get<Animator>("MainScena/Loading").lastTrigger);
    }

    /// <summary>
    /// With no stored "sound" or "zvuk", sound and music start on, the home music plays and the
    /// voices are at 0.9. With both stored as 0 and the menu entered again from the play scene, the
    /// off buttons show, the music object is inactive and the voices are silent.
    /// </summary>
    [Fact]
    public void MenuStartFollowsStoredSettingsOnWhenNotStored()
    {
        var glavna = Menu();
        Assert.True(glavna.soundON.activeSelf && glavna.musicON.activeSelf && glavna.homeSound.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.9f, glavna.prica1.volume);
        Assert.True(AD_tools2.bannerShown);

        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("zvuk", 0);
        Game.Do("click Glavni btnDressUpEvent", "wait 3.2", "tap btnHome", "wait 4.3");
        glavna = Game.Get<GlavnaBiranje>("Glavni");
        Assert.True(glavna.soundOFF.activeSelf && !glavna.soundON.activeSelf);
        Assert.True(glavna.musicOFF.activeSelf && !glavna.homeSound.activeSelf);
        Assert.Equal(0f, glavna.prica4.volume);
    }

    /// <summary>
    /// At bar value 0.33 the second character is introduced, its dot and full-white image are shown
    /// and the first voice stops; at 0.65 the third character takes over.
    /// </summary>
    [Fact]
    public void CarouselIntroducesTheCharacterAtTheBarAndSnapsAfterARelease()
    {
        Menu();
        Game.Do("scroll " + Bar + " 0.33");
        Assert.Equal("introduce Aria", Voice(2).clip.name);
        Assert.True(Voice(2).isPlaying && !Voice(1).isPlaying);
        Assert.True(Game.Find("Characters/Holder/Kruzici/Krug2").activeSelf && !Game.Find("Characters/Holder/Kruzici/Krug1").activeSelf);
        Assert.Equal(new Color(1, 1, 1, 1), Game.Get<Image>("Characters/Holder/ScrollRect/Holder/Image2").color);
        Game.Do("scroll " + Bar + " 0.65");
        Assert.True(Voice(3).isPlaying && !Voice(2).isPlaying);
    }

    /// <summary>
    /// The four characters sit at 0, 0.33, 0.66 and 1. A tap elsewhere releases the bar, and after
    /// 3 seconds it rests on the nearest one, so 0.4 goes to 0.33 and 0.9 goes to 1.
    /// </summary>
    [Theory]
    [InlineData(0.1f, 0f)]
    [InlineData(0.4f, 0.33f)]
    [InlineData(0.7f, 0.66f)]
    [InlineData(0.9f, 1f)]
    public void ReleasedBarSnapsToTheNearestCharacter(float at, float snapped)
    {
        Menu();
        Game.Do("scroll " + Bar + " " + at, "tap 10 10", "wait 3");
        Assert.Equal(snapped, Game.Get<Scrollbar>(Bar).value);
    }

    /// <summary>
    /// Character buttons count from zero, so the third one stores 2. The click shows the "Ulaz"
    /// interstitial and stops the voices; Loading appears after a second and the play scene two
    /// seconds later, with that character's Scena3 active.
    /// </summary>
    [Fact]
    public void CharacterButtonsEnterThePlaySceneThroughLoading()
    {
        Menu();
        Game.Do("click Glavni Character3Click");
        Assert.Equal(2, ButtonManager.redBrojLika);
        Assert.Equal(0, ButtonManager.isMakeUp);
        Assert.Equal("Ulaz", AD_tools2.lastInterstitial);
        Assert.False(Voice(1).isPlaying);
        Game.Do("wait 1");
        Assert.Equal("Loading", Application.loadedLevelName);
        Game.Do("wait 2.1");
        Assert.Equal("ScenaPlay", Application.loadedLevelName);
        Assert.Equal("ScenaMain", GlavnaBiranje.loadingScene);
        Assert.True(Game.Find("Scena3").activeSelf);
    }

    /// <summary>
    /// Dress up, make up and photo store modes 0, 1 and 2 in ButtonManager.isMakeUp.
    /// </summary>
    [Theory]
    [InlineData("btnDressUpEvent", 0)]
    [InlineData("btnMakeUpEvent", 1)]
    [InlineData("btnTakePhotoEvent", 2)]
    public void ModeButtonsSetTheModeAndEnterThePlayScene(string button, int mode)
    {
        Menu();
        Game.Do("click Glavni " + button);
        Assert.Equal(mode, ButtonManager.isMakeUp);
        Game.Do("wait 3.2");
        Assert.Equal("ScenaPlay", Application.loadedLevelName);
    }

    /// <summary>
    /// The settings button alternates the side buttons' "dole" and "gore" triggers. Each ON button
    /// turns its setting off and stores 0, and btnMusicOFF stores 1 again. The sound settings
    /// dialog won't open while the shop is open. The about dialog hides the banner until it is
    /// closed, a tap on ZatamniGameMode closes the mode dialog, and QuitGame requests a quit.
    /// </summary>
    [Fact]
    public void MenuTapsOpenTheirDialogsAndToggleTheSettings()
    {
        var glavna = Menu();
        Game.Do("tap btnSettings");
        Assert.Equal("dole", Game.Get<Animator>("Canvas/Buttons/DugmiciDesno/btnMusic").lastTrigger);
        Game.Do("tap btnSettings");
        Assert.Equal("gore", Game.Get<Animator>("Canvas/Buttons/DugmiciDesno/btnAbout").lastTrigger);

        Game.Do("tap btnMusicON");
        Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));
        Assert.False(glavna.homeSound.activeSelf);
        Game.Do("tap btnMusicOFF");
        Assert.Equal(1, PlayerPrefs.GetInt("zvuk"));
        Game.Do("tap btnSoundON");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(glavna.soundOFF.activeSelf);

        Game.Do("tap btnShop");
        Assert.True(glavna.shopDialog.activeSelf);
        Game.Do("tap btnSoundSettings");
        Assert.False(glavna.settingsDialog.activeSelf);   // not while the shop is open
        Game.Do("tap btnCloseShop", "tap btnSoundSettings");
        Assert.True(Camera.main.orthographic);
        Assert.True(glavna.settingsDialog.activeSelf);
        Game.Do("wait 0.02");
        Assert.Equal(0f, Game.Get<SettingMenu>("SettingsDialog").prica12.volume);   // sound is off
        Game.Do("click SettingsDialog CloseDialog", "tap btnAbout");
        Assert.True(glavna.aboutDialog.activeSelf);
        Assert.False(AD_tools2.bannerShown);
        Game.Do("click Glavni CloseDialogEvent AboutDialog");
        Assert.False(glavna.aboutDialog.activeSelf);
        Assert.True(AD_tools2.bannerShown);

        Game.Do("click ChooseGameMode SetActive true", "tap ZatamniGameMode");
        Assert.False(glavna.chooseGameModeDialog.activeSelf);
        Game.Do("click Glavni QuitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void BackKeyClosesTheOpenDialogInTheCodesOrderElseAsksToQuit()
    {
        var glavna = Menu();
        // All five dialogs are opened at once. Each escape then closes only the first one still
        // open in the order below and leaves the rest open.
        foreach (var dialog in new[] { "ShopDialog", "AboutDialog", "MoreGamesDialog", "SettingsDialog", "ChooseGameMode" })
            Game.Do($"click {dialog} SetActive true");
        string[] order = { "ChooseGameMode", "SettingsDialog", "MoreGamesDialog", "AboutDialog", "ShopDialog" };
        foreach (var dialog in order)
        {
            Game.Do("key escape");
            Assert.False(Game.Find(dialog).activeSelf, dialog);
            Assert.All(order.SkipWhile(d => d != dialog).Skip(1), d => Assert.True(Game.Find(d).activeSelf, d));
        }
        // With no dialog left open, the camera is back at size 14; escape then shows the quit
        // dialog and disables the character collider, and a second escape closes it.
        Assert.Equal(14, Camera.main.orthographicSize);
        Game.Do("key escape");
        Assert.True(glavna.quitDialog.activeSelf);
        Assert.False(glavna.charactersCollider.enabled);
        Game.Do("key escape");
        Assert.False(glavna.quitDialog.activeSelf);
    }

    /// <summary>
    /// The slider's x follows AudioListener.volume, here 0.5 giving 2.3. Turning sound off silences
    /// the dialog's voices and turning it back on restores 0.9. The music toggle stores 0 and is
    /// reported, and the slider sets the volume directly.
    /// </summary>
    [Fact]
    public void SettingsDialogShowsTheStoredStateAndChangesIt()
    {
        Menu();
        AudioListener.volume = 0.5f;
        Game.Do("tap btnSoundSettings", "wait 0.02");
        var menu = Game.Get<SettingMenu>("SettingsDialog");
        Assert.True(menu.musicON.activeSelf && menu.soundON.activeSelf);
        Assert.Equal(2.3f, menu.slider.position.x, 3);
        Game.Do("click SettingsDialog SoundControl");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(menu.soundOFF.activeSelf);
        Assert.Equal(0f, menu.prica32.volume);
        Game.Do("click SettingsDialog SoundControl", "click SettingsDialog MusicControl");
        Assert.Equal(0.9f, menu.prica32.volume);
        Assert.False(menu.homeSound.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));
        Game.Do("scroll SettingsDialog/VolumeSlider 0.25");
        Assert.Equal(0.25f, AudioListener.volume);
        Game.Do("click SettingsDialog CloseDialog");
        Assert.False(menu.gameObject.activeSelf);
        Assert.Contains("callFlurry(settingmenu***dugmeMusic)", AndroidJavaObject.calls);
    }

    /// <summary>
    /// Site and Google Play open their URLs, while Facebook goes through the phone's FaceLike call.
    /// btnRateUs with false leaves the rate dialog open and with true closes it; either way it
    /// opens and reports the rate link, hence the counts of 2.
    /// </summary>
    [Fact]
    public void AboutLinksOpenAndAreReported()
    {
        var glavna = Menu();
        Game.Do("click Glavni btnSite", "click Glavni btnFacebook", "click Glavni btnGooglePlay");
        Assert.Equal(new[] { GlavnaBiranje.linkSite, GlavnaBiranje.linkMoreGames }, Application.openedURLs);
        Assert.Contains("FaceLike(" + GlavnaBiranje.linkFB + ")", AndroidJavaObject.calls);
        Assert.Contains("callFlurry(about***linkFacebook)", AndroidJavaObject.calls);
        glavna.rateDialog.SetActive(true);
        Game.Do("click Glavni btnRateUs false");
        Assert.True(glavna.rateDialog.activeSelf);
        Game.Do("click Glavni btnRateUs true");
        Assert.False(glavna.rateDialog.activeSelf);
        Assert.Equal(2, Application.openedURLs.Count(u => u == GlavnaBiranje.linkRateUs));
        Assert.Equal(2, AndroidJavaObject.calls.Count(c => c == "callFlurry(about***linkGoogle+)"));
    }

    /// <summary>
    /// While "sound" is on, each call plays its source. With "sound" at 0 no call plays anything,
    /// though an introduce call still assigns its clip to the voice.
    /// </summary>
    [Fact]
    public void HomeSoundsPlayOnlyWhileSoundIsOn()
    {
        var glavna = Menu();
        var sound = glavna.soundHome;
        sound.PlayClickSound();
        Assert.True(sound.click.isPlaying);
        sound.StopIntroduceCharacter1();
        Assert.False(Voice(1).isPlaying);
        sound.PlayIntroduceCharacter4();
        Assert.Equal("introduce Character4", Voice(4).clip.name);
        Assert.True(Voice(4).isPlaying);
        sound.StopIntroduceCharacter4();
        Assert.False(Voice(4).isPlaying);
        ButtonManager.redBrojLika = 1;
        sound.soundChooseGame();
        Assert.True(sound.chooseGame2.isPlaying);

        PlayerPrefs.SetInt("sound", 0);
        // The click is stopped first, so a sound still playing from before cannot pass the check.
        sound.click.Stop();
        sound.PlayClickSound();
        Assert.False(sound.click.isPlaying);
        sound.PlayIntroducePhilip();
        Assert.Equal("introduce Philip", Voice(3).clip.name);
        Assert.False(Voice(3).isPlaying);
    }

    /// <summary>
    /// An empty or unknown language falls back to English for the menu text, and the quit and rate
    /// texts stay English in all three cases.
    /// </summary>
    [Theory]
    [InlineData("", "Music")]
    [InlineData("local_xx", "Music")]
    [InlineData("local_ar", "cisuM")]
    public void MenuTextsComeFromTheLanguageFallingBackToEnglish(string language, string music)
    {
        Game.Start();
        PlayerPrefs.SetString("jezik", language);
        Game.Do("wait 2.1");
        Assert.Equal(music, Game.Get<TextMesh>("Lokalizacija/Tekst1").text);
        Assert.Equal("Do you really want to quit?", Game.Get<Text>("QuitDialog/QuitText").text);
        Assert.Equal("Do you like the game? Rate it!", Game.Get<Text>("RateDialog/RateText").text);
    }

    /// <summary>
    /// Purchase callbacks are off by one: Kupljen1 unlocks Otkljucan2 and Kupljen3 unlocks
    /// Otkljucan4, each stored as "aaaaa". ZakljucajSve clears the stored values and the static
    /// flags, and OtkljucajSve sets them all again. The log check shows that every message sent
    /// found a handler.
    /// </summary>
    [Fact]
    public void StoreCallbacksStoreTheUnlocks()
    {
        Menu();
        Game.Do("click Komunikacija Kupljen1 ok");
        Assert.Equal("aaaaa", PlayerPrefs.GetString("Otkljucan2"));
        Game.Do("click Komunikacija Kupljen3 ok");
        Assert.Equal("aaaaa", PlayerPrefs.GetString("Otkljucan4"));
        Game.Do("click Glavni ZakljucajSve");
        Assert.Equal("", PlayerPrefs.GetString("Otkljucan4"));
        Assert.False(GlavnaBiranje.unlocked2);
        Game.Do("click Komunikacija Kupljen2 ok");
        Assert.True(GlavnaBiranje.unlocked3);
        Game.Do("click Komunikacija OtkljucajSve ok");
        Assert.True(GlavnaBiranje.unlocked2);
        Assert.Equal("aaaaa", PlayerPrefs.GetString("Otkljucan4"));
        Assert.DoesNotContain(Game.Log, l => l.Contains("has no receiver"));
    }

    /// <summary>
    /// All five starts share one data folder, so the entries add up. The rate dialog is up only on
    /// the loop's third start, 5.5 seconds in.
    /// </summary>
    [Fact]
    public void RateDialogShowsOnTheThirdEntryOnly()
    {
        var data = Game.Start();
        for (int entry = 1; entry <= 4; entry++)
        {
            Game.Start(data: data);
            Game.Do("wait 5.5");
            Assert.Equal(entry == 3, Game.Find("RateDialog").activeSelf);
        }
    }
}
