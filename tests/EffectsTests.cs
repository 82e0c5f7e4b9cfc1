// Jobs E1-E5: the effect, visual and HUD scripts in the host's "effects" scene.
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>
    /// Runs each effect, visual and HUD script alone in the "effects" scene, advances the engine a
    /// fixed number of frames, and finds the results by name with Obj and All. Scene resets the
    /// runtime and puts in a log sink that drops every line. Tests that watch for exceptions
    /// therefore attach their own list after loading. Time is counted in frames: Seconds rounds
    /// seconds over 0.02 s, so Seconds(1f) is 50 frames and Seconds(0.06f) is 3.
    /// </summary>
    public class EffectsTests
    {
        /// <summary>
        /// Each row gives the script under test, the clone a hit must spawn, and the object that
        /// must be gone afterwards; either of the last two may be null, and a null value skips its
        /// checks.
        /// </summary>
        [Theory]
        [InlineData("AtksCollision", "Hit(Clone)", "Atk")]
        [InlineData("AtksCollisionTrigger", "Hit(Clone)", "Atk")]
        [InlineData("AtksCollisionTrigger2", "Hit(Clone)", "Atk")]
        [InlineData("icecollision", "Hit(Clone)", "Atk")]
        [InlineData("Armacollision", "Hit(Clone)", "Armacollision")]
        [InlineData("KunaybomColisionCombo", "Boom(Clone)", "KunaybomColisionCombo")]
        [InlineData("ItemSound", "Sound(Clone)", null)]
        [InlineData("parentcolision", null, "parentcolision")]
        [InlineData("parentcolisionconfu", null, "parentcolisionconfu")]
        public void E1_a_hit_makes_the_effect_appear(string cls, string effect, string gone)
        {
            Scene("effects", cls);
            var logs = new System.Collections.Generic.List<string>();
            // This is set after Scene because Scene replaces the sink with a no-op, which would
            // hide anything logged during the 30 frames below.
            Runtime.LogSink = logs.Add;
            // The rot field is switched on before any frame runs, so this row exercises that path
            // from the first update.
            if (cls == "parentcolisionconfu") Obj(cls).GetComponent<parentcolisionconfu>().rot = true;
            // Checking absence first proves the clone comes from the hit during stepping and not
            // from the scene itself.
            if (effect != null) Assert.Null(Obj(effect));
            Runtime.Step(30);
            Assert.DoesNotContain(logs, l => l.Contains("Exception"));
            // Single means exactly one clone, so a hit that spawns again on later frames fails.
            if (effect != null) Assert.Single(All(effect));
            if (cls == "parentcolision")
            {
                // The parentcolision object must have moved onto the Enemy's position, then gets
                // 50 more frames to disappear.
                Assert.Equal(Obj("Enemy").transform.position, Obj(cls).transform.position);
                Seconds(1f);
            }
            if (gone != null) Assert.Null(Obj(gone));
        }

        [Fact]
        public void E1_hit_rules_tag_filter_contact_point_and_ignored_layers()
        {
            // Each Scene call resets the runtime, so the three checks in this method do not share
            // state.
            Scene("effects", "AtksCollision");
            // With the Enemy untagged, no Hit clone may appear, which shows the script filters
            // contacts by tag.
            Obj("Enemy").tag = "Untagged";
            Runtime.Step(30);
            Assert.Null(Obj("Hit(Clone)"));
            // Loading AtksCollision must also leave layers 8 and 10 set to ignore each other.
            Assert.True(Physics.GetIgnoreLayerCollision(8, 10));

            Scene("effects", "icecollision");
            Runtime.Step(30);
            // The clone's z must fall in the narrow band from 2.5 to 2.65, tying it to where the
            // contact happened.
            Assert.InRange(Obj("Hit(Clone)").transform.position.z, 2.5f, 2.65f);

            Scene("effects", "KunaybomColisionCombo");
            Runtime.Step(1);
            // After one frame, layer 12 must ignore layers 8 and 10 through 14, while layer 9
            // still collides with it.
            foreach (int l in new[] { 8, 10, 11, 12, 13, 14 }) Assert.True(Physics.GetIgnoreLayerCollision(l, 12));
            Assert.False(Physics.GetIgnoreLayerCollision(9, 12));
        }

        /// <summary>
        /// Each row gives the script, the clone name, how many must exist after about a second, and
        /// the forward z speed; a speed of 0 skips the velocity check.
        /// </summary>
        [Theory]
        [InlineData("Shuriken", "Star(Clone)", 3, 10f)]
        [InlineData("IceLances", "Lance(Clone)", 3, 10f)]
        [InlineData("Shuriken1", "Star(Clone)", 1, 0f)]
        [InlineData("SlashAppear", "Slash(Clone)", 1, 0f)]
        [InlineData("Dama", "Rasengan(Clone)", 1, 0f)]
        [InlineData("KunayBombCombo", "Bomb(Clone)", 3, 0f)]
        [InlineData("BallBomb", "Explosion(Clone)", 1, 0f)]
        public void E2_spawns_appear_after_their_delays(string cls, string clone, int count, float speed)
        {
            Scene("effects", cls);
            // Three frames in, nothing may exist yet, which proves every spawn is delayed.
            Seconds(0.06f);
            Assert.Empty(All(clone));
            // After 50 more frames, every delayed spawn must have happened.
            Seconds(1f);
            var made = All(clone);
            Assert.Equal(count, made.Length);
            // Velocity is compared to 3 decimal places, so each projectile must move at the given
            // z speed.
            if (speed > 0) foreach (var m in made) Assert.Equal(speed, m.rigidbody.velocity.z, 3);
            // BallBomb must remove itself once its explosion is out.
            if (cls == "BallBomb") Assert.Null(Obj("BallBomb"));
            // The Rasengan must sit at (0, 1, 5) with a yaw of 90 degrees, compared to one
            // decimal.
            if (cls == "Dama") { Assert.Equal(new Vector3(0, 1, 5), made[0].transform.position); Assert.Equal(90f, made[0].transform.rotation.eulerAngles.y, 1); }
            // Besides three Bomb clones, the combo must also leave three Kunay clones.
            if (cls == "KunayBombCombo") Assert.Equal(3, All("Kunay(Clone)").Length);
        }

        [Theory]
        [InlineData("Explosion")]
        [InlineData("FlashStep")]
        [InlineData("Lightiningmove")]
        [InlineData("Iceup")]
        [InlineData("rotateobjct")]
        [InlineData("rotateobjct1")]
        [InlineData("ObjMoveScale")]
        public void E3_sequences_and_movers(string cls)
        {
            Scene("effects", cls);
            var t = Obj(cls).transform;
            switch (cls)
            {
                case "Explosion":
                    // After 8 frames only Exp0 is on. Five frames later Exp1 joins, and after 55
                    // more both are off again.
                    Seconds(0.16f);
                    Assert.True(Obj("Exp0").active); Assert.False(Obj("Exp1").active);
                    Seconds(0.1f);
                    Assert.True(Obj("Exp1").active);
                    Seconds(1.1f);
                    Assert.False(Obj("Exp0").active); Assert.False(Obj("Exp1").active);
                    break;
                case "FlashStep":
                    Seconds(0.16f);
                    Assert.True(Obj("Flash0").active);
                    // The Trail follows whichever flash is current, so its position must match
                    // that flash's position.
                    Assert.Equal(Obj("Flash0").transform.position, Obj("Trail").transform.position);
                    Seconds(1f);
                    Assert.False(Obj("Flash3").active);
                    Assert.Equal(Obj("Flash3").transform.position, Obj("Trail").transform.position);

                    // A second run trims flashs to three entries, so the sequence must end on
                    // Flash2 and log no exception when the array is shorter.
                    Scene("effects", cls);
                    var logs = new System.Collections.Generic.List<string>();
                    Runtime.LogSink = logs.Add;
                    var fs = Obj(cls).GetComponent<FlashStep>();
                    // The array is swapped after loading but before the first frame, so the script
                    // only ever sees three entries.
                    fs.flashs = new[] { fs.flashs[0], fs.flashs[1], fs.flashs[2] };
                    Seconds(1f);
                    Assert.Equal(Obj("Flash2").transform.position, Obj("Trail").transform.position);
                    Assert.DoesNotContain(logs, l => l.Contains("Exception"));
                    break;
                case "Lightiningmove":
                    Seconds(0.1f);
                    // Five frames are enough to carry the object past x 0.3. After 50 more its
                    // move flag is false, and x must stay fixed over the next 10 frames.
                    Assert.True(t.position.x > 0.3f);
                    Seconds(1f);
                    Assert.False(Obj(cls).GetComponent<Lightiningmove>().move);
                    float x = t.position.x;
                    Seconds(0.2f);
                    Assert.Equal(x, t.position.x);
                    break;
                case "Iceup":
                    Runtime.Step(50);
                    // At 50 frames y is about 1, to one decimal. After 60 more it is exactly 2, so
                    // the rise must stop there and not overshoot.
                    Assert.Equal(1f, t.position.y, 1);
                    Runtime.Step(60);
                    Assert.Equal(2f, t.position.y);
                    break;
                case "ObjMoveScale":
                    Runtime.Step(25);
                    // Scale grows to 1.1 on x by frame 25, then shrinks to 0.9 on y by frame 75,
                    // checked to two decimals.
                    Assert.Equal(1.1f, t.localScale.x, 2);
                    Runtime.Step(50);
                    Assert.Equal(0.9f, t.localScale.y, 2);
                    break;
                default:
                    Runtime.Step(50);
                    // Both rotators must reach a yaw of 90 degrees after 50 frames, rounded to
                    // whole degrees.
                    Assert.Equal(90f, t.rotation.eulerAngles.y, 0);
                    break;
            }
        }

        [Theory]
        [InlineData("silueta")]
        [InlineData("silueta1")]
        [InlineData("ShadowStep")]
        [InlineData("ShadowShida")]
        public void E4_material_queues_and_clip_speeds(string cls)
        {
            Scene("effects", cls);
            // One frame is enough, because these checks only need the settings applied on the
            // first update.
            Runtime.Step(1);
            var go = Obj(cls);
            if (cls.StartsWith("silueta"))
                foreach (var m in go.renderer.materials) Assert.Equal(3100, m.renderQueue);
            else
            {
                // ShadowStep must play its own clip at speed 1.2, and ShadowShida must play
                // RunNinja at speed 3.
                string clip = cls == "ShadowStep" ? "ShadowStep" : "RunNinja";
                Assert.Contains(clip, go.animation.Playing());
                Assert.Equal(cls == "ShadowStep" ? 1.2f : 3f, go.animation[clip].speed);
            }
        }

        [Theory]
        [InlineData("HeartTexture")]
        [InlineData("botao")]
        [InlineData("analogico")]
        [InlineData("fit")]
        [InlineData("invisiblecursor")]
        public void E5_hud_places_and_draws(string cls)
        {
            Scene("effects", cls);
            // The mouse is placed before the frame, so the cursor row draws at that spot.
            Runtime.MouseMove(100, 50);
            Runtime.Step(1);
            switch (cls)
            {
                case "HeartTexture":
                    Assert.Equal("HeartFull", Get<GUITexture>("Heart1").texture.name);
                    Assert.Equal("HeartEmpty", Get<GUITexture>("Heart2").texture.name);
                    // Setting cheio to 0 must turn Heart1 empty on the next frame, so the texture
                    // is chosen on every update and not only at start.
                    Obj("Heart1").GetComponent<HeartTexture>().cheio = 0;
                    Runtime.Step(1);
                    Assert.Equal("HeartEmpty", Get<GUITexture>("Heart1").texture.name);
                    break;
                case "botao":
                    // The button's pixelInset must match this rect exactly after one frame.
                    Assert.Equal(new Rect(340, -220, 80, 80), Get<GUITexture>("Botao3(Attack)").pixelInset);
                    break;
                case "analogico":
                    Assert.Equal(new Rect(-320, -176, 160, 160), Get<GUITexture>("LimiteAnalogico").pixelInset);
                    Assert.Equal(new Rect(7, 9, 160, 160), Get<GUITexture>("analogico").pixelInset);
                    break;
                case "fit":
                    // The fit script must leave the main camera's orthographic size at 6, to three
                    // decimals.
                    Assert.Equal(6f, Camera.main.orthographicSize, 3);
                    break;
                default:
                    Assert.False(Screen.showCursor);
                    // Exactly one texture may be drawn per frame, and the cursor must be hidden.
                    var (at, image) = Assert.Single(Runtime.Drawn);
                    // The draw rect takes x 100 from the mouse, while its y is 430 against the
                    // mouse's 50, so the y is measured from the opposite screen edge.
                    Assert.Equal(new Rect(100, 430, 32, 32), at);
                    Assert.Equal("Cursor", image.name);
                    break;
            }
        }
    }
}
