// The play scene: its start, dress-up, make-up, backgrounds, shuffle, locked items, the side menu,
// talk, music and sound, links and dialogs, hair and wings, and its texts.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test enters the play scene through Game.EnterPlay, drives it with Game.Do command strings
/// such as "tap", "click", "wait" and "key", and then asserts on objects it looks up by hierarchy
/// path.
/// </summary>
public class PlayTests
{
    /// <summary>
    /// Looks up a sprite renderer under Character n of Scena n, so part paths are relative to that
    /// character. n defaults to 1, which matches the Character1 sprite names that tests calling
    /// EnterPlay() without a character expect.
    /// </summary>
    static SpriteRenderer Part(string part, int n = 1) => Game.Get<SpriteRenderer>($"Scena{n}/Character{n}/{part}");
    /// <summary>
    /// Reads the sprite of element button number button. Tests compare its name with "active" and
    /// "normal" to see which item is marked as chosen.
    /// </summary>
    static Sprite Mark(int button) => Game.Get<Image>("Canvas/Panel/Elementi/Button" + button).sprite;
    /// <summary>
    /// Finds the lock overlay for slot n. Tests check slots 1 to 6, and an active overlay means
    /// that slot's item is locked.
    /// </summary>
    static GameObject Lock(int n) => Game.Find("Canvas/Panel/Katanci/Katanac" + n);
    static ButtonManager Manager => Game.Get<ButtonManager>("ButtonManager");

    [Fact]
    public void SceneStartsWithTheCharacterInItsModeThenChoosesTheFirstCategory()
    {
        // zvuk is cleared before entry, yet the start-state checks below still expect btnMusicON
        // and BackMusic to be active.
        PlayerPrefs.SetInt("zvuk", 0);
        // With settled: false, the asserts up to the wait see character 2 right after loading,
        // still at (0, 0, 0), before the scene's timed steps have run.
        Game.EnterPlay(2, "btnMakeUpEvent", settled: false);
        var scena = Game.Find("Scena2");
        Assert.True(scena.activeSelf && !Game.Find("Scena1").activeSelf);
        Assert.Equal(new Vector3(0, 0, 0), scena.transform.localPosition);
        Assert.Equal(1.75f, scena.transform.localScale.x);
        Assert.Equal(1.55f, Game.Find("MainScena/Background").transform.localScale.x);
        Assert.Equal("Pozadine/1/1", Game.Get<SpriteRenderer>("MainScena/Background").sprite.name);
        Assert.True(AD_tools2.bannerShown);
        Assert.True(Game.Find("btnMusicON").activeSelf && Game.Find("BackMusic").activeSelf);
        Assert.True(Game.Find("btnDressUp").activeSelf && !Game.Find("btnMakeUp").activeSelf);

        // The 1.8-second wait lets the delayed steps run. The scroll resets to 0, Button7 is
        // marked active, the icons are filled, the btnMakeUp2 event is reported and the scene
        // moves to (0, -5, 0).
        Game.Do("wait 1.8");
        Assert.Equal(0, Game.Get<Scrollbar>("Canvas/Panel/Scroll View/Scrollbar").value);
        Assert.Equal("Ikone/Character1/Rukavice/3", Game.Get<Image>("Canvas/Panel/Elementi/Button3/Image3").sprite.name);
        Assert.Equal("active", Game.Get<Image>("Canvas/Panel/Scroll View/ContentPanel/Button7").sprite.name);
        Assert.Contains("callFlurry(Scenaplay***btnMakeUp2)", AndroidJavaObject.calls);
        Assert.Equal(new Vector3(0, -5, 0), scena.transform.localPosition);
        Assert.True(Game.Find("btnDressUp").activeSelf && !Game.Find("btnMakeUp").activeSelf);
        // Unlike the locked-item tests, this test never sets AD_tools2.videoReady, and no lock
        // shows.
        Assert.All(Enumerable.Range(1, 6), i => Assert.False(Lock(i).activeSelf));
        Game.NoExceptions();
    }

