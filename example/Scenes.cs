// The host's part that Unity's editor would hold: the three scenes and the prefabs for Resources,
// with blank art and placeholder clips. Positions are world units; the view is 10.24 x 7.68.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each scene method builds its objects from nothing when Engine loads that level, so every one
/// starts with Camera(); Register must run before Application.LoadLevel can find any of them.
/// </summary>
public static class Scenes
{
    /// <summary>Where the jigsaw object stands in the Animals scene, away from the drag game.</summary>
    public const float JigsawX = 20;

    /// <summary>
    /// The index of each name is cast to AniInterfaceControl.GameScene in Levels and in
    /// Prefabs.Register, so this order must match that enum's order.
    /// </summary>
    static readonly string[] Habitats = { "Forest", "Africa", "Farm", "Ocean" };

    /// <summary>Registers the scenes and the assets with the stand-in engine.</summary>
    public static void Register()
    {
        // The number that OnLevelWasLoaded receives is the name's position among the engine's
        // registered scene keys, so reordering these calls can change the level index that scripts
        // see.
        Engine.AddScene("Home", Home);
        Engine.AddScene("Levels", Levels);
        Engine.AddScene("Animals", Animals);
        // AddAsset runs each builder at once, so every prefab is made here while the engine is
        // building assets, and the scripts on those prefabs get no Awake or Start.
        Prefabs.Register();
    }

    /// <summary>
    /// The parent is set before localPosition so that x and y count from the parent; with w left at
    /// 0 no SpriteRenderer is added, and the object has no picture to become visible or invisible.
    /// </summary>
    public static GameObject Make(string name, float x, float y, Transform parent = null, float w = 0, float h = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        if (w > 0) g.AddComponent<SpriteRenderer>().sprite = new Sprite(name, w, h);
        return g;
    }

    /// <summary>A 2D button: blank sprite, box collider and its script.</summary>
    internal static T Button<T>(string name, float x, float y, float w, float h, Transform parent = null) where T : Component
    {
        // The collider is added after the sprite, and the script is returned so that callers can
        // set its fields in the same expression, as Levels does with mScene.
        GameObject g = Make(name, x, y, parent, w, h);
        g.AddComponent<BoxCollider2D>();
        return g.AddComponent<T>();
    }

    /// <summary>A clip of that length with the events spread evenly over it, the last at its end.</summary>
    internal static AnimationClip Clip(string name, float length, params string[] events)
    {
        // An empty event list leaves the loop unrun, so no division by zero happens.
        AnimationClip clip = new AnimationClip { name = name, length = length };
        for (int i = 0; i < events.Length; i++)
        {
            // With length 2 and events A and B, A falls at 2 × 1 / 2 = 1 and B at 2 × 2 / 2 = 2,
            // the clip's end.
            clip.AddEvent(new AnimationEvent { time = length * (i + 1) / events.Length, functionName = events[i] });
        }
        return clip;
    }

    public static void Camera()
    {
        GameObject g = Make("Main Camera", 0, 0);
        // Camera.main finds the camera through this tag; without it, Look, Tap and the NGUI
        // buttons would have no camera.
        g.tag = "MainCamera";
        g.transform.position = new Vector3(0, 0, -10);
        // Half of the 7.68 view height; with the 1024 × 768 screen this gives the 10.24 width, and
        // the camera at z = -10 looks onto the z = 0 plane.
        g.AddComponent<Camera>().orthographicSize = 3.84f;
    }

