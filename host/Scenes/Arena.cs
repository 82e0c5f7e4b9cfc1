// Scene "arena CLASS [touch]": the HUD, the Player with a ninja controller, pickups, an enemy hitbox, an enemy, the ground
// and the camera (jobs A1-A14). "arena trocardecontrole": the Player carries Sawai, PlayerController5 and Sawai2.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Host.Make;

namespace Host
{
    /// <summary>
    /// Builds the arena from the scene arguments: argument 0 names the controller class (default
    /// "Zero"), and argument 1 equal to "touch" switches the controller's Mouse field off.
    /// </summary>
    public static class Arena
    {
        /// <summary>The blank placeholder prefabs the controllers' inspector fields point at, by field name.</summary>
        static Dictionary<string, GameObject> kit;

        public static void Build()
        {
            string cls = Levels.Arg(0, "Zero");
            // Any second argument other than exactly "touch", or none at all, leaves mouse input
            // on.
            bool touch = Levels.Arg(1, "") == "touch";
            // Only the class "Trunkst" gets the three-button HUD without the ability names.
            Hud(cls == "Trunkst");
            Box("Ground", V(0, -1, 0), V(100, 0.9f, 100), tag: "Ground");
            var cam = Obj("Main Camera", 0, 10, -10, "MainCamera");
            cam.transform.rotation = Quaternion.Euler(45, 0, 0);
            cam.AddComponent<Camera>();
            var pickups = new[] { "Coin", "CoinSilver", "HeartObj", "PowerUp" };
            // Pickups alternate sides at growing distance: i = 0 gives x 4, i = 1 gives -4, i = 2
            // gives 8 and i = 3 gives -8, all on the ground plane at z 0.
            for (int i = 0; i < 4; i++)
                UnityEngine.Object.Instantiate(Prefab(pickups[i], box: true), V(i % 2 == 0 ? 4 * (1 + i / 2) : -4 * (1 + i / 2), 0, 0), Quaternion.identity);
            var hitbox = Box("EnemyAtaqueColisor", V(0, 0, -4), V(1, 1, 1), tag: "EnemyAtaqueColisor");
            // Layer 11 for the enemy's attack box and layer 9 for the enemy set them apart from
            // the Player's layer 8.
            hitbox.layer = 11;
            Box("Enemy", V(0, -0.55f, 6), V(1, 2, 1), tag: "Enemy").layer = 9;

            var player = Player();
            // Kit must run before any Controller call and before the Shida step, because both read
            // the static kit dictionary.
            Kit();
            if (cls.StartsWith("Shida")) { kit["Shadowstepobj"].AddComponent<Animation>(); kit["Shadowstepobj"].AddComponent<ShadowShida>(); }
            // This class puts three controllers on one Player with only Sawai enabled, plus a
            // trocardecontrole object that holds three HUD textures spread across the screen.
            if (cls == "trocardecontrole")
            {
                Controller(player, "Sawai", touch);
                Controller(player, "PlayerController5", touch).enabled = false;
                Controller(player, "Sawai2", touch).enabled = false;
                var t = Obj(cls).AddComponent<trocardecontrole>();
                t.gui1 = Gui("gui1", -300, 0, 100, 100);
                t.gui2 = Gui("gui2", -50, 0, 100, 100);
                t.gui3 = Gui("gui3", 200, 0, 100, 100);
            }
            else Controller(player, cls, touch);
        }

        /// <summary>Makes the blank placeholder prefabs that the controllers' inspector fields point at.</summary>
        public static Dictionary<string, GameObject> Kit()
        {
            // Each call makes a fresh set of prefabs and replaces the static dictionary, so the
            // last call decides what later Controller calls hand out. "Weapon" (Kunai) gets a
            // Rigidbody and a solid collider, while the Kiblast and investieffect attacks get a
            // Rigidbody with a trigger.
            return kit = new Dictionary<string, GameObject>
            {
                { "Weapon", Attack("Kunai", true, false) }, { "Obj", Attack("Hit") }, { "Kiblast", Attack("Blast", true) },
                { "investieffect", Attack("Invest", true) }, { "kiexpansionatk", Attack("KiExp") }, { "kiexpansionatk1", Attack("KiExp1") },
                { "socoatk", Attack("Punch") }, { "socoatkFinal", Attack("PunchFinal") }, { "investidaat", Attack("Investida") },
                { "socoatkFinaleffect", Prefab("PunchFx") }, { "socoatkeffect", Prefab("PunchHit") }, { "Shadowstepobj", Prefab("Shadow") },
                { "aura", Prefab("Chackra") }, { "FlashUp", Prefab("FlashUp") },
            };
        }

