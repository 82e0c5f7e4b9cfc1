// Jobs C1-C6: titans, enemies and spawners in the host's "enemies" scene, against the Player's own attacks.
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>
    /// Tests titans, enemies and spawners in the "enemies" scene against the Player's real attacks
    /// and damage, not direct calls. Start loads the scene, then hooks Runtime.Spawned so made
    /// records every spawned name in order. That record lets tests count drops and waves even after
    /// those objects are destroyed. Life reads the Player's vida field by reflection. Shuriken puts
    /// an enemy 1.6 units ahead before tapping the throw button. Kills are checked through
    /// PlayerPrefs counters that the scripts write.
    /// </summary>
    public class EnemiesTests
    {
        /// <summary>
        /// This list is shared across tests. That works only because Play.cs turns off test
        /// parallelization and each Start replaces the list.
        /// </summary>
        static System.Collections.Generic.List<string> made;

        static void Start(params string[] args)
        {
            // The hook must follow Scene, since Scene resets Spawned to a no-op.
            Scene("enemies", args);
            made = new System.Collections.Generic.List<string>();
            Runtime.Spawned = go => made.Add(go.name);
        }

        /// <summary>The Player's life: a standing Player loses it to each enemy's attack.</summary>
        static float Life()
        {
            // Convert.ToSingle accepts whatever numeric type vida holds, so comparisons such as
            // below 3 work either way.
            return System.Convert.ToSingle(F(Script("Player", "Zero"), "vida"));
        }

        /// <summary>The Player throws its kunai at an enemy standing just ahead of it.</summary>
        static void Shuriken(GameObject enemy)
        {
            // The enemy keeps its height but moves to x 0, z 1.6, straight in the throw's path.
            enemy.transform.position = new Vector3(0, enemy.transform.position.y, 1.6f);
            Tap("Shuriken");
            // That is 20 frames, enough time for the kunai to reach the enemy.
            Seconds(0.4f);
        }

        /// <summary>
        /// The style number goes to the scene as a string argument and selects the titan's
        /// behaviour.
        /// </summary>
        [Theory]
        [InlineData("MovTitan", 1)] [InlineData("MovTitan", 2)] [InlineData("MovTitan", 4)]
        [InlineData("MovTitan1", 1)]
        [InlineData("MovBTitan", 1)]
        public void C1_titans_walk_attack_in_reach_and_die_by_the_nape(string cls, int style)
        {
            Start(cls, style.ToString());
            var t = Obj(cls);
            Runtime.Step(3);
            // After 3 frames the titan must be walking toward negative z faster than 1 unit per
            // second.
            Assert.True(t.rigidbody.velocity.z < -1);
            Seconds(3f);
            // Styles 1 and 2 must strike between z 1.5 and 2, and style 4 between 2.5 and 3, from
            // further out.
            Assert.InRange(Obj("TitanAtk(Clone)").transform.position.z, style == 4 ? 2.5f : 1.5f, style == 4 ? 3f : 2f);
            if (style == 2) Assert.True(t.transform.position.z < 2);
            // Style 4 is not required to hurt the Player, while the other styles must bring life
            // below 3.
            if (style != 4) Assert.True(Life() < 3);
            Shuriken(t);
            Runtime.Step(2);
            Assert.Null(Obj(cls));
            Assert.Contains("Hit(Clone)", made);
            // Each drop must have spawned exactly once, counted in made even though the titan is
            // already gone.
            foreach (var drop in new[] { "Coin(Clone)", "Corpse(Clone)", "Blood(Clone)" }) Assert.Single(made, drop);
            Assert.Equal(1, PlayerPrefs.GetInt("inimigosmortos"));
        }

        [Fact]
        public void C1_titans_attack_only_in_reach_and_hunt_or_grab_citizens()
        {
            Start("MovTitan");
            // Without AreaNinjasJutsus, 200 frames pass with no attack, which shows the titan
            // attacks only when that reach object is present.
            Object.Destroy(Obj("AreaNinjasJutsus"));
            Seconds(4f);
            Assert.Null(Obj("TitanAtk(Clone)"));

            Start("MovTitan1");
            Runtime.Step(1);
            Obj("Player").transform.position = new Vector3(-20, 0, -20);
            Obj("Citizen").transform.position = new Vector3(3, 0, 12);
            Runtime.Step(3);
            // With the Player sent far away and a citizen close ahead, playerpos must now hold the
            // citizen's transform.
            Assert.Same(Obj("Citizen").transform, F(Script("MovTitan1", "MovTitan1"), "playerpos"));

            Start("MovBTitan");
            Runtime.Step(1);
            Obj("Citizen").transform.position = new Vector3(2, 0, 12);
            Obj("Player").transform.position = new Vector3(0, 0, 9);
            Runtime.Step(3);
            // With the citizen at (2, 0, 12) and the Player at (0, 0, 9), the titan's style must
            // become 5.
            Assert.Equal(5, F(Script("MovBTitan", "MovBTitan"), "style"));
            Seconds(6.2f);
            // After 310 frames the citizen is grabbed. After 100 more it is gone and counted under
            // Citizensmortos.
            Assert.True(Get<Citizen>("Citizen").grab);
            Seconds(2f);
            Assert.Null(Obj("Citizen"));
            Assert.Equal(1, PlayerPrefs.GetInt("Citizensmortos"));
        }

        [Theory]
        [InlineData("Titan")]
        [InlineData("movementninjarock")]
        [InlineData("movementninjarock1")]
        [InlineData("movementninjarock2")]
        [InlineData("movementninjaWeapon")]
        [InlineData("movementninjaWeapon1")]
        [InlineData("inimigo")]
        public void C2_C5_ninja_enemies_chase_cast_bounce_and_die(string cls)
        {
            Start(cls);
            var e = Obj(cls);
            Runtime.Step(3);
            // After 3 frames the enemy must be closing in on the Player along negative z.
            Assert.True(e.rigidbody.velocity.z < -1);
            Seconds(1.6f);
            // After 80 more frames moveSpeed must read 5.
            Assert.Equal(5f, F(Script(cls, cls), "moveSpeed"));
            Seconds(0.9f);
            // The enemy is placed 2.5 units ahead so it casts. A Doton clone must spawn and the
            // Player must lose life.
            e.transform.position = new Vector3(0, 0, 2.5f);
            Seconds(2f);
            Assert.Contains("Doton(Clone)", made);
            Assert.True(Life() < 3);

            // These are the boundary checks: at 24.2 on any axis, velocity must point back inward
            // within one frame.
            e.transform.position = new Vector3(0, 0, 24.2f);
            Runtime.Step(1);
            Assert.True(e.rigidbody.velocity.z < -5);
            e.transform.position = new Vector3(24.2f, 0, 0);
            Runtime.Step(1);
            Assert.True(e.rigidbody.velocity.x < 0);
            e.transform.position = new Vector3(-24.2f, 0, 0);
            Runtime.Step(1);
            Assert.True(e.rigidbody.velocity.x > 0);

            Seconds(0.5f);
            Shuriken(e);
            Assert.Null(Obj(cls));
            Assert.Single(made, "Coin(Clone)");
            // A movementninjarock1 death must not raise the kill counter; every other enemy adds
            // one.
            Assert.Equal(cls == "movementninjarock1" ? 0 : 1, PlayerPrefs.GetInt("inimigosmortos"));
        }

        [Theory]
        [InlineData("movementninjarock")]
        [InlineData("MovTitan")]
        public void C1_C5_a_punch_beside_the_enemy_kills_it(string cls)
        {
            Start(cls);
            // A 60-frame hold at screen (100, 140) must carry the Player until the enemy is 1 to
            // 1.6 units ahead on z, within reach of the punch.
            Runtime.MouseHold(100, 140);
            Seconds(1.2f);
            Runtime.MouseLet();
            Runtime.Step(2);
            Assert.InRange(Obj(cls).transform.position.z - Obj("Player").transform.position.z, 1f, 1.6f);
            Tap("Attack");
            Seconds(1f);
            Assert.Null(Obj(cls));
            Assert.Equal(1, PlayerPrefs.GetInt("inimigosmortos"));
        }

        [Fact]
        public void C3_the_colossal_enters_walks_attacks_and_dies_by_its_weak_point()
        {
            Start("TitanenemyColosal");
            var t = Obj("TitanenemyColosal");
            Runtime.Step(1);
            // On the first frame the colossal spawns a Boom clone and keeps its collider off while
            // entering. The collider comes on within 155 frames.
            Assert.NotNull(Obj("Boom(Clone)"));
            Assert.False(t.collider.enabled);
            Seconds(3.1f);
            Assert.True(t.collider.enabled);
            Seconds(2f);
            // At least one of the hand or body colliders must be active, while life is still 3.
            Assert.Contains(new[] { "HandLcolider", "HandRcolider", "Corpocolider" }, n => Obj(n).active);
            Assert.Equal(3, Life());
            Seconds(1.5f);
            // Each ImpactZone costs one life: the first after 75 more frames, the second within
            // the following 300.
            Assert.Single(made, "ImpactZone(Clone)");
            Assert.Equal(2, Life());
            Seconds(6f);
            Assert.Equal(2, made.FindAll(n => n == "ImpactZone(Clone)").Count);
            Assert.Equal(1, Life());
            // Destroying the Pontofraco object must kill the colossal within two frames. It leaves
            // a single Corpse and one counted kill.
            Object.Destroy(t.GetComponent<TitanenemyColosal>().Pontofraco);
            Runtime.Step(2);
            Assert.Null(Obj("TitanenemyColosal"));
            Assert.Single(made, "Corpse(Clone)");
            Assert.Equal(1, PlayerPrefs.GetInt("inimigosmortos"));

            Start("TitanenemyColosal");
            // The seed is set after loading, because Scene resets the runtime. The random choices
            // in the next 300 frames then repeat from run to run.
            Random.seed = 9;
            Seconds(6f);
            var colossal = Script("TitanenemyColosal", "TitanenemyColosal");
            Assert.Equal(2, F(colossal, "randonsegundoattack"));
            Assert.False((bool)F(colossal, "leghtchangeposition"));
            // In this second run a kunai alone must kill the colossal and drop one coin.
            Shuriken(Obj("TitanenemyColosal"));
            Assert.Null(Obj("TitanenemyColosal"));
            Assert.Single(made, "Coin(Clone)");
        }

        [Theory]
        [InlineData("Enemi4")]
        [InlineData("enemi")]
        public void C4_ranged_enemies_home_shoot_and_drop_a_coin(string cls)
        {
            Start(cls);
            var e = Obj(cls);
            Runtime.Step(3);
            // The ranged enemy must first approach along negative z.
            Assert.True(e.rigidbody.velocity.z < -1);
            Seconds(4f);
            // Within 200 frames it must have fired at least one Kiblast.
            Assert.NotNull(Obj("Kiblast(Clone)"));
            Seconds(3.5f);
            // Within 175 more frames it must be inside z 5 and the Player must have lost life.
            Assert.True(e.transform.position.z < 5);
            Assert.True(Life() < 3);
            Shuriken(e);
            Assert.Null(Obj(cls));
            Assert.Single(made, "Coin(Clone)");
            Assert.Equal(1, PlayerPrefs.GetInt("inimigosmortos"));
        }

        /// <summary>
        /// Each row gives the spawner and the size of its first wave.
        /// </summary>
        [Theory]
        [InlineData("spawnenemy", 4)]
        [InlineData("spawnenemyMissions", 3)]
        public void C6_a_new_wave_comes_when_no_enemy_is_left(string cls, int first)
        {
            Start(cls);
            Runtime.Step(3);
            // While movementninjarock exists, no wave may come.
            Assert.Empty(All("Ninja(Clone)"));
            Object.Destroy(Obj("movementninjarock"));
            Runtime.Step(3);
            Seconds(0.1f);
            // Eight frames after the last enemy is removed, the first wave must be out, every
            // clone at z 20.
            Assert.Equal(first, All("Ninja(Clone)").Length);
            Assert.All(All("Ninja(Clone)"), n => Assert.Equal(20f, n.transform.position.z));
            Seconds(2.5f);
            // After 125 more frames, two more ninjas must join the wave.
            Assert.Equal(first + 2, All("Ninja(Clone)").Length);

            Start(cls);
            Runtime.Step(3);
            Object.Destroy(Obj("movementninjarock"));
            Runtime.Step(3);
            // The second run destroys the whole first wave. Made still counts destroyed ninjas, so
            // 9 spawns in total are expected within 200 frames.
            foreach (var n in All("Ninja(Clone)")) Object.Destroy(n);
            Seconds(4f);
            Assert.Equal(9, made.FindAll(n => n == "Ninja(Clone)").Count);
        }

        [Theory]
        [InlineData(6, 2, "Ninja2(Clone)")]
        [InlineData(11, 3, "Ninja3(Clone)")]
        public void C6_the_mission_number_picks_the_difficulty_and_its_prefabs(int mission, int difficulty, string clone)
        {
            // The mission number goes in as a scene argument: mission 6 must give difficulty 2 and
            // Ninja2 clones, and mission 11 difficulty 3 and Ninja3 clones.
            Start("spawnenemyMissions", mission.ToString());
            Runtime.Step(2);
            Assert.Equal(difficulty, Get<spawnenemyMissions>("spawnenemyMissions").dificuldade);
            Object.Destroy(Obj("movementninjarock"));
            Seconds(2.5f);
            Assert.NotEmpty(All(clone));
        }
    }
}