    [Fact]
    public void DressUpPutsTheItemOnItsHolderAndTheSameItemTakesItOff()
    {
        Game.EnterPlay();
        // ClickButton2 picks the category and ClickElement3 puts its third item on the Majica
        // holder. The sprite name runs folder, character, category, item number, then frame 1.
        Game.Do("click ButtonManager ClickButton2", "click ButtonManager ClickElement3");
        Assert.Equal("Odeca/Character1/Majice/3/1", Part("Majica").sprite.name);
        Assert.Equal("active", Mark(3).name);
        Assert.Equal("normal", Mark(1).name);
        Assert.True(Game.Get<AudioSource>("Voice/PostaviOdecu").isPlaying);
        Assert.Contains("callFlurry(Scenaplay***dugmeElem3)", AndroidJavaObject.calls);

        // A second click on the worn item takes it off, so the holder goes back to the sprite
        // named prazna and the mark back to normal.
        Game.Do("click ButtonManager ClickElement3");
        Assert.Equal("prazna", Part("Majica").sprite.name);
        Assert.Equal("normal", Mark(3).name);

        // Tapping the element button itself, rather than calling ClickElement, also plays the
        // Efekti particles once.
        Game.Do("click ButtonManager ClickButton7", "tap dugmeElem9");
        Assert.Equal("Odeca/Character1/Dodaci/9/1", Part("Dodaci").sprite.name);
        Assert.Equal(1, Game.Get<ParticleSystem>("Efekti").playCount);

        // Pocetak resets every clothes holder to prazna, including the one put on just before.
        Game.Get<MenjajTeksturu>("Teksture1").Pocetak();
        Assert.Equal("prazna", Part("Dodaci").sprite.name);
    }

    [Fact]
    public void PutOnSoundIsSilentWhileSoundIsOff()
    {
        Game.EnterPlay();
        // sound is cleared after entry. The put-on still happens, but the PostaviOdecu voice does
        // not start.
        PlayerPrefs.SetInt("sound", 0);
        Game.Do("click ButtonManager ClickElement2");
        Assert.Equal("Odeca/Character1/Haljine/2/1", Part("Haljina").sprite.name);
        Assert.False(Game.Get<AudioSource>("Voice/PostaviOdecu").isPlaying);
    }

    [Fact]
    public void MakeUpMovesTheCharacterAndPutsItsItemsOn()
    {
        Game.EnterPlay(3);
        var scena = Game.Find("Scena3").transform;
        // Tapping btnMakeUp and waiting one second moves Scena3 to (0, -5, 0) at scale 1.75.
        Game.Do("tap btnMakeUp", "wait 1");
        Assert.Equal(new Vector3(0, -5, 0), scena.position);
        Assert.Equal(1.75f, scena.localScale.x);
        Game.Do("click ButtonManager ClickButton12", "click ButtonManager ClickElement4");
        Assert.Equal("Odeca/Character3/Usne/4/1", Part("Usne", 3).sprite.name);
        // ClickButton11 chooses the category. Tapping elem8_m directly then plays the particles
        // and the DugmeAnim animation on that button.
        Game.Do("click ButtonManager ClickButton11", "tap elem8_m");
        Assert.Equal("Odeca/Character3/Trepavice/8/1", Part("Trepavice", 3).sprite.name);
        Assert.Equal(1, Game.Get<ParticleSystem>("Efekti").playCount);
        Assert.Equal("DugmeAnim", Game.Get<Animation>("elem8_m").lastPlayed);

        // MakeUpTeksture.Pocetak clears the make-up holders, as MenjajTeksturu.Pocetak does for
        // clothes.
        Game.Get<MakeUpTeksture>("Teksture3").Pocetak();
        Assert.Equal("prazna", Part("Usne", 3).sprite.name);
        // btnDressUp brings the scene back to (0, 4, 0) at scale 1.
        Game.Do("tap btnDressUp", "wait 1");
        Assert.Equal(new Vector3(0, 4, 0), scena.position);
        Assert.Equal(1, scena.localScale.x);
    }