    /// <summary>An NGUI-style button: a 3D collider that sends message to the object when tapped.</summary>
    static BoxCollider Ngui(GameObject g, string message, float w, float h)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        // A depth of 1 lets the camera's ray along z strike the box; the box is returned so that a
        // caller can start it disabled.
        box.size = new Vector3(w, h, 1);
        g.AddComponent<NguiButton>().message = message;
        return box;
    }

    public static void Home()
    {
        Camera();
        Make("Logo", 0, 0).AddComponent<AniLogoScript>();

        GameObject title = Make("Title", 0, 1.5f, null, 6, 2);
        title.AddComponent<AniHomeTitle>();
        // The title's one-second intro fires AnimEventComplete once, at its end.
        Intro(title, Clip("title", 1, "AnimEventComplete"));

        GameObject next = Make("Next", 0, -2, null, 2.4f, 1);
        // The Next button starts with its collider off, so taps miss it until some script turns it
        // on; its intro sends NguiNextButtonAnimComplete to this object at the one-second mark.
        Ngui(next, "NguiNextButtonClick", 2.4f, 1).enabled = false;
        Intro(next, Clip("intro", 1, "NguiNextButtonAnimComplete"));
        // The child sits on the Next button itself (local 0, 0) at the same size and starts
        // inactive; AniHomeNext gets it through pClickScale.
        GameObject scale = Make("pClickScale", 0, 0, next.transform, 2.4f, 1);
        scale.SetActive(false);
        next.AddComponent<AniHomeNext>().pClickScale = scale;

        // It sits inside the top-right corner: the view reaches x = ±5.12 and y = ±3.84.
        GameObject home = Make("HomeButton", 4.5f, 3.2f, null, 0.8f, 0.8f);
        Ngui(home, "OnClickHomeButton", 0.8f, 0.8f);
        home.AddComponent<AniUIBack>();
    }

    /// <summary>An animator that plays the clip once, as an intro.</summary>
    static void Intro(GameObject g, AnimationClip clip)
    {
        Animator animator = g.AddComponent<Animator>();
        // The trigger is set at once, so the clip plays on the first frame the animator advances,
        // and only once. Afterward, with no other clip, the animator stays idle.
        animator.AddTriggerClip(clip, "intro");
        animator.SetTrigger("intro");
    }

    public static void Levels()
    {
        Camera();
        Make("Levels", 0, 0).AddComponent<AniGameLevels>();
        for (int i = 0; i < Habitats.Length; i++)
        {
            // The four 2 × 2 buttons stand at x = -3.6, -1.2, 1.2 and 3.6, a spacing of 2.4, and
            // button i opens GameScene i.
            Button<AniLevelSelect>(Habitats[i], -3.6f + 2.4f * i, 0, 2, 2).mScene = (AniInterfaceControl.GameScene)i;
        }
        Button<AniUIHome>("Quit", -4.5f, 3.2f, 0.8f, 0.8f);
    }

    public static void Animals()
    {
        Camera();
        Button<AniGameUIBack>("Back", -4.6f, 3.3f, 0.8f, 0.8f);
        Make("GameRun", 0, 0).AddComponent<AniGameRun>();

        // x = 20 is beyond the view's right edge at 5.12, so the jigsaw and all its children stay
        // off screen while the camera is at 0.
        GameObject jigsaw = Make("jigsaw", JigsawX, 0);
        jigsaw.tag = "jigsaw";
        jigsaw.AddComponent<AniGameJigsaw>();
        // The two buttons are children of the jigsaw, so their world x values are 18.5 and 21.5;
        // dothing holds the name each one uses.
        Button<AniJigsawEvent>("ButtonBack", -1.5f, 3.4f, 0.6f, 0.6f, jigsaw.transform).dothing = "OnButtonBack";
        Button<AniJigsawEvent>("ButtonUpdate", 1.5f, 3.4f, 0.6f, 0.6f, jigsaw.transform).dothing = "OnButtonUpdate";
        Make("UI", 0, 0, jigsaw.transform).AddComponent<AniJigsawUIbase>();

        // Walls that keep the burst pieces on screen: AniAdjustCameraHit puts the side walls on the
        // view's edges; the top and bottom walls lie just outside the view.
        GameObject walls = Make("Walls", 0, 0, jigsaw.transform);
        AniAdjustCameraHit hit = walls.AddComponent<AniAdjustCameraHit>();
        hit.left = Wall("WallLeft", 0, 0, 1, 20, walls.transform);
        hit.right = Wall("WallRight", 0, 0, 1, 20, walls.transform);
        // A centre at ±4.34 with height 1 puts each wall's inner face at ±3.84, exactly on the
        // view's edge; the 30-unit width reaches 15 either side of the jigsaw.
        Wall("WallTop", 0, 4.34f, 30, 1, walls.transform);
        Wall("WallBottom", 0, -4.34f, 30, 1, walls.transform);
    }

    static GameObject Wall(string name, float x, float y, float w, float h, Transform parent)
    {
        GameObject g = Make(name, x, y, parent);
        // This is set again after Make so the wall moves to z = 1. No size is passed to Make, so
        // the wall has no sprite and can't be seen.
        g.transform.localPosition = new Vector3(x, y, 1);
        g.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        return g;
    }
}

