// Jobs D1-D7: the mission chain through the host's level table.
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>
    /// Walks the mission menus and mission levels through Host.Levels, loading scenes by name or by
    /// level number as a string. Results are judged by Application.loadedLevel, Time.timeScale, and
    /// PlayerPrefs keys built from each list's name. Press turns a GUITexture's pixelInset into a
    /// click at its centre, so buttons are hit the way a touch would hit them. The chosen mission
    /// is stored under list + "MissionNumber", and tests unlock the second mission by setting list
    /// + "MissionNumber2" to 1.
    /// </summary>
    public class MissionsTests
    {
        /// <summary>A click on a GUITexture's screen rect, as on the device.</summary>
        static void Press(string gui)
        {
            var g = Get<GUITexture>(gui);
            var r = g.pixelInset;
            // pixelInset is measured from the screen centre. An inset of (340, -220, 80, 80) is
            // clicked at width/2 + 380 and height/2 - 180.
            Runtime.Click(Screen.width / 2 + r.x + r.width / 2, Screen.height / 2 + r.y + r.height / 2);
            Runtime.Step(3);
        }

        /// <summary>
        /// Each row gives the list scene, the texts for missions 1, 2 and 4, and the level index
        /// Play must load.
        /// </summary>
        [Theory]
        [InlineData("TimeAttack", "Defeat 1 in 30s", "Defeat 2 in 40s", "Defeat 4 in 60s", 9)]
        [InlineData("DerrotarTodos", "Defeat 1", "Defeat 2", "Defeat 4", 10)]
        [InlineData("SaveAll", "Protecting 0 in 20s", "Protecting 1 in 25s", "Protecting 2 in 35s", 13)]
        public void D1_lists_choose_a_mission_show_Play_only_when_unlocked_and_start_it(string list, string first, string second, string fourth, int level)
        {
            Scene(list);
            Runtime.Step(2);
            Assert.Equal(first, Get<GUIText>("MissionText").text);
            Assert.True(Obj("PlayButton").active);
            Press("NextMissionButton");
            Assert.Equal(second, Get<GUIText>("MissionText").text);
            // Mission 1 is always playable, but mission 2 starts locked, so its Play button is
            // hidden.
            Assert.False(Obj("PlayButton").active);
            Press("PlayButton");
            // Pressing the hidden Play must neither load the level nor store a mission number.
            Assert.NotEqual(level, Application.loadedLevel);
            Assert.Equal(0, PlayerPrefs.GetInt(list + "MissionNumber"));
            // Five Next presses and one Back must land on the fourth mission, which ties Next and
            // Back to a bounded index.
            for (int i = 0; i < 5; i++) Press("NextMissionButton");
            Press("BackMissionButton");
            Assert.Equal(fourth, Get<GUIText>("MissionText").text);

            Scene(list);
            // The unlock is written before any frame, so the list reads it on start.
            PlayerPrefs.SetInt(list + "MissionNumber2", 1);
            Runtime.Step(2);
            Press("NextMissionButton");
            Assert.True(Obj("PlayButton").active);
            Press("PlayButton");
            Assert.Equal(2, PlayerPrefs.GetInt(list + "MissionNumber"));
            Assert.Equal(level, Application.loadedLevel);
        }

        [Theory]
        [InlineData("TimeAttack", 9)]
        [InlineData("DerrotarTodos", 10)]
        [InlineData("SaveAll", 13)]
        public void D2_success_shows_the_complete_menu_and_unlocks_the_next_mission(string list, int level)
        {
            Scene(level.ToString());
            PlayerPrefs.SetInt(list + "MissionNumber", 1);
            // The stale kill count of 7 must be reset when the level starts, or success would come
            // early.
            PlayerPrefs.SetInt("inimigosmortos", 7);
            Runtime.Step(2);
            Assert.False(Obj("CompleteMenu").active);
            // SaveAll succeeds by lasting 1025 frames. The other missions need a kunai kill and
            // then 175 frames.
            if (list == "SaveAll") Seconds(20.5f);
            else
            {
                Tap("Shuriken");
                Seconds(3.5f);
            }
            Assert.True(Obj("CompleteMenu").active);
            Assert.Equal(0f, Time.timeScale);
            // Success must freeze time and unlock mission 2.
            Assert.Equal(1, PlayerPrefs.GetInt(list + "MissionNumber2"));
        }

        [Theory]
        [InlineData("TimeAttack", 9)]
        [InlineData("DerrotarTodos", 10)]
        [InlineData("SaveAll", 13)]
        public void D3_complete_menus_next_replay_and_menu(string list, int level)
        {
            Scene(level.ToString());
            PlayerPrefs.SetInt(list + "MissionNumber", 1);
            // The scene is not reloaded between buttons. Next and play load the level again, and
            // menu comes last because it leaves for level 0.
            foreach (var button in new[] { "next", "play", "menu" })
            {
                Runtime.Step(1);
                // Success is forced: a SaveAll timer of 100, or 5 kills for the other lists.
                if (list == "SaveAll") Obj("SaveAllMission").GetComponent<SaveAllMission>().timer = 100;
                else PlayerPrefs.SetInt("inimigosmortos", 5);
                Runtime.Step(2);
                Assert.True(Obj("CompleteMenu").active);
                Press(button);
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal(button == "menu" ? 0 : level, Application.loadedLevel);
                // Next moves to mission 2, and play replays it, so the stored number stays 2.
                Assert.Equal(2, PlayerPrefs.GetInt(list + "MissionNumber"));
            }
        }

        [Fact]
        public void D4_mission_select_and_stage_select_load_their_levels()
        {
            // Each button must load its level index; back returns to 0.
            foreach (var (button, level) in new[] { ("TimeAttackButton", 6), ("DerroteTodosButton", 7), ("SalveTodosButton", 8), ("back", 0) })
            {
                Scene("MissionSelect1");
                Press(button);
                Assert.Equal(level, Application.loadedLevel);
            }
            Scene("7");
            Press("back");
            Assert.Equal(1, Application.loadedLevel);
            foreach (var (button, level) in new[] { ("cityButton", 2), ("forestButton", 3), ("back", 0) })
            {
                Scene("menu");
                var select = Obj("StageSelect");
                Press(button);
                Assert.Equal(level, Application.loadedLevel);
                // The comparison uses == because the engine's overloaded operator reports a
                // destroyed object as null, so StageSelect must be destroyed after the press.
                Assert.True(select == null);
            }
        }

        [Fact]
        public void D5_pause_stops_time_shows_its_buttons_resumes_and_goes_to_the_menu()
        {
            Scene("10");
            PlayerPrefs.SetInt("DerrotarTodosMissionNumber", 1);
            Runtime.Step(2);
            Assert.False(Obj("Returnb").active);
            // The first press pauses, the second resumes, and Returnb resumes too. Menub must
            // reach level 0.
            Press("BotaoPause");
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Obj("Pausedtext").active && Obj("Menub").active && Obj("Returnb").active);
            Press("BotaoPause");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Obj("Menub").active);
            Press("BotaoPause");
            Press("Returnb");
            Assert.Equal(1f, Time.timeScale);
            Press("BotaoPause");
            Press("Menub");
            Assert.Equal(0, Application.loadedLevel);
        }

        [Theory]
        [InlineData(60, 0, "Rank3", true)]
        [InlineData(5, 5, "Rank0", false)]
        public void D6_result_shows_the_rank_and_the_ad_then_goes_back(int kills, int gameOvers, string rank, bool ad)
        {
            Scene("result");
            // The ad object is captured before any frame so its destruction can be checked later.
            var plugin = Obj("GoogleMobileAdsPlugin");
            PlayerPrefs.SetInt("inimigosmortos", kills);
            PlayerPrefs.SetInt("ContGameOver", gameOvers);
            Seconds(0.5f);
            // After 25 frames, 60 kills with no game overs must show Rank3 and the ad, while 5
            // kills with 5 game overs must show Rank0 and no ad.
            Assert.Equal(rank, Get<GUITexture>("classe").texture.name);
            Assert.Equal(ad, Obj("ad").active);
            Seconds(0.6f);
            Assert.True(plugin == null);
            // After 30 more frames the ad object is destroyed and level 0 is loaded.
            Assert.Equal(0, Application.loadedLevel);
        }

        [Fact]
        public void D7_mission_draft_random_stage_kept_ad_object_and_camera_clip_speed()
        {
            Scene("menu");
            Press("cityButton");
            Runtime.Step(2);
            Assert.NotNull(Obj("GoogleMobileAdsPlugin"));
            // Exactly one of the three stage variants may be active.
            Assert.Single(new[] { "Stage0", "Stage1", "Stage2" }, s => Obj(s).active);
            var m = Get<Mission>("Mission");
            Assert.Equal(1, m.dificuldade);
            // The city draft must be difficulty 1 with 20 kills to reach.
            Assert.Equal(20, m.NumberOfKills);
            Assert.Contains("CameraAction", Obj("Main Camera").animation.Playing());
            Assert.Equal(2f, Obj("Main Camera").animation["CameraAction"].speed);
        }

        [Theory]
        [InlineData("TimeAttack", 9)]
        [InlineData("SaveAll", 13)]
        public void D_rules_counters_start_at_0_and_missions_fail(string list, int level)
        {
            Scene(level.ToString());
            PlayerPrefs.SetInt(list + "MissionNumber", 1);
            PlayerPrefs.SetInt("inimigosmortos", 7);
            PlayerPrefs.SetInt("Citizensmortos", 7);
            Runtime.Step(2);
            // Both counters start at 7, and the mission's own counter must read 0 after two
            // frames.
            Assert.Equal(0, PlayerPrefs.GetInt(list == "SaveAll" ? "Citizensmortos" : "inimigosmortos"));
            Assert.False(Obj("CompleteMenu").active);
            if (list == "SaveAll")
            {
                // SaveAll fails by leaving a citizen beside the Player for 21 s. TimeAttack fails
                // by running its timer out within 3 frames.
                Obj("Citizen").transform.position = new Vector3(0, 0, 1.2f);
                Seconds(21f);
            }
            else
            {
                Obj("TimeAttackMission").GetComponent<TimeAttackMission>().timer = 0.01f;
                Runtime.Step(3);
            }
            // Failure must remove the Player without showing the complete menu.
            Assert.Null(Obj("Player"));
            Assert.False(Obj("CompleteMenu").active);
        }
    }
}