    [Fact]
    public void AfterMakeUpTheDressEffectPlaysOnTheDress()
    {
        Game.EnterPlay(3);
        // This goes to make-up and back before tapping a dress item, then checks that the effect
        // sits at (-0.5, 1.93, 0) after that round trip.
        Game.Do("tap btnMakeUp", "wait 1", "tap btnDressUp", "wait 1", "tap dugmeElem7");
        Assert.Equal(new Vector3(-0.5f, 1.93f, 0), Game.Find("Efekti").transform.localPosition);
    }

    [Fact]
    public void HairItemHidesTheDefaultHairAndTakingItOffShowsIt()
    {
        Game.EnterPlay();
        // kosa_def is the default hair under the head pivot. Wearing a Kosa item disables it, and
        // taking the item off enables it again.
        var kosaDef = Part("glava_pivot/glava/kosa_def");
        Game.Do("tap btnMakeUp", "wait 1", "click ButtonManager ClickElement5");
        Assert.Equal("Odeca/Character1/Kosa/5/1", Part("Kosa").sprite.name);
        Assert.False(kosaDef.enabled);
        Game.Do("click ButtonManager ClickElement5");
        Assert.True(kosaDef.enabled);
        Assert.Equal("prazna", Part("Kosa").sprite.name);
    }

    [Fact]
    public void BackgroundPickerSetsAndMarksTheBackground()
    {
        Game.EnterPlay();
        // ClickChangeBackground fills the element icons with background pictures and marks
        // category Button15 as active.
        Game.Do("click ButtonManager ClickChangeBackground");
        Assert.Equal("Ikone/Pozadine/2", Game.Get<Image>("Canvas/Panel/Elementi/Button2/Image2").sprite.name);
        Assert.Equal("active", Game.Get<Image>("Canvas/Panel/Scroll View/ContentPanel/Button15").sprite.name);
        Game.Do("click ButtonManager ClickElement4");
        Assert.Equal("Pozadine/4/1", Game.Get<SpriteRenderer>("MainScena/Background").sprite.name);
        Assert.Equal("active", Mark(4).name);
        Assert.Equal("normal", Mark(1).name);

        var pozadina = Game.Get<PromeniPozadinu>("PromeniPozadinu");
        Assert.True(Game.Get<AudioSource>("MainScena/Pozadine/Poz3").enabled);
        Assert.True(Game.Get<AudioSource>("MainScena/Pozadine/Poz1").isPlaying);
        // UgasiZvukPozadine disables Poz3's source and stops Poz1.
        pozadina.UgasiZvukPozadine();
        Assert.False(Game.Get<AudioSource>("MainScena/Pozadine/Poz3").enabled);
        Assert.False(Game.Get<AudioSource>("MainScena/Pozadine/Poz1").isPlaying);
        // ResetPozadine then hides Poz1 and leaves Background with no sprite at all.
        pozadina.ResetPozadine();
        Assert.False(Game.Find("MainScena/Pozadine/Poz1").activeSelf);
        Assert.Null(Game.Get<SpriteRenderer>("MainScena/Background").sprite);
    }

    [Fact]
    public void BackgroundButtonStepsOnlyWithTheSideMenuOpenAndWraps()
    {
        Game.EnterPlay();
        var background = Game.Get<SpriteRenderer>("MainScena/Background");
        // btnPozadina changes nothing until btnMenu has opened the side menu.
        Game.Do("tap btnPozadina");
        Assert.Equal("Pozadine/1/1", background.sprite.name);
        Game.Do("tap btnMenu");
        // Five taps step the background from 1 to 6.
        for (int i = 2; i <= 6; i++) Game.Do("tap btnPozadina");
        Assert.Equal("Pozadine/6/1", background.sprite.name);
        PlayerPrefs.SetInt("zvuk", 0);
        // A sixth tap wraps back to 1. Because zvuk is 0, that background's Poz1 source stays
        // disabled.
        Game.Do("tap btnPozadina");
        Assert.Equal("Pozadine/1/1", background.sprite.name);
        Assert.False(Game.Get<AudioSource>("MainScena/Pozadine/Poz1").enabled);
    }