/// <summary>The prefabs and clips that Resources.Load finds, built in loops from tables.</summary>
public static class Prefabs
{
    /// <summary>
    /// Entries in AnimalClips have the form "key:events" and are joined by '|'. A number key plays
    /// while runstate has that value; a key ending in '!' is a trigger. Scene is a shared entry for
    /// several animals, and index 0 is null because ids start at 1.
    /// </summary>
    const string Scene = "0:AnimEventEndIdeState|1:AnimEventExitRunState";
    /// <summary>
    /// This gives one runstate-0 clip with no events, since the empty list after the colon splits
    /// into nothing.
    /// </summary>
    const string Swim = "0:";

    /// <summary>The clips of each scene animal Ani1..Ani24: "runstate value:events|...", "trigger!:events".</summary>
    static readonly string[] AnimalClips =
    {
        null,
        "0:AnimEventHouzisound,AnimIdeStopStateEvent|1:AnimIdeBeginStateEvent",
        "0:AnimEventEndIdeState|2:AnimEventExitRunState",
        "0:AnimEventSoundEatsomething,AnimEventEndIdeState|2:AnimEventExitRunState",
        "0:AnimEventEndIdeState|1:AnimEventHouSound,AnimEventExitRunState",
        "0:AnimEventEndIdeState|1:AnimEventSleepSound,AnimEventExitRunState|2:AnimEventExitRunState",
        "0:AnimEventEndIdeState|2:AnimEventExitRunState",
        "0:AnimEventEndIdeState|1:AnimEventSound,AnimEventExitRunState",
        Scene,
        "0:AnimEventEndIdeState|water!:EnterWater",
        "0:AnimEventEndIdeState|1:EventRipple,AnimEventExitRunState",
        Scene, Scene,
        "0:AnimEventSoundCheneat,AnimEventEndIdeState|2:AnimEventExitRunState",
        "0:AnimEventEndIdeState|2:AnimEventExitRunState",
        "0:AnimEventEndIdeState|1:AnimEventNainiuMo,AnimEventExitRunState",
        "0:AnimEventEndIdeState|1:AnimEventWangSound,AnimEventExitRunState",
        Scene, Scene, Swim, Swim, Swim, Swim, Scene, Swim
    };

    /// <summary>Each finished picture's animation events; all but 21 (rises) and 22 (the school) end in AnimEventExitState.</summary>
    static readonly string[] PuzzleEvents =
    {
        null, "AnimEventSoundMonkey,AnimEventSoundMonkeyHuangdong", "AnimEventRunaway", "AnimEventSoundRabbit",
        "AnimEventTigerHouSound", "", "AnimEventHuili", "AnimEventShizi", "AnimEventChangjinglu", "EnterWater", "", "",
        "AnimEventTuoniao,AnimEventTuoniaoWeiba", "AnimEventChickenSound,AnimEventChickenChuxian", "AnimEventYazi",
        "AnimEventSoundCowing", "AnimDogState", "AnimEventZhuBegin,AnimEventZhuEnd", "AnimEventRunaway", "",
        "AnimEventRunaway", "AnimEventShuimu,AnimShuimu", null, "AnimEventSoundZhangyu", ""
    };

    /// <summary>
    /// Names are separated by single spaces. Each becomes "Animals/" plus the name, built as a
    /// blank clip of 44100 samples at 44100 Hz, which is one second long.
    /// </summary>
    const string Sounds = "bgm_01 bgm_02 bgm_03 bgm_04 bgm_05 button_fanhui_dianji button_kaishi_dianji changjing_banma " +
        "changjing_daxiang changjing_gou changjing_houzi changjing_laohu changjing_shizi changjing_xiong chanjing_jingyu " +
        "chanjing_muji chanjing_niu chanjing_tuzi daoju_dianji daoju_diaoluo daoju_fanghao daoju_songkai daoju_tanhui " +
        "daoju_zhakai pingtu_banma pingtu_changjinglu pingtu_daxiang pingtu_eyu pingtu_gou pingtu_haima pingtu_houzi " +
        "pingtu_huangdong pingtu_huanghu01 pingtu_huli pingtu_ji pingtu_jingyu pingtu_laohu pingtu_mao pingtu_niu " +
        "pingtu_poke pingtu_shayu pingtu_shizi pingtu_shuimu pingtu_songshu pingtu_tuoniao pingtu_tuzi pingtu_weiba " +
        "pingtu_xiaojichuxian pingtu_xiong pingtu_ya pingtu_yuquen pingtu_yuyoudong pingtu_zhangyu pingtu_zhu " +
        "window_moshi window_tanchu word_Bear word_Cat word_Chicken word_Cow word_Crocodile word_Dog word_Duck " +
        "word_Elephant word_Fish word_Fox word_Giraffe word_Jellyfish word_Lion word_Monkey word_Octopus word_Ostrich " +
        "word_Pig word_Rabbit word_Seahorse word_Shark word_Squirrel word_Tiger word_Whale word_Zebra";

