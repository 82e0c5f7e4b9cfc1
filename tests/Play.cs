// Test helpers: load a host scene on a clean engine and look at its objects.
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runtime is static shared state, which is why the assembly turns off parallel tests.
    /// </summary>
    public static class Play
    {
        public static void Scene(string scene, params string[] args)
        {
            // The sinks are emptied so callbacks from an earlier test can't fire here.
            Runtime.Reset();
            Runtime.LogSink = line => { };
            Runtime.Spawned = go => { };
            Runtime.Destroyed = go => { };
            Assert.True(Host.Levels.Start(scene, args));
        }

        public static GameObject Obj(string name)
        {
            // The first object with the name wins. A missing name gives null, which makes Get
            // throw.
            return Runtime.SceneObjects.FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] All(string name)
        {
            return Runtime.SceneObjects.Where(o => o.name == name).ToArray();
        }

        public static T Get<T>(string name) where T : Component
        {
            return Obj(name).GetComponent<T>();
        }

        /// <summary>The first script on an object whose class name starts with cls (the controller or enemy under test).</summary>
        public static MonoBehaviour Script(string obj, string cls)
        {
            // First throws when no script matches.
            return (MonoBehaviour)Obj(obj).GetComponents(typeof(Component)).First(c => c.GetType().Name.StartsWith(cls));
        }

        /// <summary>A script's public field, by name, as the inspector shows it.</summary>
        public static object F(MonoBehaviour c, string field)
        {
            // GetField finds public fields only; a missing name gives null and the call throws.
            return c.GetType().GetField(field).GetValue(c);
        }

        /// <summary>Sets a script's public field by name, converted to its type.</summary>
        public static void Put(MonoBehaviour c, string field, object v)
        {
            var f = c.GetType().GetField(field);
            // ChangeType lets an int such as 3 fill a float field.
            f.SetValue(c, System.Convert.ChangeType(v, f.FieldType));
        }

        /// <summary>A kill counted in PlayerPrefs "inimigosmortos" raises the controller's levelExp, saved as "levelExpTrey".</summary>
        public static void AKillRaisesLevelExp()
        {
            PlayerPrefs.SetInt("inimigosmortos", 1);
            Runtime.Step(2);
            Assert.Equal(1, PlayerPrefs.GetInt("levelExpTrey"));
        }

        /// <summary>With a combo limit of 3, three attacks in the combo window end, and the attack flag clears.</summary>
        public static void AThirdComboHitEnds(MonoBehaviour c, System.Action attack)
        {
            Put(c, "combocontlimit", 3);
            Put(c, "combocooldown", 10);
            // The three attacks take 3 × 2 s = 6 s, which is 300 steps.
            for (int i = 0; i < 3; i++) { attack(); Seconds(2f); }
            Assert.False((bool)F(c, "soco"));
        }

        /// <summary>A virtual button pressed for two frames, then let go.</summary>
        public static void Tap(string button)
        {
            Runtime.Press(button);
            // Two frames let the press be seen before the release.
            Runtime.Step(2);
            Runtime.Release(button);
        }

        public static void Seconds(float s)
        {
            // Each step counts as 0.02 s, so 3.5 s becomes 175 steps, rounded to the nearest step.
            Runtime.Step((int)System.Math.Round(s / 0.02f));
        }
    }
}