    [Fact]
    public void ShuffleDressesEveryCategoryAndPicksABackground()
    {
        Game.EnterPlay(4);
        // The 1.6-second wait covers the shuffle. Afterwards each of the fourteen listed holders
        // has a Character4 item and a background is set.
        Game.Do("tap btnShuffle", "wait 1.6");
        foreach (var part in new[] { "Haljina", "Majica", "Suknja", "Rukavice", "Cipele", "Narukvica", "Dodaci", "Ukras za kosu", "Kosa", "Oci", "Trepavice", "Usne", "Face Paint", "Ogrlica" })
            Assert.StartsWith("Odeca/Character4/", Part(part, 4).sprite.name);
        Assert.StartsWith("Pozadine/", Game.Get<SpriteRenderer>("MainScena/Background").sprite.name);
    }

    [Fact]
    public void ShufflePutsOnEvenTheItemWornByHand()
    {
        Game.EnterPlay();
        // With no category chosen, ClickElement3 wears Haljine item 3. In make-up, ClickElement5
        // wears Kosa item 5.
        Game.Do("click ButtonManager ClickElement3", "tap btnMakeUp", "wait 1", "click ButtonManager ClickElement5");
        // Re-applying the worn items with the final argument true leaves them on, where a second
        // click would take them off.
        Game.Get<MenjajTeksturu>("Teksture1").PromeniOdecu(0, 0, 3, true);
        Game.Get<MakeUpTeksture>("Teksture1").MakeUp(0, 1, 5, true);
        Assert.Equal("Odeca/Character1/Haljine/3/1", Part("Haljina").sprite.name);
        Assert.Equal("Odeca/Character1/Kosa/5/1", Part("Kosa").sprite.name);
        // A normal click afterwards still removes the hair.
        Game.Do("click ButtonManager ClickElement5");
        Assert.Equal("prazna", Part("Kosa").sprite.name);
    }

    [Fact]
    public void WithARewardedVideoLockedItemsAskForItAndTheRewardUnlocksThemForGood()
    {
        // The same data from Game.Start is passed to both EnterPlay calls, so the unlock carries
        // into the second entry.
        var data = Game.Start();
        AD_tools2.videoReady = true;
        Game.EnterPlay(data: data);
        // videoReady is set again after entering. With it set, category 1 locks only slot 6.
        AD_tools2.videoReady = true;
        Game.Do("click ButtonManager ClickButton1");
        Assert.True(Lock(6).activeSelf);
        Assert.All(Enumerable.Range(1, 5), i => Assert.False(Lock(i).activeSelf));
        // Clicking the locked item requests one rewarded video and wears nothing yet.
        Game.Do("click ButtonManager ClickElement6");
        Assert.Equal(1, AD_tools2.rewardedVideoRequests);
        Assert.Null(Part("Haljina").sprite);

        // NastaviKlik grants the reward. Item 6 is worn, tabel[0, 5] and the 0item05 pref both
        // become 1, and the lock hides.
        Game.Do("click ButtonManager NastaviKlik");
        Assert.Equal("Odeca/Character1/Haljine/6/1", Part("Haljina").sprite.name);
        Assert.Equal(1, ShopItemsScript.tabel[0, 5]);
        Assert.Equal(1, PlayerPrefs.GetInt("0item05"));
        Assert.False(Lock(6).activeSelf);

        // After re-entry, slot 6 stays unlocked and the request count reads 0, so the click wears
        // the item without asking for a video.
        Game.EnterPlay(data: data);
        AD_tools2.videoReady = true;
        Game.Do("click ButtonManager ClickButton1");
        Assert.False(Lock(6).activeSelf);
        Game.Do("click ButtonManager ClickElement6");
        Assert.Equal(0, AD_tools2.rewardedVideoRequests);
        Assert.Equal("Odeca/Character1/Haljine/6/1", Part("Haljina").sprite.name);
    }