        /// <summary>
        /// Insets are pixels from the screen centre; with trunkst the ShadowStep button is left
        /// out.
        /// </summary>
        public static void Hud(bool trunkst)
        {
            Gui("LimiteAnalogico", -350, -200, 100, 100);
            Gui("analogico", -350, -200, 100, 100);
            Gui(trunkst ? "Botao1" : "Botao1(Shuriken)", 250, -200, 80, 80);
            Gui(trunkst ? "Botao2" : "Botao2(Chackra)", 250, -100, 80, 80);
            Gui(trunkst ? "Botao3" : "Botao3(Attack)", 330, -200, 60, 80);
            if (!trunkst) Gui("Botao4(ShadowStep)", 330, -100, 60, 80);
            Gui("AreaDeToque", -400, -240, 400, 480);
        }

        public static GameObject Player()
        {
            // The Player is a gravity-free Rigidbody on layer 8 tagged "Player".
            var p = Box("Player", V(0, 0, 0), V(1, 1, 1), body: true, tag: "Player");
            p.layer = 8;
            p.AddComponent<Animation>().clip = new AnimationClip { name = "Atk" };
            p.AddComponent<AudioSource>();
            // A child one unit ahead; Controller finds it by the name "muzzle" and uses it as the
            // aim and ki-blast target.
            Obj("muzzle", 0, 0, 1, null, p.transform);
            return p;
        }

        /// <summary>Adds the controller and sets its inspector fields, as the designer did, where the class has them.</summary>
        public static MonoBehaviour Controller(GameObject p, string cls, bool touch)
        {
            // The class is looked up by name in Zero's assembly. An unknown name or a class that
            // is not a MonoBehaviour throws before anything is added.
            var type = typeof(Zero).Assembly.GetType(cls);
            if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour))) throw new ArgumentException("no controller named " + cls);
            var c = (MonoBehaviour)p.AddComponent(type);
            var muzzle = p.transform.Find("muzzle").gameObject;
            // Set quietly skips fields the class lacks and converts numbers, so the int 200 fills
            // a float Velocidade.
            Set(c, "vida", 3); Set(c, "energia", 100); Set(c, "Velocidade", 200); Set(c, "rotspeed", 5);
            Set(c, "targetMode", 0.2f); Set(c, "combocontlimit", 2); Set(c, "combocooldown", 1.5f); Set(c, "comboanimcooldown", 0.4f);
            Set(c, "tcTime", 2); Set(c, "investidavelocity", 20); Set(c, "kiblastvelocity", 20); Set(c, "touchcount", 0);
            Set(c, "Mouse", !touch); Set(c, "MaxRay", 3); Set(c, "myLayerMask", (LayerMask)1); Set(c, "pos", p.transform.position);
            Set(c, "PlayerSpeed", 5); Set(c, "animspeed", 1); Set(c, "target", muzzle.transform); Set(c, "targetkiblast", muzzle);
            Set(c, "coinsound", p.GetComponent<AudioSource>());
            // Every kit prefab is offered under its field name; classes without that field keep
            // their defaults.
            foreach (var kv in kit) Set(c, kv.Key, kv.Value);
            var weapons = type.GetField("Weapon");
            // Set cannot put a single GameObject into an array field, so for classes whose Weapon
            // is an array, the Kunai prefab goes into its first slot here.
            if (weapons != null) ((GameObject[])weapons.GetValue(c))[0] = kit["Weapon"];
            return c;
        }

        /// <summary>The player's attack prefabs are tagged as the enemies look for them; a thrown weapon hits as a solid.</summary>
        public static GameObject Attack(string name, bool body = false, bool trigger = true)
        {
            // Tagged "PlayersAtaqueColisor" with a 0.8 box that is a trigger unless trigger is
            // false, as for the thrown Kunai.
            var a = Prefab(name, body, tag: "PlayersAtaqueColisor");
            Solid(a, V(0.8f, 0.8f, 0.8f), trigger);
            return a;
        }
    }
}
