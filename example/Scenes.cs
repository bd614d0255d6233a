// The host's part of the engine's scenes: "Loading", "ScenaMain" and "ScenaPlay", built in code with
// the objects the game's scripts look up and the fields the Inspector would set. Engine scenes are
// not written; art is blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when the engine loads it; object names matter because the game's
/// scripts and the Host commands look objects up by name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Replaced with a fresh sprite each time the main or play scene is built.
    /// </summary>
    static Sprite blank;

    /// <summary>
    /// The main scene's builder captures serverPath, so every load of ScenaMain gets the same path.
    /// </summary>
    public static void Register(string serverPath)
    {
        Engine.RegisterScene("Loading", BuildLoading);
        Engine.RegisterScene("ScenaMain", () => BuildMain(serverPath));
        Engine.RegisterScene("ScenaPlay", BuildPlay);
    }

    // ---------------------------------------------------------------- helpers

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        // Parented with worldPositionStays false, but the position is then set in world space, so
        // x, y and z are world coordinates and not offsets from the parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.position = new Vector3(x, y, z);
        // Deactivated only after parenting and placing, so dialogs passed active: false start
        // hidden.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>An object the scripts tap by name: a box collider, and the button animation they play.</summary>
    static GameObject Tap(string name, GameObject parent, float x, float y, float z, float w = 1.6f, float h = 1.6f, bool active = true)
    {
        var go = Obj(name, parent, x, y, z, active);
        // Width and height are in world units, 1.6 by 1.6 unless given, with a depth of 0.5.
        Add<BoxCollider>(go).size = new Vector3(w, h, 0.5f);
        Add<Animation>(go);
        return go;
    }

    static Sprite Blank(string name)
    {
        // A 4 by 4 texture with its pivot at the centre; the name is what Show reports as the
        // sprite.
        var s = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    /// <summary>
    /// Two seconds of mono audio at 44100 Hz, which is 88200 samples.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 44100 * 2, 1, 44100, false);

    static AudioSource Audio(GameObject go, string clip = null)
    {
        var a = Add<AudioSource>(go);
        // Without a clip name the source is left with no clip.
        if (clip != null) a.clip = Clip(clip);
        return a;
    }

    /// <summary>Music or an ambient sound: loops, and plays whenever its object is active.</summary>
    static void Music(GameObject go, string clip)
    {
        var a = Audio(go, clip);
        a.loop = a.playOnAwake = true;
    }

    static TextMesh Label(string name, GameObject parent) => Add<TextMesh>(Obj(name, parent));

    static GameObject Camera()
    {
        // Placed at z -10 and tagged MainCamera, so Camera.main, which TapObject projects through,
        // finds it.
        var cam = Obj("Main Camera", null, 0, 0, -10);
        cam.tag = "MainCamera";
        // An orthographic half-height of 14 world units.
        Add<UnityEngine.Camera>(cam).orthographicSize = 14;
        return cam;
    }

    /// <summary>The music and sound toggles, each an ON and an OFF button in a holder that slides, and
    /// the about button, one under another from the top.</summary>
    static (GameObject, GameObject, GameObject, GameObject) Toggles(GameObject desno, float x, float top)
    {
        // Each holder carries both an Animator and an Animation and sits at the given x and y, at
        // z -3 under desno.
        GameObject Holder(string name, float y)
        {
            var holder = Obj(name, desno, x, y, -3);
            Add<Animator>(holder);
            Add<Animation>(holder);
            return holder;
        }
        // Spaced two units apart: with a top of 10 the music holder is at y 10, the sound holder
        // at 8 and btnAbout at 6.
        var music = Holder("btnMusic", top);
        var sound = Holder("btnSound", top - 2);
        Add<Animator>(Tap("btnAbout", desno, x, top - 4, -3));
        // Each ON and OFF pair shares one place; the OFF buttons start inactive, so music and
        // sound begin switched on.
        return (Tap("btnMusicON", music, x, top, -3), Tap("btnMusicOFF", music, x, top, -3, active: false),
            Tap("btnSoundON", sound, x, top - 2, -3), Tap("btnSoundOFF", sound, x, top - 2, -3, active: false));
    }

    /// <summary>
    /// A root-level object named for the component it carries.
    /// </summary>
    static T Comm<T>(string name) where T : Component => Add<T>(Obj(name));

    // ---------------------------------------------------------------- Loading

    static void BuildLoading()
    {
        Camera();
        var background = Obj("Background", null, 0, 0, 10);
        Add<SpriteRenderer>(Obj("LOADING", background, 0, 0, 10));
        // The loading text is a child of the Loading object, six units below the centre.
        var loading = Add<LoadingScript>(Obj("Loading"));
        loading.textLoading = Obj("TextLoading", loading.gameObject, 0, -6, 0);
        Add<TextMesh>(loading.textLoading).text = "Loading...";
    }

    // ---------------------------------------------------------------- ScenaMain

    static void BuildMain(string serverPath)
    {
        blank = Blank("blank");
        Camera();
        Add<SpriteRenderer>(Obj("Background", null, 0, 0, 10));
        // Passed to several scripts as their buttonKomunikacija object.
        var flurry = Comm<DugmiciKomunikacija>("DugmiciKomunikacija");
        var komunikacija = Comm<Komunikacija>("Komunikacija");
        Comm<FB_myManager>("Facebook");
        var homeSound = Obj("HomeSound");
        // Loops, and plays whenever HomeSound is active.
        Music(homeSound, "home music");

        // The menu's buttons: the three right ones slide down under btnSettings.
        var canvas = Obj("Canvas");
        var buttons = Obj("Buttons", canvas);
        // Toggles at x 6 with a top of 10 place the ON/OFF buttons at y 10 and 8 and btnAbout at
        // 6, all under this object; btnSettings sits lower, at y 3.
        var desno = Obj("DugmiciDesno", buttons, 6, 10, -3);
        Add<ZalepiDesnoGoreMain>(desno);
        var (musicON, musicOFF, soundON, soundOFF) = Toggles(desno, 6, 10);
        Tap("btnSettings", buttons, 6, 3, -3);
        Tap("btnSoundSettings", buttons, -6, 10, -3);
        Tap("btnShop", buttons, -6, 8, -3);
        // Inactive and without a collider, so "tap btnUnlockAll" cannot reach it.
        var unlockAll = Obj("btnUnlockAll", buttons, -6, 6, -3, false);

        // The character carousel.
        var characters = Obj("Characters");
        // The same raycaster is handed to GlavnaBiranje as charactersCollider.
        var raycaster = Add<GraphicRaycaster>(characters);
        var holder = Obj("Holder", characters);
        var scrollRect = Obj("ScrollRect", holder);
        // The only object named Scrollbar in this scene, so "scroll Scrollbar VALUE" reaches it;
        // its value changes call OnSliderChange, which is wired up further down.
        var bar = Add<Scrollbar>(Obj("Scrollbar", scrollRect));
        // Named Holder like its grandparent, so a plain-name lookup of Holder can return either
        // one.
        var heads = Obj("Holder", scrollRect);
        var voices = new AudioSource[4];
        // Button1 to Button4 each get a voice source with no clip and an Animator, and Image1 to
        // Image4 are fully transparent.
        for (int i = 0; i < 4; i++)
        {
            var button = Obj("Button" + (i + 1), heads);
            voices[i] = Audio(button);
            Add<Animator>(button);
            Add<Image>(Obj("Image" + (i + 1), heads)).color = new Color(0, 0, 0, 0);
        }
        var circles = Obj("Kruzici", holder);
        // Krug1 to Krug4 start inactive.
        var kruzici = Enumerable.Range(1, 4).Select(i => Obj("Krug" + i, circles, active: false)).ToArray();
        // The ChooseGame and Prica sources are made once here and shared by Sound, SettingMenu and
        // GlavnaBiranje.
        var chooseGame = Enumerable.Range(1, 4).Select(i => Audio(Obj("ChooseGame" + i, characters), "choose game " + i)).ToArray();
        var prica = Enumerable.Range(1, 4).Select(i => Audio(Obj("Prica" + i, characters), "story " + i)).ToArray();

        // Sound.
        var soundGo = Obj("Sound");
        var sound = Add<Sound>(soundGo);
        // The looping source that Music added to HomeSound.
        sound.homeScena = homeSound.GetComponent<AudioSource>();
        sound.click = Audio(Obj("Click", soundGo), "click");
        sound.introduceDinah = Clip("introduce Dinah");
        sound.introduceAria = Clip("introduce Aria");
        sound.introducePhilip = Clip("introduce Philip");
        // The introduction clips are bare clips, not sources.
        sound.introduceCharacter4 = Clip("introduce Character4");
        (sound.chooseGame1, sound.chooseGame2, sound.chooseGame3, sound.chooseGame4) = (chooseGame[0], chooseGame[1], chooseGame[2], chooseGame[3]);

        // The dialogs.
        var quit = Obj("QuitDialog", null, 0, 0, -5, false);
        var gameMode = Obj("ChooseGameMode", null, 0, 0, -5, false);
        // A wide 15 by 6 box at y -10 inside the game-mode dialog.
        Tap("ZatamniGameMode", gameMode, 0, -10, -5, 15, 6);
        var shop = Obj("ShopDialog", null, 0, 0, -5, false);
        Tap("btnCloseShop", shop, 5, 11, -6);
        var about = Obj("AboutDialog", null, 0, 0, -5, false);
        var rate = Obj("RateDialog", null, 0, 0, -5, false);

        // The dialog carries its own SettingMenu, which also holds a reference to the dialog
        // itself.
        var settings = Obj("SettingsDialog", null, 0, 0, -5, false);
        var menu = Add<SettingMenu>(settings);
        menu.buttonKomunikacija = flurry.gameObject;
        menu.settingDialog = settings;
        menu.musicON = Obj("MusicON", settings);
        menu.musicOFF = Obj("MusicOFF", settings);
        menu.soundON = Obj("SoundON", settings);
        menu.soundOFF = Obj("SoundOFF", settings);
        menu.homeSound = homeSound;
        // Only the knob's transform is handed over.
        menu.slider = Obj("SliderKnob", settings, 0, -2, -5).transform;
        var volume = Add<Slider>(Obj("VolumeSlider", settings));
        // The volume starts at full.
        volume.value = 1;
        // A change of value passes the Slider to ChangeVolume; "scroll VolumeSlider VALUE" sets
        // it.
        volume.onValueChanged.AddListener(_ => menu.ChangeVolume(volume));
        (menu.prica11, menu.prica21, menu.prica31, menu.prica41) = (prica[0], prica[1], prica[2], prica[3]);
        (menu.prica12, menu.prica22, menu.prica32, menu.prica42) = (chooseGame[0], chooseGame[1], chooseGame[2], chooseGame[3]);
        // The same Sound that holds the home and click sources.
        menu.voice = sound;

        // More games: the list, its banners and the slider.
        var server = Add<UcitajSaServera>(Obj("UcitajSaServera"));
        // The server path given to Register, or the local MoreGamesServer folder.
        server.serverPath = serverPath;
        server.info = Label("ServerInfo", server.gameObject);
        var moreGames = Obj("MoreGamesDialog", null, 0, 0, -5, false);
        var container = Obj("MG_Container", moreGames, 0, 0, -5);
        // The container has a 2D collider that starts disabled.
        Add<BoxCollider2D>(container).enabled = false;
        var klizac = Obj("klizac", moreGames);
        // With its parent at z -5, this local position puts klizac at world (4.15, 6, -8), where
        // its handle "1" is placed.
        klizac.transform.localPosition = new Vector3(4.15f, 6, -3);
        var slider = Add<MGSlider>(klizac);
        slider.MeniMoreGames = moreGames;
        (slider.MinPosY, slider.MaxPosY) = (-6, 6);
        // The handle is named "1" and has a 1 by 1.5 box.
        Tap("1", klizac, 4.15f, 6, -8, 1, 1.5f);
        Tap("DugmeBack", moreGames, -3.5f, 7.5f, -6);
        Tap("test1", moreGames, -3.5f, 5, -6);
        Tap("test2", moreGames, -3.5f, 3, -6);
        Tap("test3", moreGames, -3.5f, 1, -6);
        // A template for banners: an IgraPodaci, a BoxCollider and a child "slika" with a
        // SpriteRenderer.
        var banner = Engine.AsPrefab(new GameObject("Banner"));
        banner.AddComponent<IgraPodaci>();
        banner.AddComponent<BoxCollider>();
        Obj("slika", banner).AddComponent<SpriteRenderer>();
        // Sits on the More Games dialog itself, with the loader at z -7 in front of it.
        var more = Add<PodesiMoreGamesWWW>(moreGames);
        more.bannerPrefab = banner;
        more.loader = Obj("Loader", moreGames, 0, 0, -7);
        more.MeniMoreGames = moreGames;
        more.ButtonCom = flurry.gameObject;
        more.info = Label("Info", moreGames);
        more.characters = characters;

        // The menu's own script, and the texts.
        var glavni = Obj("Glavni");
        // The Komunikacija script is given the Glavni object, not its GlavnaBiranje component.
        komunikacija.Glavni = glavni;
        var glavna = Add<GlavnaBiranje>(glavni);
        (glavna.moreGamesDialog, glavna.quitDialog, glavna.chooseGameModeDialog, glavna.settingsDialog, glavna.shopDialog) = (moreGames, quit, gameMode, settings, shop);
        glavna.soundHome = sound;
        glavna.allButtons = buttons;
        glavna.buttonsFlurry = flurry;
        (glavna.aboutDialog, glavna.homeSound, glavna.komunikacija) = (about, homeSound, komunikacija.gameObject);
        (glavna.katanac2, glavna.katanac3, glavna.unlockAllDugme) = (Obj("Katanac2", heads), Obj("Katanac3", heads), unlockAll);
        (glavna.prica1, glavna.prica2, glavna.prica3, glavna.prica4) = (prica[0], prica[1], prica[2], prica[3]);
        glavna.chooseIcon = Add<Image>(Obj("ChooseIcon", gameMode));
        glavna.characters = characters;
        glavna.kruzici = kruzici;
        (glavna.musicON, glavna.musicOFF, glavna.soundON, glavna.soundOFF) = (musicON, musicOFF, soundON, soundOFF);
        glavna.rateDialog = rate;
        glavna.charactersCollider = raycaster;
        // Moving the carousel scrollbar calls OnSliderChange.
        bar.onValueChanged.AddListener(_ => glavna.OnSliderChange());

        var texts = Obj("Lokalizacija");
        var home = Add<LokalizacijaHome>(texts);
        // Ten world-space labels, Tekst0 to Tekst9.
        home.Tekstovi = Enumerable.Range(0, 10).Select(i => Label("Tekst" + i, texts)).ToArray();
        // UI Text objects placed inside the dialogs whose wording they hold.
        Text UiText(string name, GameObject parent) => Add<Text>(Obj(name, parent));
        home.quitText = UiText("QuitText", quit);
        home.getAllText = UiText("GetAllText", shop);
        home.fullVersionText = UiText("FullVersionText", shop);
        home.takePhotoText = UiText("TakePhotoText", gameMode);
        home.dressUpText = UiText("DressUpText", gameMode);
        home.makeUpText = UiText("MakeUpText", gameMode);
        home.rateText = UiText("RateText", rate);
    }

    // ---------------------------------------------------------------- ScenaPlay

    static readonly string[] dressUpHolders = { "Haljina", "Majica", "Suknja", "Rukavice", "Cipele", "Narukvica", "Dodaci" };
    /// <summary>
    /// Seven holder names for each kind; the order sets each SpriteRenderer's index in
    /// deloviHolder.
    /// </summary>
    static readonly string[] makeUpHolders = { "Ukras za kosu", "Kosa", "Oci", "Trepavice", "Usne", "Face Paint", "Ogrlica" };

    static void BuildPlay()
    {
        blank = Blank("blank");
        // The active, normal and empty sprites are shared by all four characters' texture scripts
        // and by ButtonManager.
        var activeSprite = Blank("active");
        var normalSprite = Blank("normal");
        var prazna = Blank("prazna");
        var camera = Camera();
        var flurry = Comm<DugmiciKomunikacija>("DugmiciKomunikacija");
        var komunikacija = Comm<Komunikacija>("Komunikacija");
        Add<AD_tools2>(Obj("Chartboost"));
        var backMusic = Obj("BackMusic");
        Music(backMusic, "game music");

        // The scene's background, its six ambient sounds, and the main buttons.
        var mainScena = Obj("MainScena");
        // The backdrop at z 10; its SpriteRenderer is the one PromeniPozadinu changes.
        var background = Obj("Background", mainScena, 0, 0, 10);
        Add<SpriteRenderer>(background);
        // ButtonManager later fetches this object again with mainScena.transform.Find("Loading").
        Add<Animator>(Obj("Loading", mainScena));
        var pozadine = Obj("Pozadine", mainScena);
        // Poz1 to Poz6 start inactive with looping ambient sources set to play on awake, so a
        // sound starts when its object is activated.
        var poz = Enumerable.Range(1, 6).Select(i => { var p = Obj("Poz" + i, pozadine, active: false); Music(p, "ambient " + i); return p; }).ToArray();
        var buttons = Obj("Buttons", mainScena);
        // Moved before any children exist; the children below are placed with world coordinates,
        // so this offset does not carry over to them.
        buttons.transform.localPosition = new Vector3(0, -25, -3);
        var desno = Obj("DugmiciDesno", buttons, 6, 10, -3);
        Add<ZalepiDesno>(desno);
        // Toggles at x 5 with a top of 12 give y 12 and 10 for the toggles and 8 for btnAbout;
        // btnSettings is at y 6.
        var (musicON, musicOFF, soundON, soundOFF) = Toggles(desno, 5, 12);
        Tap("btnSettings", desno, 5, 6, -3);
        var levo = Obj("btnDesno", buttons, -6, 12, -3);
        Add<ZalepiLevo>(levo);
        Tap("btnMenu", levo, -5, 12, -3);
        var ostali = Obj("ostliHolder", levo, -5, 10, -3);
        Add<Animator>(ostali);
        string[] side = { "btnHome", "btnPozadina", "btnSave", "btnKamera", "btnShuffle", "btnFinish", "btnMoreGames" };
        // Seven buttons stacked down from y 10 in steps of 2, so btnHome is at 10 and btnMoreGames
        // at -2.
        for (int i = 0; i < side.Length; i++) Tap(side[i], ostali, -5, 10 - 2 * i, -3);
        var gore = Obj("DugmiciGore", buttons, 0, 12, -3);
        Add<ZalepiGore>(gore);
        var btnMakeUp = Tap("btnMakeUp", gore, 3, 12, -3);
        // btnMakeUp and btnDressUp share one spot, and only btnMakeUp starts active.
        var btnDressUp = Tap("btnDressUp", gore, 3, 12, -3, active: false);
        var dole = Obj("DugmiciDole", buttons, 0, -12, -3);
        Add<ZalepiDole>(dole);
        var bigElements = new Image[8];
        // Pair i = 0..3: dugmeElem7 to dugmeElem10 at x -6.5, -4.7, -2.9 and -1.1, and elem7_m to
        // elem10_m at 0.7, 2.5, 4.3 and 6.1, all at y -11; indices 0 to 3 are dress-up and 4 to 7
        // make-up.
        for (int i = 0; i < 4; i++)
        {
            bigElements[i] = Add<Image>(Tap("dugmeElem" + (i + 7), dole, -6.5f + 1.8f * i, -11, -3));
            bigElements[i + 4] = Add<Image>(Tap("elem" + (i + 7) + "_m", dole, 0.7f + 1.8f * i, -11, -3));
        }

        // The UI: the category buttons, the element buttons with their locks, the scrollbars.
        var canvas = Obj("Canvas");
        var panel = Obj("Panel", canvas);
        var scrollView = Obj("Scroll View", panel);
        Add<Scrollbar>(Obj("Scrollbar", scrollView));
        var content = Obj("ContentPanel", scrollView);
        for (int i = 1; i <= 15; i++) Add<Image>(Obj("Button" + i, content));
        var elementi = Obj("Elementi", panel);
        var elements = new Image[6];
        var locks = new GameObject[6];
        // Button1 to Button6 each get an Image plus a child Image.
        for (int i = 1; i <= 6; i++)
        {
            var button = Obj("Button" + i, elementi);
            elements[i - 1] = Add<Image>(button);
            Add<Image>(Obj("Image" + i, button));
        }
        var katanci = Obj("Katanci", panel);
        // The six locks are handed to ShopItemsScript and their parent to ButtonManager.
        for (int i = 0; i < 6; i++) locks[i] = Obj("Katanac" + (i + 1), katanci);
        var categories = Obj("ButtonsCategories", canvas);
        Add<Scrollbar>(Obj("Scrollbar", Obj("ScrollField", categories)));
        var mask = Obj("MaskBackground", canvas);

        // The four characters, each with its holders for clothes and make-up.
        var scene = new GameObject[4];
        var talk = new Collider[4];
        var dressUp = new MenjajTeksturu[4];
        var makeUp = new MakeUpTeksture[4];
        var photo = new Transform[4];
        // Each list is ten long: the six shared element Images first, then the four dress-up or
        // the four make-up big buttons.
        var dressUpButtons = elements.Concat(bigElements.Take(4)).ToArray();
        var makeUpButtons = elements.Concat(bigElements.Skip(4)).ToArray();
        for (int n = 0; n < 4; n++)
        {
            // Scena1 to Scena4 start inactive, one per character.
            var s = scene[n] = Obj("Scena" + (n + 1), null, 0, 4, 0, false);
            Add<BoxCollider>(s).size = new Vector3(8, 14, 0.5f);
            // The scene's box centre is at local z 1, while the character's box below is at z -1,
            // two units nearer the camera.
            s.GetComponent<BoxCollider>().center = new Vector3(0, 0, 1);
            Add<Animator>(s);
            var photoCollider = Obj("Scena" + (n + 1) + "_photo", s, 0, 4, 0);
            Add<BoxCollider>(photoCollider).size = new Vector3(4, 10, 0.5f);
            photo[n] = s.transform;
            var character = Obj("Character" + (n + 1), s, 0, 4, 0);
            var box = Add<BoxCollider>(character);
            (box.size, box.center) = (new Vector3(3, 9, 0.5f), new Vector3(0, 0, -1));
            // The character's box is what slikanje and ucitaj receive as their colliders.
            talk[n] = box;
            Audio(character);
            // The head sits under a pivot object, both at y 8.
            var glava = Obj("glava", Obj("glava_pivot", character, 0, 8, 0), 0, 8, 0);
            Add<SpriteRenderer>(Obj("kosa_def", glava, 0, 8, 0));
            Add<SpriteRenderer>(Obj("kosa", glava, 0, 8, 0));
            // The hair script goes on "kosa", found through the head's Transform.Find.
            Add<KosaAnimSkripta>(glava.transform.Find("kosa").gameObject);
            Obj("usta_pricanje", Obj("usta", glava, 0, 7.5f, 0), 0, 7.5f, 0);
            var krila = Obj("krila", character, 0, 5, 0.5f);
            Add<SpriteRenderer>(krila);
            Add<KrilaAnimScipta>(krila);
            // A root object that carries both the dress-up and the make-up texture scripts for one
            // character.
            var teksture = Obj("Teksture" + (n + 1));
            dressUp[n] = Add<MenjajTeksturu>(teksture);
            // One SpriteRenderer per holder name is created under the character.
            dressUp[n].deloviHolder = dressUpHolders.Select(h => Add<SpriteRenderer>(Obj(h, character, 0, 4, 0))).ToArray();
            (dressUp[n].dressUpElementi, dressUp[n].activeSprite, dressUp[n].normalSprite, dressUp[n].prazna) = (dressUpButtons, activeSprite, normalSprite, prazna);
            makeUp[n] = Add<MakeUpTeksture>(teksture);
            makeUp[n].deloviHolder = makeUpHolders.Select(h => Add<SpriteRenderer>(Obj(h, character, 0, 4, 0))).ToArray();
            (makeUp[n].makeUpElementi, makeUp[n].activeSprite, makeUp[n].normalSprite, makeUp[n].prazna) = (makeUpButtons, activeSprite, normalSprite, prazna);
        }

        // The object itself, not its Glavna component, is what slikanje and ucitaj receive as
        // Glavna.
        var glavnaGo = Obj("GlavnaSkripta");
        var glavna = Add<Glavna>(glavnaGo);
        (glavna.scena1, glavna.scena2, glavna.scena3, glavna.scena4) = (scene[0], scene[1], scene[2], scene[3]);
        (glavna.musicON, glavna.musicOFF, glavna.soundON, glavna.soundOFF, glavna.backMusic) = (musicON, musicOFF, soundON, soundOFF, backMusic);

        // Voice and sounds: each source on its own object, as .audio finds the first one.
        var voiceGo = Obj("Voice");
        var voice = Add<Voice>(voiceGo);
        AudioClip[] Lines(string who) => Enumerable.Range(1, 3).Select(i => Clip(who + " line " + i)).ToArray();
        (voice.dinahVoices, voice.ariaVoices, voice.philipVoices, voice.character4Voices) = (Lines("Dinah"), Lines("Aria"), Lines("Philip"), Lines("Character4"));
        (voice.introduceDinah, voice.introduceAria, voice.introducePhilip) = (Clip("introduce Dinah"), Clip("introduce Aria"), Clip("introduce Philip"));
        // Each sound gets its own child object.
        voice.kamera = Audio(Obj("Kamera", voiceGo), "camera");
        voice.klik = Audio(Obj("Klik", voiceGo), "click");
        voice.loading = Audio(Obj("LoadingSound", voiceGo), "loading");
        voice.klikPostavljanjeOdece = Audio(Obj("PostaviOdecu", voiceGo), "put on");
        voice.klikSwipe = Audio(Obj("Swipe", voiceGo), "swipe");

        var pozadina = Add<PromeniPozadinu>(Obj("PromeniPozadinu"));
        pozadina.pozadinaSprite = background.GetComponent<SpriteRenderer>();
        (pozadina.poz1, pozadina.poz2, pozadina.poz3, pozadina.poz4, pozadina.poz5, pozadina.poz6) = (poz[0], poz[1], poz[2], poz[3], poz[4], poz[5]);

        Add<ShopItemsScript>(Obj("ShopItemsScript")).katanci = locks;

        // Dialogs and menus.
        var about = Obj("AboutDialog", null, 0, 0, -5, false);
        Tap("btnCloseAbout", about, 5, 11, -6);
        var shop = Obj("ShopDialog", null, 0, 0, -5, false);
        Tap("btnCloseShopDialogSP", shop, 5, 11, -6);
        var moreGames = Obj("MoreGamesDialog", null, 0, 0, -5, false);
        Tap("btnCloseMoreGames", moreGames, 5, 11, -6);
        var zadnji = Obj("ZadnjiEkran", null, 0, 0, -5, false);
        var menuChoose = Obj("MenuChoose", null, 0, 0, -5, false);
        Tap("btnTakePhoto", menuChoose, -3, 0, -5, 3, 3);
        Tap("btnLoadPhoto", menuChoose, 3, 0, -5, 3, 3);
        Tap("btnCloseMenuChoose", menuChoose, 5, 9, -5);
        Add<Animator>(Obj("LoadingMain", menuChoose));

        // The photo menu: the camera, a picture from the gallery, and moving the character.
        var menuSlikanje = Obj("MenuSlikanje", null, 0, 0, -6, false);
        // One Material is shared by slikanje and ucitaj as Slika; Show reports its texture size
        // once one is set.
        var material = new Material();
        // Zatamni and SlikaGame start inactive; SlikaGame sits at z 5, behind the characters.
        var zatamni = Obj("Zatamni", menuSlikanje, 0, 0, -6, false);
        var slikaGame = Obj("SlikaGame", menuSlikanje, 0, 0, 5, false);
        var slikaPrava = Obj("SlikaPrava", slikaGame, 0, 0, 5);
        // btnTake holds the Take picture and, initially inactive, the Retake picture.
        var btnTake = Tap("btnTake", menuSlikanje, 0, -11, -7);
        var take = Obj("SlicicaTake", btnTake, 0, -11, -7);
        var retake = Obj("SlicicaRetake", btnTake, 0, -11, -7, false);
        Tap("btnRetake", menuSlikanje, 2.5f, -11, -7);
        Tap("btnSlikaj", menuSlikanje, -2.5f, -11, -7);
        // Each corner object carries an alignment script and holds one tappable button.
        GameObject Corner<T>(string name, string button) where T : Component
        {
            var corner = Obj(name, menuSlikanje, 0, 0, 0);
            Add<T>(corner);
            return Tap(button, corner, 0, 0, -7);
        }
        var btnDone = Corner<PoravnajDesnoDole>("DesnoDole", "btnDone");
        Corner<PoravnajLevoDole>("LevoDole", "btnCancelSlike");
        var switchCamera = Corner<PoravnajLevoGore>("LevoGore", "btnFrontKamera");
        var loadingPhoto = Add<LoadingPhoto>(menuSlikanje);
        loadingPhoto.textLoading = Label("TextLoadingPhoto", menuSlikanje).gameObject;

        // Both photo scripts sit on inactive children of the photo menu.
        var slikanje = Add<SlikanjeSkripta>(Obj("Slikanje", menuSlikanje, active: false));
        (slikanje.buttonKomunikacija, slikanje.Glavna, slikanje.Zatamni, slikanje.SlikaPrava, slikanje.Dugmici, slikanje.ZadnjiMeni) = (flurry.gameObject, glavnaGo, zatamni, slikaPrava, buttons, zadnji);
        (slikanje.SlicicaTake, slikanje.SlicicaRetake, slikanje.btnDone, slikanje.SlikaGame, slikanje.SwitchCameraDugme, slikanje.mainCamera) = (take, retake, btnDone, slikaGame, switchCamera, camera);
        slikanje.Slika = material;
        slikanje.sounds = voice;
        (slikanje.collider1, slikanje.collider2, slikanje.collider3, slikanje.collider4) = (talk[0], talk[1], talk[2], talk[3]);
        (slikanje.scena1, slikanje.scena2, slikanje.scena3, slikanje.scena4) = (scene[0], scene[1], scene[2], scene[3]);
        slikanje.test = Label("SlikanjeTest", menuSlikanje);
        (slikanje.buttonsCategories, slikanje.maskBackground, slikanje.menuSlikanje) = (categories, mask, menuSlikanje);

        var ucitaj = Add<UcitajSliku>(Obj("UcitajSliku", menuSlikanje, active: false));
        (ucitaj.buttonKomunikacija, ucitaj.Glavna, ucitaj.Zatamni, ucitaj.ZadnjiMeni, ucitaj.SlicicaTake, ucitaj.SlicicaRetake, ucitaj.SlikaGame, ucitaj.SlikaPrava) = (flurry.gameObject, glavnaGo, zatamni, zadnji, take, retake, slikaGame, slikaPrava);
        (ucitaj.Slika, ucitaj.SwitchCameraDugme, ucitaj.Komunikacija, ucitaj.Dugmici, ucitaj.dodaci) = (material, switchCamera, komunikacija.gameObject, buttons, Obj("Dodaci", menuSlikanje));
        (ucitaj.scena1, ucitaj.scena2, ucitaj.scena3, ucitaj.scena4) = (scene[0], scene[1], scene[2], scene[3]);
        (ucitaj.character1, ucitaj.character2, ucitaj.character3, ucitaj.character4) = (talk[0], talk[1], talk[2], talk[3]);
        (ucitaj.buttonsCategories, ucitaj.maskBackground) = (categories, mask);
        // Komunikacija is given the object that holds UcitajSliku.
        komunikacija.UcitavanjeGame = ucitaj.gameObject;

        var pomeraj = Add<PomerajLika>(menuSlikanje);
        pomeraj.test = Label("PomerajTest", menuSlikanje);
        (pomeraj.scena1, pomeraj.scena2, pomeraj.scena3, pomeraj.scena4) = (scene[0].transform, scene[1].transform, scene[2].transform, scene[3].transform);
        (pomeraj.scena1Photo, pomeraj.scena2Photo, pomeraj.scena3Photo, pomeraj.scena4Photo) = (photo[0], photo[1], photo[2], photo[3]);

        // The play scene's own script.
        var efekti = Obj("Efekti", null, 0, 0, -4);
        // This same particle system is also handed to ButtonManager; Show reports how often it has
        // been played.
        var particles = Add<ParticleSystem>(efekti);
        Add<Efekti>(efekti).efekti = new[] { particles };
        // ButtonManager gets most of the scene's objects, sprites and sound toggles.
        var manager = Add<ButtonManager>(Obj("ButtonManager"));
        (manager.komunikacija, manager.buttonKomunikacija, manager.mainCamera, manager.menjajPozadinu, manager.efekti, manager.voice) = (komunikacija.gameObject, flurry.gameObject, camera, pozadina, particles, voice);
        (manager.loading, manager.ZadnjiEkran, manager.menuSlikanje, manager.MenuChoose, manager.slikanje, manager.ucitajSliku) = (mainScena.transform.Find("Loading").gameObject, zadnji, menuSlikanje, menuChoose, slikanje.gameObject, ucitaj.gameObject);
        (manager.aboutDialog, manager.dugmiciSvi, manager.dressUpTeksture, manager.makeUpTeksture, manager.shopDialog) = (about, buttons, dressUp, makeUp, shop);
        (manager.btnMakeUp, manager.btnDressUp, manager.katanci, manager.buttonsCategories, manager.moreGamesDialog) = (btnMakeUp, btnDressUp, katanci, categories, moreGames);
        (manager.imgActive, manager.imgNormal) = (activeSprite, normalSprite);
        (manager.musicON, manager.musicOFF, manager.soundON, manager.soundOFF, manager.backMusic) = (musicON, musicOFF, soundON, soundOFF, backMusic);

        // The texts, with the sorting-layer scripts on the objects they lift.
        var texts = Obj("Lokalizacija", null, 0, 0, -4);
        var lokalizacija = Add<Lokalizacija>(texts);
        // Twelve labels, Tekst0 to Tekst11.
        lokalizacija.Tekstovi = Enumerable.Range(0, 12).Select(i => Label("Tekst" + i, texts)).ToArray();
        // The labels and btnMakeUp get MeshRenderers, whose sorting layer Show reports through its
        // Renderer case.
        foreach (var t in lokalizacija.Tekstovi) Add<MeshRenderer>(t.gameObject);
        Add<ForsirajIspred>(texts).obj = lokalizacija.Tekstovi[0].gameObject;
        Add<ForsirajIspred_2>(texts).obj = btnMakeUp;
        Add<MeshRenderer>(btnMakeUp);
    }
}