    public static void Register()
    {
        foreach (string sound in Sounds.Split(' '))
        {
            Engine.AddAsset("Animals/" + sound, () => AudioClip.Create(sound, 44100, 1, 44100, false));
        }
        Engine.AddAsset("EnvironmentLoad", () => Load());
        for (int h = 0; h < 4; h++)
        {
            int first = h * 6 + 1;
            // Habitat h owns the six animal ids from h × 6 + 1, so h = 2 gives ids 13 to 18 and
            // the asset "Game" plus that habitat's enum name.
            Engine.AddAsset("Game" + (AniInterfaceControl.GameScene)h, () => Game(h, first));
        }
        for (int id = 1; id <= 24; id++)
        {
            // The lambdas capture n, a fresh copy on each pass, not the loop's own shared id.
            int n = id;
            Engine.AddAsset("Ani" + n, () => Animal(n));
            Engine.AddAsset("bomb" + n, () => Bomb(n));
            Engine.AddAsset("Puzzle/Puzzle" + n, () => Puzzle(n));
            Engine.AddAsset("Word/WordAnimalsName" + n, () => Word(n));
        }
        Engine.AddAsset("Puzzle/Puzzle14_0", () => Tagged(Effect("Puzzle14_0", 0, 0, null, 0.4f, 0.4f), "small_duck"));
        Engine.AddAsset("SpoutWater", () => Effect("SpoutWater", 0, 0, null, 1, 1).AddComponent<AniSpoutWater>().gameObject);
        // Unlike the other effects, this one is placed in world units near the jigsaw: 1.6 to the
        // left of x = 20.
        Engine.AddAsset("SpoutWater1", () => Effect("SpoutWater1", Scenes.JigsawX - 1.6f, 0.3f, null, 1, 1));
        Engine.AddAsset("Ani10Ripple", () =>
        {
            GameObject g = Effect("Ani10Ripple", 0, 0, null, 1, 0.3f);
            g.AddComponent<Ani10Ripple>();
            g.AddComponent<Animator>().AddClip(Scenes.Clip("ripple", 1, "EventCompleteAnimation"));
            return g;
        });
    }

    /// <summary>A picture that takes no touch: its trigger lies on the Ignore Raycast layer, so only `look` sees it.</summary>
    static GameObject Effect(string name, float x, float y, Transform parent, float w, float h)
    {
        GameObject g = Scenes.Make(name, x, y, parent, w, h);
        g.AddComponent<BoxCollider2D>().isTrigger = true;
        g.layer = 2;
        return g;
    }

    static GameObject Tagged(GameObject g, string tag)
    {
        g.tag = tag;
        return g;
    }

    static GameObject Load()
    {
        // This object is made directly rather than through Make, so it has no sprite and no
        // collider.
        GameObject g = new GameObject("EnvironmentLoad");
        g.AddComponent<AniSceneLoading>();
        return g;
    }

    /// <summary>The drag game of a habitat: six animals, each over its silhouette, and the ground they fall on.</summary>
    static GameObject Game(int habitat, int first)
    {
        GameObject root = Scenes.Make("Game" + (AniInterfaceControl.GameScene)habitat, 0, 0);
        for (int i = 0; i < 6; i++)
        {
            // The name is the two-digit id followed by the AnimalType name, so id 7 gives "07" and
            // then the name of AnimalType 7.
            string name = (first + i).ToString("00") + (AniInterfaceControl.AnimalType)(first + i);
            // The six animals stand at x = -3.5, -2.1, … 3.5, spaced 1.4 apart, each 1.2 wide.
            GameObject animal = Scenes.Make(name, -3.5f + 1.4f * i, 0.5f, root.transform, 1.2f, 1.2f);
            animal.AddComponent<BoxCollider2D>();
            // Each silhouette shares its animal's place and size, so it lies under the animal
            // until the animal moves.
            Scenes.Make("shadow", 0, 0, animal.transform, 1.2f, 1.2f).AddComponent<BoxCollider2D>();
        }
        // The ground spans x = -6 to 6, wider than the 10.24 view, and lies at y = -3.5.
        Scenes.Make("ground", 0, -3.5f, root.transform).AddComponent<BoxCollider2D>().size = new Vector2(12, 1);
        root.AddComponent<AniShowAnimals>();
        return root;
    }

