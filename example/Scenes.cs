/*
 * Lays out the Menu and Game scenes in code and registers their builders with Engine under indexes
 * 0 and 1, so Engine.Load(index) runs one of them. Small helpers make objects, UI elements,
 * colliders, clips and sprites. BuildMenu fills the fields of Play and its panels; BuildGame fills
 * those of GameManager, the cards, three lanes with castles, the unit and projectile templates and
 * the enemy spawners. Templates go through Engine.MakePrefab, which keeps them and their children
 * out of the scene. Load wakes the scene only after a builder returns, so no Awake runs while
 * fields are still being filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes laid out in code, the way their scene files would: every object that the
/// scripts reach, with blank sprites and silent clips.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene(0, "Menu", BuildMenu);
        Engine.AddScene(1, "Game", BuildGame);
    }

    static GameObject Obj(string name, GameObject parent, params Type[] types)
    {
        var g = new GameObject(name, types);
        if (parent != null)
        {
            // Parenting keeps the child's local values rather than its world position, so the At
            // calls that follow set positions relative to the parent.
            g.transform.SetParent(parent.transform, false);
        }
        return g;
    }

    static GameObject UI(string name, GameObject parent, params Type[] types)
    {
        // UI objects get a RectTransform ahead of the other requested types.
        return Obj(name, parent, types.Prepend(typeof(RectTransform)).ToArray());
    }

    static Image Img(string name, GameObject parent, bool active = true)
    {
        Image image = UI(name, parent).AddComponent<Image>();
        // Each image's blank sprite carries the object's name, which Show prints until a script
        // changes it.
        image.sprite = new Sprite(name);
        // Hidden panels start inactive; Engine skips inactive objects when it wakes the scene.
        image.gameObject.SetActive(active);
        return image;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = UI(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, GameObject parent, bool active = true)
    {
        // A button is a RectTransform object with both an Image and a Button.
        Button b = UI(name, parent, typeof(Image)).AddComponent<Button>();
        b.gameObject.SetActive(active);
        return b;
    }

    static BoxCollider Box(GameObject g, Vector3 center, Vector3 size, bool trigger = false)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static GameObject At(GameObject g, float x, float y, float z)
    {
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static AudioClip Clip(string name)
    {
        // Every clip lasts 0.3 s, so AudioSource.isPlaying stays true for about 15 frames of 0.02
        // s after PlayOneShot.
        return new AudioClip(name, 0.3f);
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        // Sprites("Char", 3) gives sprites named Char0, Char1 and Char2.
        return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
    }

    static void BuildMenu()
    {
        // The menu camera stands 50 units up; DragCard gets its Camera below.
        GameObject camera = At(Obj("Main Camera", null, typeof(Camera)), 0, 50, 0);
        GameObject canvas = UI("Canvas", null);
        // Play has its own AudioSource for one-shot sounds, while the music plays from a separate
        // Music object.
        var play = Obj("Play", null, typeof(AudioSource)).AddComponent<Play>();
        play.bg = Obj("Music", null).AddComponent<AudioSource>();
        play.ButtonSound = Clip("ButtonSound");
        play.DragClip = Clip("DragClip");
        play.DropClip = Clip("DropClip");
        play.CharImage = Sprites("Char", 3);
        play.Money = new[] { 0, 5, 8 };
        play.CardMoney = new[] { 0, 0, 3, 6 };

        play.BG = Img("BG", canvas);
        play.front = Img("front", canvas);
        play.SoundOnB = Btn("SoundOnB", play.front.gameObject);
        play.SoundOffB = Btn("SoundOffB", play.front.gameObject);
        play.MoneyT = Txt("MoneyT", play.front.gameObject);

        play.SelectLevel = Img("SelectLevel", canvas, false);
        var levels = UI("Levels", play.SelectLevel.gameObject).AddComponent<LockUnlockScript>();
        // Lock and Unlock are siblings of Levels, each holding three images whose numbers match
        // the Level buttons.
        levels.Lock = UI("Lock", play.SelectLevel.gameObject);
        levels.Unlock = UI("Unlock", play.SelectLevel.gameObject);
        for (int i = 0; i < 3; i++)
        {
            Btn("Level" + i, levels.gameObject);
            Img("Lock" + i, levels.Lock);
            Img("Unlock" + i, levels.Unlock);
        }

        play.SelectCharacter = Img("SelectCharacter", canvas, false);
        GameObject select = play.SelectCharacter.gameObject;
        play.MoneyT1 = Txt("MoneyT1", select);
        play.next = Btn("next", select);
        play.Previous = Btn("Previous", select);
        play.SelectButton = Btn("Select", select);
        play.PurchaseButton = Btn("Purchase", select);
        Txt("Price", play.PurchaseButton.gameObject);
        play.Cards = UI("Cards", select);
        play.ScaleButtonPlayer = new Button[4];
        // Card i builds a Slot i under Cards with Slot.CardId i and a Cover i image holding a
        // PriceT i text, and outside Cards a PickCard i button with a "Card i" label and a hidden
        // Marker i.
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = UI("Slot" + i, play.Cards, typeof(Image), typeof(Button));
            // Every slot starts with the first character's sprite.
            slot.GetComponent<Image>().sprite = play.CharImage[0];
            slot.AddComponent<Slot>().CardId = i;
            Txt("PriceT" + i, Img("Cover" + i, slot).gameObject);
            play.ScaleButtonPlayer[i] = Btn("PickCard" + i, select);
            Txt("Label" + i, play.ScaleButtonPlayer[i].gameObject, "Card " + i);
            Img("Marker" + i, play.ScaleButtonPlayer[i].gameObject, false);
        }
        var drag = UI("DragSpawn", select).AddComponent<DragCard>();
        play.DragSpawn = drag.gameObject;
        drag.Camera1 = camera.GetComponent<Camera>();
        drag.Canvas = canvas;
        // The card image is made without a parent and kept as a prefab, so it never joins the
        // scene and DragCard holds only the template to copy.
        drag.I = Engine.MakePrefab(UI("CardImage", null, typeof(Image), typeof(CanvasGroup), typeof(DragHandeler)));

        play.DIalogueBox = Img("DIalogueBox", canvas, false);
        play.DIalogueBoxC = Img("DIalogueBoxC", canvas, false);
        play.Error = Img("Error", canvas, false);
        play.Loading = Img("Loading", canvas, false);

        // The three character models sit under an inactive holder, each tagged Player with a 4 by
        // 8 by 4 box centred 4 up, so it spans y 0 to 8.
        play.CharacterS = Obj("CharacterS", null);
        play.CharacterS.SetActive(false);
        play.Character = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            play.Character[i] = Obj("Char" + i, play.CharacterS, typeof(SkinnedMeshRenderer));
            play.Character[i].tag = "Player";
            Box(play.Character[i], new Vector3(0, 4, 0), new Vector3(4, 8, 4));
        }
    }

    /// <summary>
    /// The z of the three lanes; lanes, castles, targets, the Pos points and spawners in one lane
    /// all share it.
    /// </summary>
    static readonly float[] LaneZ = { -41.5f, 0, 44 };

    /// <summary>
    /// Each spawner's first wait, 50, 57 and 81 frames: the waits between spawns are whole
    /// seconds, so no two spawners spawn in one frame.
    /// </summary>
    static readonly float[] SpawnDelay = { 1, 1.14f, 1.62f };

    static void BuildGame()
    {
        // As in the menu, the manager's AudioSource is kept apart from the music source.
        var gm = Obj("GameManager", null, typeof(AudioSource)).AddComponent<GameManager>();
        gm.BG = Obj("Music", null).AddComponent<AudioSource>();
        gm.Lan_1 = new List<GameObject>();
        gm.Lan_2 = new List<GameObject>();
        gm.Lan_3 = new List<GameObject>();
        gm.SelectedPlayer = new List<GameObject>();
        // The battle camera stands 100 units up, twice the menu's height.
        GameObject camera = At(Obj("Main Camera", null, typeof(Camera)), 0, 100, 0);
        gm.ButtonSound = Clip("ButtonSound");
        gm.BattleClip = Clip("BattleClip");
        gm.WinSound = Clip("WinSound");
        gm.DragCard = Clip("DragCard");
        gm.DropCard = Clip("DropCard");
        gm.CastleHit = Clip("CastleHit");
        gm.EnemyCounter = new[] { 6, 9, 12 };
        gm.CharMinDIst = new[] { 9, 9, 9 };
        gm.Money = new[] { 500, 1000, 1500 };
        gm.CharImage = Sprites("Char", 3);
        gm.BWImage = Sprites("BW", 3);

        GameObject canvas = UI("Canvas", null);
        gm.PauseI = Img("PauseI", canvas, false);
        gm.DefeatImage = Img("DefeatImage", canvas, false);
        gm.VictoryImage = Img("VictoryImage", canvas, false);
        gm.moneyT = Txt("moneyT", gm.VictoryImage.gameObject);
        gm.TimeT = Txt("TimeT", canvas);
        gm.TotalMoneyT = Txt("TotalMoneyT", canvas);
        gm.MoneyText = Txt("MoneyText", canvas);
        gm.LevelSelect = UI("LevelSelect", canvas);
        gm.Levels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            UI("Level" + i, gm.LevelSelect);
        }
        // One AI health image and one player health image serve all three castles on each side.
        Image aiHealth = Img("AIHealth", canvas);
        Image playerHealth = Img("PlayerHealth", canvas);

        var dragNdDrop = Obj("DragNdDrop", null).AddComponent<PlayerDragNdDrop>();
        dragNdDrop.Cam = camera.GetComponent<Camera>();
        dragNdDrop.Canvas = canvas;
        gm.Card = UI("Card", canvas);
        for (int i = 0; i < 4; i++)
        {
            GameObject card = UI("Card" + i, gm.Card, typeof(Image));
            // Each card carries CardId i and a QuickDrag whose handlers run in the order added:
            // CardSelect then OnDragStart at the start, OnDragEnd then D at the end; the first of
            // each pair is assigned with =, replacing any earlier handler.
            card.AddComponent<CardId>().cardId = i;
            QuickDrag quickDrag = card.AddComponent<QuickDrag>();
            quickDrag.onDragStart = dragNdDrop.CardSelect;
            quickDrag.onDragStart += dragNdDrop.OnDragStart;
            quickDrag.onDragEnd = dragNdDrop.OnDragEnd;
            quickDrag.onDragEnd += dragNdDrop.D;
            // Uses i is the card's first child; its ActiveCard counter of 3 matches the "3" in
            // UsesT i, the Text that UpdateCardCount rewrites.
            Image uses = Img("Uses" + i, card);
            uses.gameObject.AddComponent<ActiveCard>().CardCounter = 3;
            Txt("UsesT" + i, uses.gameObject, "3");
            Txt("Name" + i, card);
            Img("Lock" + i, card);
        }

        GameObject death = Effect("DeathEffect");
        GameObject blast = Effect("Blast");
        GameObject iceHit = Effect("IceHit");
        iceHit.AddComponent<AddMaterialOnHit>();
        At(Obj("Insta", null), 0, 0, 20).AddComponent<Insta>().Effect = Effect("Smoke");

        // The ground's box is 2 high around y -2, so its top lies at y -1, just below units placed
        // at y 0.
        Box(At(Obj("Ground", null), 0, -2, 0), Vector3.zero, new Vector3(260, 2, 160));
        GameObject[] targets = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each lane is a trigger 190 long in x, 12 wide in z and 1 high at y 4, tagged with
            // its own name such as Part_1, on layer 8.
            GameObject lane = At(Obj("Part_" + (i + 1), null), 0, 0, LaneZ[i]);
            lane.tag = lane.name;
            lane.layer = 8;
            lane.AddComponent<Enemy_Detect>();
            Box(lane, new Vector3(0, 4, 0), new Vector3(190, 1, 12), true);
            // The player's castle stands at x -100, tagged with its own name, and the AI castle at
            // x 100, tagged Castle; both boxes are 10 by 20 by 14 and span y 0 to 20.
            GameObject castle = At(Obj("Castle_" + (i + 1), null), -100, 0, LaneZ[i]);
            castle.tag = castle.name;
            Box(castle, new Vector3(0, 10, 0), new Vector3(10, 20, 14));
            castle.AddComponent<Player_Castle_Health>().CastleHealthImage = playerHealth;
            GameObject aiCastle = At(Obj("AICastle_" + (i + 1), null), 100, 0, LaneZ[i]);
            aiCastle.tag = "Castle";
            Box(aiCastle, new Vector3(0, 10, 0), new Vector3(10, 20, 14));
            aiCastle.AddComponent<CastleHealth>().CastleHealthImage = aiHealth;
            // The aim target sits at the AI castle's x, 3 up.
            targets[i] = At(Obj("target" + (i + 1), null), 100, 3, LaneZ[i]);
        }
        gm.target1 = targets[0];
        gm.target2 = targets[1];
        gm.target3 = targets[2];
        // Pos1 to Pos3 lie at x 85 in each lane, where the spawners stand.
        gm.Pos1 = new Vector3(85, 0, LaneZ[0]);
        gm.Pos2 = new Vector3(85, 0, LaneZ[1]);
        gm.Pos3 = new Vector3(85, 0, LaneZ[2]);

        // Player arrows take the tags Enemy and Castle, enemy arrows SwordPlayer and
        // FireBall_Player; fireballs and ice balls get no Arrow, since their tag1 is null.
        GameObject arrow = Projectile("Arrow", "Player_Weapon", blast, "Enemy", "Castle");
        GameObject enemyArrow = Projectile("EnemyArrow", "AI_Weapon", blast, "SwordPlayer", "FireBall_Player");
        GameObject fireBall = Projectile("FireBall", "FireBall_P", blast, null, null);
        GameObject iceBall = Projectile("IceBall", "FireBall_E", null, null, null);
        // The ice ball's hit effect is iceHit, the effect prefab that carries AddMaterialOnHit.
        iceBall.AddComponent<IceSpikeScript>().Effect = iceHit;

        // The swordsman swings every 0.5 s with no attack event; its only trigger child is the
        // Weapon added next, which each swing releases through the Animator.
        var sword = Unit("Swordsman", "SwordPlayer", 0.5f, null).AddComponent<PlayerScript>();
        Fighter(sword, 9, 6, 10, death);
        Weapon(sword.gameObject, "Player_Weapon");
        // The archer sends ThrowArrow once a second while its Attack bool is true.
        var archer = Unit("Archer", "SwordPlayer", 1, "ThrowArrow").AddComponent<PlayerScript>();
        Fighter(archer, 40, 40, 10, death);
        archer.IsArcher = true;
        archer.Arrow = arrow;
        archer.ArrowSpawn = At(Obj("ArrowSpawn", archer.gameObject), 0, 2.5f, 2.5f);
        var wizard = Unit("Wizard", "FireBall_Player", 1, "FireBall").AddComponent<FireBall_Player_Script>();
        // Attack is set true on the wizard template itself, so its Animator sends FireBall each
        // second without a script setting the bool.
        wizard.GetComponent<Animator>().SetBool("Attack", true);
        // GetChild(1) and GetChild(2) rely on Unit making Model, RayPos and HealthBar first;
        // children added later, such as Spawn, come after them.
        wizard.RayPos = wizard.transform.GetChild(1).gameObject;
        wizard.Health = wizard.transform.GetChild(2).GetComponent<Image>();
        wizard.DeductHealth = 10;
        wizard.DE = death;
        wizard.AttackMinDist = 60;
        wizard.Layer = 1;
        wizard.Fire_Ball = fireBall;
        wizard.Fire_Ball_Spawn = At(Obj("Spawn", wizard.gameObject), 0, 3, 2.5f);
        gm.Character = new[] { sword.gameObject, archer.gameObject, wizard.gameObject };

        // Enemy attack times: Orc 0.5 s with no event, Goblin 1.5 s sending ThrowArrow, Shaman 2 s
        // sending FireBall.
        var melee = Unit("Orc", "Enemy", 0.5f, null).AddComponent<EnemyScript>();
        Foe(melee, 20, 6, 20, 100, death);
        Weapon(melee.gameObject, "AI_Weapon");
        var goblin = Unit("Goblin", "Enemy", 1.5f, "ThrowArrow").AddComponent<EnemyScript>();
        Foe(goblin, 40, 40, 20, 150, death);
        goblin.isArcher = true;
        goblin.Arrow = enemyArrow;
        goblin.ArrowSpawn = At(Obj("ArrowSpawn", goblin.gameObject), 0, 2.5f, 2.5f);
        var shaman = Unit("Shaman", "FireBall_Enemy", 2, "FireBall").AddComponent<FireBall_Enemy_Script>();
        shaman.GetComponent<Animator>().SetBool("Attack", true);
        shaman.RayPos = shaman.transform.GetChild(1).gameObject;
        shaman.Health = shaman.transform.GetChild(2).GetComponent<Image>();
        shaman.DeductHealth = 20;
        shaman.CharMoney = 200;
        shaman.DE = death;
        shaman.Fire_Ball = iceBall;
        shaman.Fire_Ball_Spawn = At(Obj("Spawn", shaman.gameObject), 0, 3, 2.5f);
        // Each lane gets a spawner at x 85 with the same three enemy templates and its own first
        // wait from SpawnDelay.
        for (int i = 0; i < 3; i++)
        {
            var spawner = At(Obj("SpawnEnemy_" + (i + 1), null), 85, 0, LaneZ[i]).AddComponent<SpawnEnemy>();
            spawner.Enemy = new[] { melee.gameObject, goblin.gameObject, shaman.gameObject };
            spawner.MinDist = 9;
            spawner.R = SpawnDelay[i];
        }
        // Templates are marked only now, after children such as Weapon, ArrowSpawn and Spawn
        // exist, because MakePrefab marks the children present when it runs; the effects, already
        // marked in Effect, are just marked again.
        foreach (GameObject prefab in new[] { death, blast, iceHit, arrow, enemyArrow, fireBall, iceBall, sword.gameObject, archer.gameObject, wizard.gameObject, melee.gameObject, goblin.gameObject, shaman.gameObject })
        {
            Engine.MakePrefab(prefab);
        }
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Obj(name, null);
        effect.AddComponent<DestroyEffect>();
        // MakePrefab returns the same object, so the effect comes back as a template carrying
        // DestroyEffect.
        return Engine.MakePrefab(effect);
    }

    /// <summary>
    /// A flying trigger on the Ignore Raycast layer; arrows and player fireballs are pushed by a
    /// rigidbody, fireballs carried by EffectSettings.
    /// </summary>
    static GameObject Projectile(string name, string tag, GameObject burst, string tag1, string tag2)
    {
        GameObject p = Obj(name, null);
        p.tag = tag;
        p.layer = 2;
        Box(p, Vector3.zero, new Vector3(0.5f, 0.5f, 1), true);
        if (tag1 != null)
        {
            Arrow a = p.AddComponent<Arrow>();
            a.Expo_Effect = burst;
            a.Tag1 = tag1;
            a.Tag2 = tag2;
        }
        // Both arrow tags skip EffectSettings; FireBall_P and FireBall_E get it.
        if (tag != "AI_Weapon" && tag != "Player_Weapon")
        {
            p.AddComponent<EffectSettings>();
        }
        // Only FireBall_E, the ice ball, goes without a Rigidbody.
        if (tag != "FireBall_E")
        {
            p.AddComponent<Rigidbody>();
        }
        // FireBall_P alone gets FireBall_Script, with the burst as its explosion effect.
        if (tag == "FireBall_P")
        {
            p.AddComponent<FireBall_Script>().Expo_Effect = burst;
        }
        return p;
    }

    /// <summary>
    /// A unit's body: child 0 the model, child 1 where its ray starts (also the aim point), child 2
    /// its health bar.
    /// </summary>
    static GameObject Unit(string name, string tag, float attackTime, string attackEvent)
    {
        GameObject unit = Obj(name, null, typeof(AudioSource));
        unit.tag = tag;
        // The body box is 3 by 4 by 3 centred 2 up, so it spans y 0 to 4; the health bar at y 5
        // sits just above it.
        Box(unit, new Vector3(0, 2, 0), new Vector3(3, 4, 3));
        Animator animator = unit.AddComponent<Animator>();
        // attackTime and attackEvent drive the Animator's swing clock; a null event swings without
        // sending a message.
        animator.attackTime = attackTime;
        animator.attackEvent = attackEvent;
        Obj("Model", unit, typeof(SkinnedMeshRenderer));
        At(Obj("RayPos", unit), 0, 2, 0);
        At(Img("HealthBar", unit).gameObject, 0, 5, 0);
        return unit;
    }

    static void Weapon(GameObject unit, string tag)
    {
        // The weapon trigger stands 3.5 ahead in z at body height, 5 by 1 by 5 on layer 2; as a
        // child trigger it is released on each Animator swing.
        GameObject weapon = At(Obj("Weapon", unit), 0, 2, 3.5f);
        weapon.tag = tag;
        weapon.layer = 2;
        Box(weapon, Vector3.zero, new Vector3(5, 1, 5), true);
    }

    static void Fighter(PlayerScript p, float minDist, float attackMinDist, int deductHealth, GameObject death)
    {
        p.RayPos = p.transform.GetChild(1).gameObject;
        p.Health = p.transform.GetChild(2).GetComponent<Image>();
        p.MinDIst = minDist;
        p.AttackMinDist = attackMinDist;
        p.range = 250;
        p.DeductHealth = deductHealth;
        p.DE = death;
    }

    static void Foe(EnemyScript e, float minDist, float targetMinDist, int deductHealth, int money, GameObject death)
    {
        e.RayPos = e.transform.GetChild(1).gameObject;
        e.Health = e.transform.GetChild(2).GetComponent<Image>();
        e.MinDIst = minDist;
        e.TargetMinDist = targetMinDist;
        e.DeductHealth = deductHealth;
        e.CharMoney = money;
        e.DE = death;
    }
}
