/*
 * Each test builds a fresh game through World.Level, which starts the menu on the saved values
 * given and loads a level from it. The test then drives the game with host command lines: waits in
 * seconds, mouse positions as x and z, card drags, and button methods. Afterwards it checks the
 * scene, PlayerPrefs and static counters. The helpers below find the lane spawners and the enemy
 * prefabs a spawner holds, and they fetch the colliders of a sword, an axe, a player fireball and
 * an enemy ice ball. Tests pass those colliders to OnTriggerEnter to land a hit directly. Lane 1
 * lies on z = -41.5, lane 2 on z = 0 and lane 3 on z = 44, which is where the drops aim.
 */
using System.Linq;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>
/// The level scene's jobs and whole fights, run as the host runs them.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// Lanes are numbered from 1, as the loop that gives each spawner one enemy kind shows with i +
    /// 1.
    /// </summary>
    static SpawnEnemy Spawner(int lane)
    {
        return Find("SpawnEnemy_" + lane).GetComponent<SpawnEnemy>();
    }

    /// <summary>
    /// Reads lane 1's Enemy array at call time, and First throws if the name is absent. Once
    /// OnlyOrcsOnLane1 or another assignment narrows that array, only the kinds kept there can be
    /// found, so tests fetch the prefabs they need before narrowing it.
    /// </summary>
    static GameObject Enemy(string name)
    {
        return Spawner(1).Enemy.First(e => e.name == name);
    }

    /// <summary>
    /// The hit source is the collider on the fourth child of card slot 0's character prefab; the
    /// same child index gives the orc's axe below.
    /// </summary>
    static Collider Sword
    {
        get { return GameManager.GMInstance.Character[0].transform.GetChild(3).GetComponent<Collider>(); }
    }

    static Collider Axe
    {
        get { return Enemy("Orc").transform.GetChild(3).GetComponent<Collider>(); }
    }

    /// <summary>
    /// The player fireball is the Fire_Ball object held by the script of the character in slot 2.
    /// </summary>
    static Collider FireBall
    {
        get { return GameManager.GMInstance.Character[2].GetComponent<FireBall_Player_Script>().Fire_Ball.GetComponent<Collider>(); }
    }

    static Collider IceBall
    {
        get { return Enemy("Shaman").GetComponent<FireBall_Enemy_Script>().Fire_Ball.GetComponent<Collider>(); }
    }

    /// <summary>
    /// Replaces the spawner's array with a one-element array, so from then on lane 1 spawns only
    /// orcs.
    /// </summary>
    static void OnlyOrcsOnLane1()
    {
        Spawner(1).Enemy = new[] { Enemy("Orc") };
    }

    /// <summary>
    /// The one such unit on lane 1's line.
    /// </summary>
    static T OnLane1<T>() where T : Component
    {
        // Compares z exactly with -41.5. Single throws when no such unit is on that line or when
        // several are.
        return All<T>().Single(c => c.transform.position.z == -41.5f);
    }

    /// <summary>
    /// Counts scene objects by exact name, so spawned copies must be counted under their "(Clone)"
    /// names.
    /// </summary>
    static int Count(string name)
    {
        return Engine.SceneObjects.Count(g => g.name == name);
    }

    [Fact]
    public void CardIdSwitchesTheCardsQuickDragByItsUses()
    {
        // Waiting 0.02 s between changes gives the scene an update before each check. A count of 0
        // turns the card's drag off, and 1 turns it back on.
        Level(0);
        ActiveCard uses = Find("Uses0").GetComponent<ActiveCard>();
        QuickDrag drag = Find("Card0").GetComponent<QuickDrag>();
        Assert.True(drag.enabled);
        uses.CardCounter = 0;
        Do("wait 0.02");
        Assert.False(drag.enabled);
        uses.CardCounter = 1;
        Do("wait 0.02");
        Assert.True(drag.enabled);
    }

    [Fact]
    public void TheLevelOpensWithItsCountAndOnlyTheOwnedCards()
    {
        // "CharacterNo" as "2,1" puts character 2 on card 0 and character 1 on card 1, as the Char
        // and BW sprite names below confirm. 2750 saved shows as "$2K".
        GameManager gm = Level(1, ("CharacterNo", "2,1"), ("TotalMoney", "2750"));
        Assert.Equal(new[] { false, true, false }, new[] { On("Level0"), On("Level1"), On("Level2") });
        Assert.Equal(gm.EnemyCounter[1], gm.SelectedEnemyCounter);
        Assert.Equal("$2K", Text("TotalMoneyT"));
        for (int i = 0; i < 4; i++)
        {
            // Cards 0 and 1 are unlocked, and cards 2 and 3 show their locks with drag and uses
            // switched off.
            Assert.Equal(i >= 2, On("Lock" + i));
            Assert.Equal(i < 2, Find("Card" + i).GetComponent<QuickDrag>().enabled);
            Assert.Equal(i < 2, Find("Uses" + i).GetComponent<ActiveCard>().enabled);
        }
        Assert.Equal("Char2", Find("Card0").GetComponent<Image>().sprite.name);
        Assert.Equal("BW2", Find("Uses0").GetComponent<Image>().sprite.name);
        Assert.Equal("Char1", Find("Card1").GetComponent<Image>().sprite.name);
        Assert.Equal("BW1", Find("Uses1").GetComponent<Image>().sprite.name);
        // After a restart the ad count must still be 1, so reloading the level does not initialise
        // ads again.
        Do("GameManager.RestartB", "wait 0.1");
        Assert.Equal(1, GoogleMobileAd.Inits);
    }

    [Fact]
    public void SpawnersFillTheLanesUpToTheLevelsCountThenStop()
    {
        GameManager gm = Level(0);
        OnlyOrcsOnLane1();
        Do("wait 1");
        // About a second in, the first orc has taken its MinDIst from the spawner's MinDist.
        Assert.Equal(Spawner(1).MinDist, OnLane1<EnemyScript>().MinDIst);
        Do("wait 20");
        // After 20 s the spawned count EC has reached the level's count, and it equals the live
        // enemies. Shamans count through FireBall_Enemy_Script, since they carry no EnemyScript.
        Assert.Equal(gm.SelectedEnemyCounter, gm.EC);
        Assert.Equal(gm.EC, All<EnemyScript>().Length + All<FireBall_Enemy_Script>().Length);
        // Ten more seconds must add none.
        Do("wait 10");
        Assert.Equal(gm.SelectedEnemyCounter, gm.EC);
    }

    [Fact]
    public void ACardDroppedOnALaneSendsItsCharacterThereAndSpendsAUse()
    {
        GameManager gm = Level(0, ("CharacterNo", "2,0"));
        // The mouse sets the drop point as x 10, z -41.5. The unit lands there at y 0, facing +x,
        // on lane 1, and aims at target1.
        Do("mouse 10 -41.5", "drag Card0");
        FireBall_Player_Script unit = All<FireBall_Player_Script>().Single();
        Assert.Equal(new Vector3(10, 0, -41.5f), unit.transform.position);
        Assert.True(unit.transform.forward.x > 0.99f);
        Assert.True(unit.Lan_1_p);
        Assert.Same(gm.target1, unit.Target);
        // The card starts with 3 uses, so one drop leaves 2.
        Assert.Equal(2, Find("Uses0").GetComponent<ActiveCard>().CardCounter);
        Assert.Equal("2", Text("UsesT0"));
    }

    [Fact]
    public void DropsBeyondTheLanesPosOnACastleOrElsewhere()
    {
        Level(0);
        // A drop at x 90 on lane 2 lands between x 75 and 76. A drop at x -100 on lane 3 stays at
        // about -100, z 44.
        Do("mouse 90 0", "drag Card0", "mouse -100 44", "drag Card0");
        PlayerScript[] units = All<PlayerScript>();
        Assert.InRange(units[0].transform.position.x, 75, 76);
        Assert.True(units[0].Lan_2_p);
        Assert.InRange(units[1].transform.position.x, -100, -99);
        Assert.Equal(44, units[1].transform.position.z);
        Assert.True(units[1].Lan_3_p);
        // z 20 is on no lane, so this drop makes no unit and spends no use; the text still reads
        // "1".
        Do("mouse 0 20", "drag Card0");
        Assert.Equal(2, All<PlayerScript>().Length);
        Assert.Equal("1", Text("UsesT0"));
        // The third placed unit uses the last of the 3 uses. A further drag is refused with a
        // printed message and adds no unit.
        Do("mouse 0 0", "drag Card0");
        Assert.Equal(0, Find("Uses0").GetComponent<ActiveCard>().CardCounter);
        Assert.Contains("Card0 does not drag", Out("drag Card0"));
        Assert.Equal(3, All<PlayerScript>().Length);
    }

    [Fact]
    public void AnEnemyEnteringALaneIsListedOnceMarkedAndFollowed()
    {
        GameManager gm = Level(0);
        OnlyOrcsOnLane1();
        Do("wait 1.1");
        EnemyScript orc = OnLane1<EnemyScript>();
        Assert.Same(orc.gameObject, gm.Lan_1.Single());
        Assert.True(orc.IsPart_1 && gm.Isdetect1);
        // Moving the orc 10 off the lane line and back, one frame each, must not list it a second
        // time.
        orc.transform.position += new Vector3(0, 0, 10);
        Do("wait 0.02");
        orc.transform.position -= new Vector3(0, 0, 10);
        Do("wait 0.02");
        Assert.Same(orc.gameObject, gm.Lan_1.Single());
        Do("wait 1");
        // A second later the orc has come back below x 80 to within 0.2 of Pos1.x.
        Assert.True(orc.transform.position.x < 80);
        Assert.InRange(orc.transform.position.x - gm.Pos1.x, -0.2f, 0.2f);
    }

    [Fact]
    public void ASwordUnitWalksToTheNearestEnemyOfItsLaneAndKillsIt()
    {
        GameManager gm = Level(0);
        OnlyOrcsOnLane1();
        // The sword drops at x 20 on lane 1; after 1.5 s it must be past x 30, walking toward the
        // orc.
        Do("mouse 20 -41.5", "drag Card0", "wait 1.5");
        PlayerScript sword = All<PlayerScript>().Single();
        EnemyScript orc = OnLane1<EnemyScript>();
        Assert.True(sword.transform.position.x > 30);
        Do("wait 3");
        Assert.Same(orc.gameObject, sword.Target);
        Assert.True(sword.GetComponent<Animator>().GetBool("Attack"));
        Do("wait 3");
        // Comparing with null uses Unity's overloaded equality, which is true once the object is
        // destroyed. The kill pays 100 and removes the orc from Lan_1.
        Assert.True(orc == null);
        Assert.Equal(100, gm.money);
        Assert.DoesNotContain(orc.gameObject, gm.Lan_1);
        // The sword took some hits but survived. Its health stays a multiple of its DeductHealth,
        // so only weapon blows landed.
        Assert.InRange(sword.HealthCount, 10, 90);
        Assert.Equal(0, sword.HealthCount % sword.DeductHealth);
    }

    [Fact]
    public void AUnitLosesItsDeductHealthToWeapons25ToFireballsAndDiesAtZero()
    {
        GameManager gm = Level(0);
        // Spawn places the prefab at x -50, z 20 with yaw 90, facing +x like a dropped unit.
        PlayerScript sword = Spawn(gm.Character[0], -50, 20, 90).GetComponent<PlayerScript>();
        Do("wait 0.02");
        sword.OnTriggerEnter(Axe);
        // 100 - 10 = 90, and the bar shows 90/100 = 0.9.
        Assert.Equal(90, sword.HealthCount);
        Assert.Equal(0.9f, sword.Health.fillAmount);
        sword.OnTriggerEnter(Sword);
        sword.OnTriggerEnter(IceBall);
        // 90 - 25 = 65, so the player's own sword did nothing and the ice ball took 25.
        Assert.Equal(65, sword.HealthCount);
        sword.OnTriggerEnter(IceBall);
        sword.OnTriggerEnter(IceBall);
        // Two more ice balls bring it to 15 and the axe to 5; the unit is still alive after a
        // frame.
        sword.OnTriggerEnter(Axe);
        Do("wait 0.02");
        Assert.False(sword == null);
        // The next axe takes it to -5, and at or below zero the unit is destroyed, leaving exactly
        // one death effect.
        sword.OnTriggerEnter(Axe);
        Do("wait 0.02");
        Assert.True(sword == null);
        Assert.Equal(1, Count("DeathEffect(Clone)"));
    }

    [Fact]
    public void AnArcherStopsInRangeAndItsArrowsHurtTheEnemy()
    {
        Level(0, ("CharacterNo", "1,0"));
        OnlyOrcsOnLane1();
        // The archer drops at x 0 on lane 1. After 6 s it is attacking, with the orc ahead by no
        // more than its AttackMinDist.
        Do("mouse 0 -41.5", "drag Card0", "wait 6");
        PlayerScript archer = All<PlayerScript>().Single();
        EnemyScript orc = OnLane1<EnemyScript>();
        Assert.True(archer.GetComponent<Animator>().GetBool("Attack"));
        Assert.InRange(orc.transform.position.x - archer.transform.position.x, 0, archer.AttackMinDist);
        Assert.InRange(orc.HealthCount, 0, 80);
    }

    [Fact]
    public void AFireUnitAimsAtTheNearestLaneEnemyInRangeAndBurnsIt()
    {
        GameManager gm = Level(0, ("CharacterNo", "2,0"));
        OnlyOrcsOnLane1();
        Do("mouse 40 -41.5", "drag Card0");
        FireBall_Player_Script wizard = All<FireBall_Player_Script>().Single();
        // With no enemy on the lane yet, the wizard aims at the lane's target1.
        Assert.Same(gm.target1, wizard.Target);
        Do("wait 1.2");
        EnemyScript orc = OnLane1<EnemyScript>();
        // Once the orc has entered lane 1, the wizard switches its aim to it.
        Assert.Same(orc.gameObject, wizard.Target);
        Do("wait 2");
        Assert.InRange(orc.HealthCount, 0, 75);
        // Fireball damage comes in steps of 25, so the orc's health stays a multiple of 25, such
        // as 75, 50 or 25.
        Assert.Equal(0, orc.HealthCount % 25);
        Do("wait 5");
        Assert.True(orc == null);
        Assert.Equal(100, gm.money);
    }

    [Fact]
    public void EnemiesMarchOnThePlayerCastlesAndAttackThem()
    {
        Level(0);
        // The prefabs are read before any spawner is narrowed, since Enemy searches lane 1's
        // current array.
        GameObject[] kinds = { Enemy("Orc"), Enemy("Goblin"), Enemy("Shaman") };
        for (int i = 0; i < 3; i++)
        {
            Spawner(i + 1).Enemy = new[] { kinds[i] };
        }
        Do("wait 30");
        // The player castle starts at 200, as the bar ratios in the castle test show.
        Assert.True(Player_Castle_Health.CastleHealthCounter_Player < 200);
        // Among melee enemies, one must have reached the castle tagged Castle_1 beyond x -85 and
        // be attacking. Among archers, one must be attacking Castle_2.
        Assert.Contains(All<EnemyScript>(), e => !e.isArcher && e.Target.tag == "Castle_1" && e.transform.position.x < -85 && e.GetComponent<Animator>().GetBool("Attack"));
        Assert.Contains(All<EnemyScript>(), e => e.isArcher && e.Target.tag == "Castle_2" && e.GetComponent<Animator>().GetBool("Attack"));
        // Every fireball enemy aims at Castle_3.
        Assert.All(All<FireBall_Enemy_Script>(), e => Assert.Equal("Castle_3", e.Target.tag));
    }

    [Fact]
    public void AnEnemyDiesAtZeroThenLeavesItsLaneAndPays()
    {
        GameManager gm = Level(0);
        OnlyOrcsOnLane1();
        Do("wait 1.1");
        EnemyScript orc = OnLane1<EnemyScript>();
        for (int i = 0; i < 4; i++)
        {
            // Each sword hit takes 20, so four hits give 100 - 4 × 20 = 20.
            orc.OnTriggerEnter(Sword);
        }
        Do("wait 0.02");
        Assert.Equal(20, orc.HealthCount);
        // The fifth hit reaches zero. The orc is destroyed, leaves Lan_1, pays 100 and leaves one
        // death effect.
        orc.OnTriggerEnter(Sword);
        Do("wait 0.02");
        Assert.True(orc == null);
        Assert.Empty(gm.Lan_1);
        Assert.Equal(100, gm.money);
        Assert.Equal(1, Count("DeathEffect(Clone)"));
    }

    [Fact]
    public void FireUnitsDieWhenFourFireballsBringThemToZero()
    {
        GameManager gm = Level(0);
        FireBall_Player_Script wizard = Spawn(gm.Character[2], -50, 20, 90).GetComponent<FireBall_Player_Script>();
        FireBall_Enemy_Script shaman = Spawn(Enemy("Shaman"), 50, 20, -90).GetComponent<FireBall_Enemy_Script>();
        Do("wait 0.02");
        // Each side takes four hits from the other side's ball, 25 each by the test's name, so
        // both end at zero.
        for (int i = 0; i < 4; i++)
        {
            wizard.OnTriggerEnter(IceBall);
            shaman.OnTriggerEnter(FireBall);
        }
        Do("wait 0.02");
        Assert.True(wizard == null && shaman == null);
    }

    [Fact]
    public void AFireballEnemysShotHurtsAUnitBy25AndMarksIt()
    {
        Level(0);
        Spawner(1).Enemy = new[] { Enemy("Shaman") };
        Do("mouse -60 -41.5", "drag Card0");
        PlayerScript sword = All<PlayerScript>().Single();
        // Runs frames until the first hit, capped at 500 so a shot that never lands ends the loop
        // instead of hanging. Exactly 75 means exactly one 25-point hit.
        for (int i = 0; i < 500 && sword.HealthCount == 100; i++)
        {
            Engine.Frame();
        }
        Assert.Equal(75, sword.HealthCount);
        // The hit effect under the unit's first child records the unit's transform as what it hit.
        AddMaterialOnHit mark = sword.transform.GetChild(0).GetComponentInChildren<AddMaterialOnHit>();
        Assert.Same(sword.transform, mark.hitTarget);
    }

    [Fact]
    public void CastlesLoseFiveToWeaponsTenToFireballsAndFillTheirBars()
    {
        Level(0);
        CastleHealth ai = Find("AICastle_1").GetComponent<CastleHealth>();
        ai.OnTriggerEnter(Sword);
        ai.OnTriggerEnter(FireBall);
        ai.OnTriggerEnter(Axe);
        // Sword 5 plus FireBall 10 makes 15; the enemy axe takes nothing from the AI castle. 200 -
        // 15 = 185, and the bar shows 185/200.
        Assert.Equal(185f, CastleHealth.CastleHealthCounter_AI);
        Assert.Equal(185f / 200, Find("AIHealth").GetComponent<Image>().fillAmount);
        Player_Castle_Health home = Find("Castle_2").GetComponent<Player_Castle_Health>();
        home.OnTriggerEnter(Axe);
        home.OnTriggerEnter(IceBall);
        home.OnTriggerEnter(Sword);
        // The mirror case: axe 5 plus ice ball 10, and the player's sword takes nothing from the
        // player's own castle.
        Assert.Equal(185, Player_Castle_Health.CastleHealthCounter_Player);
        Assert.Equal(185f / 200, Find("PlayerHealth").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void WinningTheHighestLevelPaysAndUnlocksTheNext()
    {
        GameManager gm = Level(0, ("TotalMoney", "2500"));
        gm.money = 1500;
        // The static AI counter is set straight to zero to skip the fight.
        CastleHealth.CastleHealthCounter_AI = 0;
        Do("wait 0.5");
        // Victory shows between 0.5 s and 1.1 s after the castle falls, and it freezes time.
        Assert.False(On("VictoryImage"));
        Do("wait 0.6");
        Assert.True(On("VictoryImage"));
        Assert.Equal(0, Time.timeScale);
        // Winning the highest unlocked level adds the level's money: 2500 + 1500 = 4000. It also
        // raises UnlockLevel from 0 to 1. 1500 shows as "$1K" and 4000 as "$4K".
        Assert.Equal(4000, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));
        Assert.Equal("$1K", Text("moneyT"));
        Assert.Equal("$4K", Text("TotalMoneyT"));
    }

    [Fact]
    public void ReplayingALowerLevelAddsAndUnlocksNothing()
    {
        // With UnlockLevel already at 2, winning level 0 must leave both the total of 500 and the
        // unlock unchanged.
        GameManager gm = Level(0, ("UnlockLevel", "2"), ("TotalMoney", "500"));
        gm.money = 300;
        CastleHealth.CastleHealthCounter_AI = 0;
        Do("wait 1.1");
        Assert.True(On("VictoryImage"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevel"));
        Assert.Equal("$500", Text("TotalMoneyT"));
    }

    [Fact]
    public void APlayerCastleAtZeroShowsDefeatASecondLaterAndAsksForAnAd()
    {
        Level(0);
        Player_Castle_Health.CastleHealthCounter_Player = 0;
        // The interstitial is asked for at once, while the defeat image waits until between 0.5 s
        // and 1.1 s.
        Do("wait 0.5");
        Assert.False(On("DefeatImage"));
        Assert.True(GoogleMobileAd.InterstitialsAsked > 0);
        Do("wait 0.6");
        Assert.True(On("DefeatImage"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        GameManager gm = Level(1);
        Do("GameManager.PauseB");
        Assert.True(On("PauseI") && gm.TimePause);
        Assert.Equal(0, Time.timeScale);
        Do("GameManager.ResumeB");
        Assert.False(On("PauseI") || gm.TimePause);
        Assert.Equal(1, Time.timeScale);
        // Restarting from pause brings time back to 1 and builds a new GameManager on the same
        // level.
        Do("GameManager.PauseB", "GameManager.RestartB");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(gm, GameManager.GMInstance);
        Assert.True(On("Level1"));
        // Going Home clears IsNext, so the menu opens on its front screen.
        Do("GameManager.Home");
        Assert.Equal(0, PlayerPrefs.GetInt("IsNext"));
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(On("front"));
    }

    [Fact]
    public void InstaEmitsAnEffectEachSecondThatGoesAfterHalfASecond()
    {
        Level(0);
        // An effect appears before 1 s and lives half a second. After 1.45 s none is left, and at
        // 1.95 s the next one is present.
        Do("wait 0.95");
        Assert.Equal(1, Count("Smoke(Clone)"));
        Do("wait 0.5");
        Assert.Equal(0, Count("Smoke(Clone)"));
        Do("wait 0.5");
        Assert.Equal(1, Count("Smoke(Clone)"));
    }

    [Fact]
    public void ArrowsAndFireballsBurstOnContactAndAreGone()
    {
        GameManager gm = Level(0);
        GameObject castle = Find("AICastle_2");
        // The arrow and the fireball start at x 80, z 0 and z 10, facing +x toward the AI castle.
        GameObject arrow = Spawn(gm.Character[1].GetComponent<PlayerScript>().Arrow, 80, 0, 90);
        arrow.GetComponent<Arrow>().Target = castle;
        GameObject ball = Spawn(FireBall.gameObject, 80, 10, 90);
        ball.GetComponent<EffectSettings>().Target = castle;
        Do("wait 0.4");
        Assert.True(arrow == null && ball == null);
        Assert.Equal(2, Count("Blast(Clone)"));
        // The two contacts together take 200 - 185 = 15 from the AI castle.
        Assert.Equal(185f, CastleHealth.CastleHealthCounter_AI);
        Do("wait 0.5");
        Assert.Equal(0, Count("Blast(Clone)"));
    }

    [Fact]
    public void Fight_UnitsSentDownTheLanesTakeTheEnemyCastle()
    {
        // "CharacterNo" as "2,0" puts the fireball character on card 0 and the sword on card 1.
        // Both cards drop one unit on each of the three lane lines, using their 3 uses each.
        Level(0, ("CharacterNo", "2,0"));
        foreach (string lane in new[] { "0", "-41.5", "44" })
        {
            Do("mouse -20 " + lane, "drag Card0");
        }
        foreach (string lane in new[] { "0", "-41.5", "44" })
        {
            Do("mouse -30 " + lane, "drag Card1");
        }
        Do("wait 60");
        Assert.True(On("VictoryImage"));
        Assert.False(On("DefeatImage"));
        Assert.True(PlayerPrefs.GetInt("TotalMoney") > 0);
        // Besides the outcome, a whole fight must log no engine errors.
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void Fight_WithNoCardsPlayedTheEnemiesTakeACastle()
    {
        // Without any unit played, the enemies must take a player castle within 60 s.
        Level(0);
        Do("wait 60");
        Assert.True(On("DefeatImage"));
        Assert.False(On("VictoryImage"));
        Assert.Equal(0, Engine.Errors);
    }
}
