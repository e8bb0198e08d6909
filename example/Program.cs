// The host's part, played on the stubs/ frame loop: builds the three scenes in code as the scenes
// would hold them, with art and sounds as blank named placeholders, and takes a player's commands
// one a line on standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set when the GamePlay scene is built and kept after that scene is left, since Engine.Prefab
    /// takes it out of the scene's objects; until then it is null.
    /// </summary>
    static GameObject skillBeam;

    public static void Main()
    {
        // The save file name is relative, so it lands in the working directory.
        Start("PlayerPrefs.txt");
        string line;
        // Reads until standard input ends. A failing command only prints its message, so the
        // session goes on; a failure inside the command's action leaves that frame unfinished.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    public static void Start(string prefsFile)
    {
        // Reset does not touch Screen, so the size is set again here; otherwise a "screen" command
        // before a restart would carry over.
        Engine.Reset(prefsFile);
        Screen.width = 1080;
        Screen.height = 1920;
        Engine.AddScene("HomeScreen", HomeScreen);
        Engine.AddScene("Store", Store);
        Engine.AddScene("GamePlay", GamePlay);
        // LoadScene only records the name. The Frame below builds HomeScreen at its end and wakes
        // its scripts, but their Start waits for the next frame.
        SceneManager.LoadScene("HomeScreen");
        Engine.Frame();
    }

    /// <summary>Carries out one command, then lets a frame run (N frames for "frames N").</summary>
    public static void Command(string line)
    {
        // Empty entries are dropped, so a blank line returns before it is echoed or any frame
        // runs.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Console.WriteLine("> " + line);
        // The first frame always runs, so "frames 0" and "frames 1" both run one; "frames 26" runs
        // one frame with no input, then 25 more.
        var frames = words[0] == "frames" ? int.Parse(words[1]) : 1;
        // Each command becomes an action that runs inside the frame; "frames" and "show" give
        // null, so their frame has no input.
        Action input = words[0] switch
        {
            "scene" => () => SceneManager.LoadScene(words[1]),
            "tap" => () => GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke(),
            "key" => () => Engine.Press(Enum.Parse<KeyCode>(words[1])),
            "touch" => () => Engine.Touch(GameObject.Find(words[1]), GameObject.Find(words[2])),
            "screen" => () => (Screen.width, Screen.height) = (int.Parse(words[1]), int.Parse(words[2])),
            // What the rest of the game, not in these scripts, does to the values they read.
            "score" => () => GamePlayController.instance.score_int++,
            "pause" => () => Time.timeScale = 0f,
            "resume" => () => Time.timeScale = 1f,
            "skill" => Skill,
            "frames" or "show" => null,
            _ => () => Console.WriteLine("unknown command"),
        };
        // Like the player's input in the engine, the command acts within a frame, after the Starts.
        Engine.Frame(input);
        // Starts at 1 because the frame above already counts as the first.
        for (var i = 1; i < frames; i++)
        {
            Engine.Frame();
        }
        if (words[0] == "show")
        {
            Console.Write(Engine.Render());
        }
    }

    static void Skill()
    {
        // The count restarts at zero for each use, and the player's picture is hidden and catching
        // stopped while the beams fly.
        global::Skill.instance.count = 0;
        Player.instance.image.enabled = false;
        ShotArea.instance.IsReadyCatch = false;
        for (var i = 1; i <= 7; i++)
        {
            // Seven beams 150 apart, centred on the player: i = 1 is at x − 450, i = 4 at the
            // player, i = 7 at x + 450. The position is a world one, and Instantiate turns it into
            // a local position under the item group.
            var beam = UnityEngine.Object.Instantiate(skillBeam, Player.instance.transform.position + new Vector3(150 * (i - 4), 0, 0),
                Quaternion.identity, IBAC.instance.item_group);
            // Each copy would otherwise be named "SkillBeam(Clone)"; numbered names let "touch"
            // pick one.
            beam.name = "SkillBeam" + i;
        }
    }

    static void HomeScreen()
    {
        var music = new GameObject("BGSound");
        music.AddComponent<AudioSource>();
        music.AddComponent<BGSound>();
        new GameObject("CoinController").AddComponent<CoinController>();
        new GameObject("CharacterSave").AddComponent<CharacterSave>();
        new GameObject("HighScoreController").AddComponent<HighScoreController>();
        new GameObject("Tutorial_FirstTime").AddComponent<Tutorial_FirstTime>();

        // The background holds three candidate sprites and two fitted pictures, BG916 and BG34.
        var background = Ui("Background", 0, 0, null);
        var random = background.AddComponent<RandomBG>();
        random.BG = background.AddComponent<Image>();
        random.sprite_01 = Art("Background1");
        random.sprite_02 = Art("Background2");
        random.sprite_03 = Art("Background3");
        var fit = background.AddComponent<FixBGWithCanvas>();
        fit.BG916 = Picture("BG916", 0, 0, null);
        fit.BG34 = Picture("BG34", 0, 0, null);

        var sound = Picture("Sound", 450, 850, null);
        var mute = sound.AddComponent<MuteVolume>();
        mute.btn_volume = sound.GetComponent<Image>();
        mute.VolumeOn = Art("VolumeOn");
        mute.VolumeOff = Art("VolumeOff");
        sound.AddComponent<Button>().onClick.AddListener(mute.func_ModifyVolume);
        CoinCounter();

        // The four corners are children of the play button, so their world positions follow its
        // (0, −300); TopLeft is at (−200, −220) in the world.
        var play = Ui("PlayButton", 0, -300, null);
        var frame = play.AddComponent<PlayButton>();
        frame.Line_Left = Ui("LineLeft", 0, 0, play.transform).AddComponent<LineRenderer>();
        frame.Line_Right = Ui("LineRight", 0, 0, play.transform).AddComponent<LineRenderer>();
        frame.TopLeft = Ui("TopLeft", -200, 80, play.transform).transform;
        frame.TopRight = Ui("TopRight", 200, 80, play.transform).transform;
        frame.BotLeft = Ui("BotLeft", -200, -80, play.transform).transform;
        frame.BotRight = Ui("BotRight", 200, -80, play.transform).transform;
    }

    static void Store()
    {
        var store = new GameObject("Store").AddComponent<C_StoreController>();
        store.unlock = Art("Locked");
        store.cr = new Sprite[12];
        // Slots form three columns 300 apart: n = 1 is at (−300, 450), n = 2 at (0, 450), n = 4 at
        // (−300, 150) and n = 12 at (300, −450). Each starts with the Locked sprite.
        for (var n = 1; n <= 12; n++)
        {
            store.cr[n - 1] = Art("Character" + n);
            var slot = Picture("CR" + n, -300 + 300 * ((n - 1) % 3), 450 - 300 * ((n - 1) / 3), null, store.unlock);
            // A for loop has one n for all its passes, so without this copy every listener would
            // see 13.
            var id = n;
            var button = slot.AddComponent<Button>();
            button.onClick.AddListener(() => store.Unlock(id));
            // Fills the store's fields CR1 to CR12 by name.
            typeof(C_StoreController).GetField("CR" + n).SetValue(store, button);
        }
        store.cover = Picture("Cover", 0, 0, null);
        CoinCounter();
        new GameObject("UnityAds").AddComponent<UnityAds>();
        Picture("Back", -450, 850, null).AddComponent<Button>().onClick.AddListener(store.BackButton);
        Picture("Ad", 450, 850, null).AddComponent<Button>().onClick.AddListener(store.ShowAd);
    }

    static void GamePlay()
    {
        new GameObject("GamePlayController").AddComponent<GamePlayController>();
        var board = Ui("ItemGroup", 0, 0, null);
        new GameObject("IBAC").AddComponent<IBAC>().item_group = board.transform;
        var player = Picture("Player", 0, -800, board.transform);
        player.AddComponent<Player>().image = player.GetComponent<Image>();
        new GameObject("Skill").AddComponent<global::Skill>();
        Ui("ShotArea", 0, -900, board.transform).AddComponent<ShotArea>();
        Collider("Ball", "Clone", 0, -700, board.transform);
        Collider("DeadLine", "DeadLine", 0, -850, board.transform);
        Collider("Brick", "Enemy", 0, 600, board.transform);

        // Engine.Prefab takes each template out of the scene, so its scripts get no Awake, Start
        // or Update until Instantiate copies it.
        var explosion = Engine.Prefab(new GameObject("Explosion"));
        explosion.AddComponent<ParticleSystem>();
        explosion.AddComponent<UnScaleTimeParticleSystem>();
        var horizontal = Engine.Prefab(Collider("BeamH", "Untagged", 0, 0, null));
        horizontal.AddComponent<LaserBeam_Horizontal>().speed = 2000f;
        var vertical = Engine.Prefab(Collider("BeamV", "Untagged", 0, 0, null));
        vertical.AddComponent<LaserBeam_Vertical>().speed = 2000f;
        skillBeam = Engine.Prefab(Collider("SkillBeam", "Untagged", 0, 0, null));
        var skill = skillBeam.AddComponent<LaserBeam_Skill01>();
        skill.speed = 2000f;
        skill.direction = -1;

        // The two arrays go by index: items with no effect get null. Items are 150 apart at y 400,
        // from IncreaseBall at x −375 to BounceItem at x 375, and each item's tag is its name.
        var kinds = new[] { "IncreaseBall", "Coin", "BoomItem", "LaserItem_Horizontal", "LaserItem_Vertical", "BounceItem" };
        var effects = new[] { null, null, explosion, horizontal, vertical, null };
        for (var i = 0; i < kinds.Length; i++)
        {
            var item = Collider(kinds[i], kinds[i], -375 + 150 * i, 400, board.transform).AddComponent<Item>();
            item._Sound_Effect = new AudioClip { name = kinds[i] + "Sound" };
            item._PS_Effect = effects[i];
        }
    }

    static void CoinCounter()
    {
        var coins = Ui("Coins", -300, 850, null);
        coins.AddComponent<Text>();
        coins.AddComponent<CointText>();
    }

    /// <summary>
    /// Collider2D is no MonoBehaviour, so the collider is only something for Engine.Touch to pass
    /// on.
    /// </summary>
    static GameObject Collider(string name, string tag, float x, float y, Transform parent)
    {
        var o = Picture(name, x, y, parent);
        o.tag = tag;
        o.AddComponent<Collider2D>();
        return o;
    }

    static GameObject Picture(string name, float x, float y, Transform parent, Sprite sprite = null)
    {
        var o = Ui(name, x, y, parent);
        // Unless a sprite is given, the picture gets a placeholder named after the object.
        o.AddComponent<Image>().sprite = sprite ?? Art(name);
        return o;
    }

    static GameObject Ui(string name, float x, float y, Transform parent)
    {
        var o = new GameObject(name);
        // Adding the RectTransform replaces the object's Transform, so the parent and position go
        // on the new one.
        o.AddComponent<RectTransform>().parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// A blank sprite that carries only its name, which is what Render prints.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
}