    /// <summary>
    /// Each case's trailing comment names the locked entry: the zero-based character and category
    /// indices, then the button name. For example, character 4 with ClickButton14 gives 3 and 13,
    /// so the entry is 313elem3_m. Exactly one of the six slots shows a lock.
    /// </summary>
    [Theory]
    [InlineData(1, "ClickButton1", 6)]    // 00dugmeElem6
    [InlineData(2, "ClickButton2", 5)]    // 11dugmeElem5
    [InlineData(1, "ClickButton9", 5)]    // 08elem5_m
    [InlineData(4, "ClickButton14", 3)]   // 313elem3_m
    public void LockedListIsKeyedByCharacterCategoryAndButton(int character, string category, int locked)
    {
        Game.EnterPlay(character);
        AD_tools2.videoReady = true;
        Game.Do("click ButtonManager " + category);
        Assert.True(Lock(locked).activeSelf);
        Assert.Equal(1, Enumerable.Range(1, 6).Count(i => Lock(i).activeSelf));
    }

    [Fact]
    public void ShopScriptUnlocksLocksAndRemovesLocks()
    {
        Game.EnterPlay();
        var shop = Game.Get<ShopItemsScript>("ShopItemsScript");
        // ZakljucajSve shows all six locks and writes 0 to prefs such as 3item135. Reading with a
        // default of 7 shows the 0 was actually written.
        shop.ZakljucajSve();
        Assert.All(Enumerable.Range(1, 6), i => Assert.True(Lock(i).activeSelf));
        Assert.Equal(0, PlayerPrefs.GetInt("3item135", 7));
        // RemoveLocks only hides the overlays. OtkljucajSve then writes 1 to the prefs.
        shop.RemoveLocks();
        Assert.All(Enumerable.Range(1, 6), i => Assert.False(Lock(i).activeSelf));
        shop.OtkljucajSve();
        Assert.Equal(1, PlayerPrefs.GetInt("3item135"));
        ShopItemsScript.tabel[2, 2] = 0;
        // Init(3) reloads tabel from the prefs, so the entry cleared by hand reads 1 again.
        shop.Init(3);
        Assert.Equal(1, ShopItemsScript.tabel[2, 2]);
    }

    [Fact]
    public void SideMenuSlidesAndHomeGoesBackThroughLoading()
    {
        Game.EnterPlay();
        var holder = Game.Get<Animator>("MainScena/Buttons/btnDesno/ostliHolder");
        // btnMenu toggles the side menu: the first tap triggers show and the second triggers hide.
        Game.Do("tap btnMenu");
        Assert.Equal("show", holder.lastTrigger);
        Game.Do("tap btnMenu");
        Assert.Equal("hide", holder.lastTrigger);
        // btnSettings slides btnSound with the dole trigger.
        Game.Do("tap btnSettings");
        Assert.Equal("dole", Game.Get<Animator>("MainScena/Buttons/DugmiciDesno/btnSound").lastTrigger);
        // btnSave opens ZadnjiEkran and sets canShowAds.
        Game.Do("tap btnSave");
        Assert.True(Game.Find("ZadnjiEkran").activeSelf);
        Assert.True(ButtonManager.canShowAds);
        // btnFinish shows the GameOver_A interstitial and also opens ZadnjiEkran, so the screen is
        // hidden again before each following tap.
        Game.Do("click ZadnjiEkran SetActive false", "tap btnFinish");
        Assert.Equal("GameOver_A", AD_tools2.lastInterstitial);
        Assert.True(Game.Find("ZadnjiEkran").activeSelf);
        // Home loads Loading after about one second, and Loading moves on to ScenaMain about two
        // seconds later.
        Game.Do("click ZadnjiEkran SetActive false", "tap btnHome", "wait 1.1");
        Assert.Equal("Loading", Application.loadedLevelName);
        Game.Do("wait 2.1");
        Assert.Equal("ScenaMain", Application.loadedLevelName);
    }