    /// <summary>
    /// This finds an animal script by its type name in the assembly that holds AniHandle; for
    /// example, id 10 gives the type Ani10.
    /// </summary>
    static Type Script(string name) { return typeof(AniHandle).Assembly.GetType(name); }

    /// <summary>The animated animal Ani1..Ani24 with its clips.</summary>
    static GameObject Animal(int id)
    {
        GameObject g = Scenes.Make("Ani" + id, 0, 0, null, 1.5f, 1.5f);
        g.AddComponent<BoxCollider2D>();
        Animator animator = g.AddComponent<Animator>();
        foreach (string state in AnimalClips[id].Split('|'))
        {
            // For example, "1:EventRipple,AnimEventExitRunState" gives a clip "state1" lasting one
            // second, with EventRipple at 0.5 and AnimEventExitRunState at 1, played while
            // runstate is 1.
            string[] parts = state.Split(':');
            string[] events = parts[1].Split(',', StringSplitOptions.RemoveEmptyEntries);
            // For "water!" the clip and its trigger are both named "water", and the clip plays
            // once after SetTrigger("water").
            if (parts[0].EndsWith("!")) animator.AddTriggerClip(Scenes.Clip(parts[0].TrimEnd('!'), 1, events), parts[0].TrimEnd('!'));
            else animator.AddClip(Scenes.Clip("state" + parts[0], 1, events), "runstate", int.Parse(parts[0]));
        }
        // The script is added after the animator and all its clips are in place.
        g.AddComponent(Script("Ani" + id));
        return g;
    }

    /// <summary>The picture of an animal: four pieces on the "bomb" layer and the dashed outline.</summary>
    static GameObject Bomb(int id)
    {
        GameObject root = Scenes.Make("bomb" + id, 0, 0);
        for (int i = 0; i < 4; i++)
        {
            // Piece 0 is at (-0.6, 0.6), 1 at (0.6, 0.6), 2 at (-0.6, -0.6) and 3 at (0.6, -0.6).
            // Together the four 1.2 squares fill the 2.4 square of the dashed outline.
            GameObject piece = Scenes.Make("piece" + i, i % 2 == 0 ? -0.6f : 0.6f, i < 2 ? 0.6f : -0.6f, root.transform, 1.2f, 1.2f);
            piece.layer = LayerMask.NameToLayer("bomb");
            piece.AddComponent<BoxCollider2D>();
        }
        Tagged(Scenes.Make("dashed", 0, 0, root.transform, 2.4f, 2.4f), "dashed");
        root.AddComponent<AniBomb>();
        return root;
    }

    /// <summary>The finished picture's animation: a root and the animated child that carries the Puzzle script.</summary>
    static GameObject Puzzle(int id)
    {
        GameObject root = Scenes.Make("Puzzle" + id, 0, 0);
        GameObject anim = Effect("anim", 0, 0, root.transform, id == 22 ? 0.5f : 2.4f, id == 22 ? 0.3f : 2.4f);
        Animator animator = anim.AddComponent<Animator>();
        // Picture 22 returns early, so its null entry in PuzzleEvents is never split.
        if (id == 22)
        {
            iTweenPath path = root.AddComponent<iTweenPath>();
            path.pathName = "mFishPath";
            float x = Scenes.JigsawX;
            // The four nodes form a diamond around the jigsaw: (16, 0), (20, 2.5), (24, 0) and
            // (20, -2.5).
            path.nodes = new[] { new Vector3(x - 4, 0), new Vector3(x, 2.5f), new Vector3(x + 4, 0), new Vector3(x, -2.5f) };
            animator.AddClip(Scenes.Clip("swim", 1));
            anim.AddComponent<PuzzleFish>();
            return root;
        }
        // An empty entry gives no events, so the clip then carries only the exit event.
        string[] events = PuzzleEvents[id].Split(',', StringSplitOptions.RemoveEmptyEntries);
        if (id == 21) animator.AddClip(Scenes.Clip("rise", 0.5f, events));
        else animator.AddClip(Scenes.Clip("play", 2, events.Concat(new[] { "AnimEventExitState" }).ToArray()));
        anim.AddComponent(id == 4 ? typeof(PuzzleTiger) : id == 14 ? typeof(PuzzleDuck) : typeof(Puzzle1));
        return root;
    }

    static GameObject Word(int id)
    {
        // The word button is parentless and sits in world units below the jigsaw, at (20, -3.4).
        return Tagged(Scenes.Button<AniWord>("WordAnimalsName" + id, Scenes.JigsawX, -3.4f, 2, 0.6f).gameObject, "ui_word");
    }
}