    [Fact]
    public void BackKeyClosesMenusInTheCodesOrderThenGoesHome()
    {
        Game.EnterPlay();
        // The array follows the back key's order. Each escape closes only the first dialog in the
        // list that is still open and leaves the later ones open.
        string[] order = { "MenuChoose", "ShopDialog", "MoreGamesDialog", "AboutDialog" };
        foreach (var dialog in order) Game.Do($"click {dialog} SetActive true");
        foreach (var dialog in order)
        {
            Game.Do("key escape");
            Assert.False(Game.Find(dialog).activeSelf, dialog);
            Assert.All(order.SkipWhile(d => d != dialog).Skip(1), d => Assert.True(Game.Find(d).activeSelf, d));
        }
        Assert.Equal("ScenaPlay", Application.loadedLevelName);
        // Once every dialog is closed, escape leaves the scene through Loading.
        Game.Do("key escape", "wait 1.1");
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void TappingACharacterPlaysItsNextLineAndReportsIt()
    {
        Game.EnterPlay(4);
        var voice = Game.Get<AudioSource>("Scena4/Character4");
        // Each tap plays the character's next line and reports one callFlurry event named after
        // that character. No event is sent for another character.
        Game.Do("tap Character4");
        Assert.Equal("Character4 line 1", voice.clip.name);
        Assert.True(voice.isPlaying);
        Game.Do("tap Character4");
        Assert.Equal("Character4 line 2", voice.clip.name);
        Assert.Equal(2, AndroidJavaObject.calls.Count(c => c == "callFlurry(Scenaplay***Character4)"));
        Assert.DoesNotContain("callFlurry(Scenaplay***Character3)", AndroidJavaObject.calls);
    }

    [Fact]
    public void MusicAndSoundTogglesAreKeptAndVoiceFollowsThem()
    {
        Game.EnterPlay();
        var music = Game.Get<AudioSource>("BackMusic");
        var ambient = Game.Get<AudioSource>("MainScena/Pozadine/Poz1");
        Assert.True(music.isPlaying && ambient.isPlaying);
        // btnMusicON writes zvuk 0, hides BackMusic and stops both the music and the ambient Poz1
        // source.
        Game.Do("tap btnMusicON");
        Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));
        Assert.False(Game.Find("BackMusic").activeSelf || music.isPlaying || ambient.isPlaying);
        // btnSoundON writes sound 0 and shows btnSoundOFF. After that, tapping the character plays
        // no voice.
        Game.Do("tap btnSoundON");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(Game.Find("btnSoundOFF").activeSelf);
        Game.Do("tap Character1");
        Assert.False(Game.Get<AudioSource>("Scena1/Character1").isPlaying);
        var glavna = Game.Get<Glavna>("GlavnaSkripta");
        // SoundControl and MusicControl toggle both settings back, writing 1 to each pref and
        // restarting the music.
        glavna.SoundControl();
        glavna.MusicControl();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("zvuk"));
        Assert.True(music.isPlaying && Game.Find("btnMusicON").activeSelf);
        // PlaySoundKamera plays the Kamera clip now that sound is 1.
        Game.Get<Voice>("Voice").PlaySoundKamera();
        Assert.True(Game.Get<AudioSource>("Voice/Kamera").isPlaying);
    }

    [Fact]
    public void LinksAndDialogsOfThePlayScene()
    {
        Game.EnterPlay();
        // The side menu is opened first, then btnMoreGames opens linkMoreGames as the only URL
        // recorded so far.
        Game.Do("tap btnMenu", "tap btnMoreGames");
        Assert.Equal(GlavnaBiranje.linkMoreGames, Application.openedURLs.Single());
        Game.Do("tap btnAbout");
        Assert.True(Game.Find("AboutDialog").activeSelf);
        Game.Do("tap btnCloseAbout");
        Assert.False(Game.Find("AboutDialog").activeSelf);
        // ButtonsCategories is hidden first so the test can show that closing MoreGamesDialog
        // makes it active again.
        Game.Do("click MoreGamesDialog SetActive true", "click Canvas/ButtonsCategories SetActive false", "tap btnCloseMoreGames");
        Assert.False(Game.Find("MoreGamesDialog").activeSelf);
        Assert.True(Game.Find("Canvas/ButtonsCategories").activeSelf);
        Game.Do("click ShopDialog SetActive true", "tap btnCloseShopDialogSP");
        Assert.False(Game.Find("ShopDialog").activeSelf);
        // btnSite, btnGooglePlay and btnRateUs open their URLs in that order, with btnGooglePlay
        // reusing linkMoreGames. btnFacebook uses the FaceLike Java call instead of a URL.
        Game.Do("click ButtonManager btnSite", "click ButtonManager btnGooglePlay", "click ButtonManager btnRateUs", "click ButtonManager btnFacebook");
        Assert.Equal(new[] { GlavnaBiranje.linkSite, GlavnaBiranje.linkMoreGames, GlavnaBiranje.linkRateUs }, Application.openedURLs.Skip(1));
        Assert.Contains("FaceLike(" + GlavnaBiranje.linkFB + ")", AndroidJavaObject.calls);
        // CloseDialogEvent hides the named dialog and reports a Cancel event under
        // ScenaBiranjeShop.
        Game.Do("click AboutDialog SetActive true", "click ButtonManager CloseDialogEvent AboutDialog");
        Assert.False(Game.Find("AboutDialog").activeSelf);
        Assert.Contains("callFlurry(ScenaBiranjeShop***Cancel)", AndroidJavaObject.calls);
    }

    [Fact]
    public void HairAndWingsCycleTheChosenCharactersFrames()
    {
        Game.EnterPlay(1);
        var hair = Part("glava_pivot/glava/kosa");
        var wings = Part("krila");
        var seen = new System.Collections.Generic.HashSet<string>();
        // Every 0.1 seconds for four seconds, the hair and wing sprite names are collected. Each
        // name seen must be one of the listed Dinah Kosa or Cipele frames.
        for (int i = 0; i < 40; i++) { Game.Do("wait 0.1"); seen.Add(hair.sprite.name); seen.Add(wings.sprite.name); }
        var frames = "";
        // Sampling every 0.02 seconds records each change of the wings' last frame digit. "1232"
        // shows the frames running up to 3 and back to 2.
        for (int i = 0; i < 40; i++) { Game.Do("wait 0.02"); if (!frames.EndsWith(wings.sprite.name[^1])) frames += wings.sprite.name[^1]; }
        Assert.Contains("1232", frames);
        Assert.Superset(new System.Collections.Generic.HashSet<string> { "Odeca/Dinah/Kosa/1/1", "Odeca/Dinah/Kosa/1/2", "Odeca/Dinah/Kosa/1/3", "Odeca/Dinah/Cipele/1/1", "Odeca/Dinah/Cipele/1/3" }, seen);
        // ChangeHair and ChangeWings take a folder path. Within half a second, both cycle through
        // that folder's frames.
        hair.GetComponent<KosaAnimSkripta>().ChangeHair("Odeca/Dinah/Kosa/2");
        wings.GetComponent<KrilaAnimScipta>().ChangeWings("Odeca/Dinah/Cipele/2");
        Game.Do("wait 0.5");
        Assert.StartsWith("Odeca/Dinah/Kosa/2/", hair.sprite.name);
        Assert.StartsWith("Odeca/Dinah/Cipele/2/", wings.sprite.name);
    }

    [Fact]
    public void PlaySceneTextsShow()
    {
        Game.EnterPlay();
        // The Lokalizacija texts are set when the scene is entered, and these checks expect the
        // English texts.
        Assert.Equal("Camera", Game.Get<TextMesh>("Lokalizacija/Tekst0").text);
        Assert.Equal("Finish", Game.Get<TextMesh>("Lokalizacija/Tekst4").text);
        Assert.Equal("Done", Game.Get<TextMesh>("Lokalizacija/Tekst11").text);
    }
}
