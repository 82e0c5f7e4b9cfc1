// Scene "enemies CLASS [MISSION or STYLE]": the Player (Zero, with its attack prefabs) and its trigger areas, arena walls, a citizen,
// and the enemy or spawner under test with its inspector fields and placeholder prefabs (jobs C1-C6).
using UnityEngine;
using static Host.Make;

namespace Host
{
    public static class Enemies
    {
        public static void Build()
        {
            string cls = Levels.Arg(0, "MovTitan");
            var kit = Field();
            var face = Prefab("DangerFace");
            Area("AreaCitizen", 6, City.Citizen(Obj("Citizen", 10, 0, 10, "Citizen"), face, false));
            City.Citizen(Obj("Citizen2", -10, 0, 15, "Citizen"), face, false);

            bool spawner = cls == "spawnenemy" || cls == "spawnenemyMissions";
            if (spawner) Spawner(cls);
            if (spawner) cls = "movementninjarock";
            var type = typeof(Zero).Assembly.GetType(cls);
            if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour))) throw new System.ArgumentException("no enemy named " + cls);
            bool titan = cls.Contains("Titan") && cls != "Titan", colossal = cls == "TitanenemyColosal";
            var e = Box(cls, V(colossal ? 1 : 0, titan ? 1.5f : 0, colossal ? 20 : 12), titan ? V(2, 3, 2) : V(1, 1, 1), body: true, tag: "Enemy");
            e.layer = 9;
            e.AddComponent<Animation>();
            var at = e.transform.position;
            var muzzle = Obj("EnemyMuzzle", 0, at.y, at.z + 1, null, e.transform);
            var nuca = titan ? Box("Nuca", V(0, 0.5f, at.z + 1.2f), V(1.5f, 1.5f, 1.5f), trigger: true, parent: e.transform) : null;
            var nape = titan ? Obj("NucaTarget", 0, 0.5f, at.z + 1.2f, null, e.transform) : null;
            Obj("HeadTarget", 0, 3, at.z, null, e.transform);
            var parts = type.GetField("HandLcolider") != null ? new[] { "HandLcolider", "HandRcolider", "Corpocolider", "FeetColider" } : new string[0];
            foreach (var part in parts)
                Box(part, V(0, 1, at.z + 1.5f), V(2, 2, 2), tag: "EnemyAtaqueColisor", parent: e.transform).layer = 11;
            e.transform.rotation = Quaternion.Euler(0, 180, 0);
            var hit = Prefab("Hit");
            if (titan) foreach (var atk in new[] { kit["socoatk"], kit["socoatkFinal"], kit["Weapon"] })
            {
                var blade = atk.AddComponent<AtksCollisionTrigger2>();
                blade.collisioneffect = hit; blade.destroy = true; blade.target = nuca;
            }

            var c = e.AddComponent(type);
            Set(c, "myTransform", e.transform); Set(c, "control", true); Set(c, "style", int.Parse(Levels.Arg(1, "1"))); Set(c, "moveSpeed", titan ? 3 : cls == "enemi" ? 1.5f : 5);
            Set(c, "speed", 5); Set(c, "rotspeed", 5); Set(c, "animtime", 1); Set(c, "cooldown", 2); Set(c, "inimigovida", 2);
            Set(c, "confusiontimecooldown", 2); Set(c, "x", -10); Set(c, "xx", 10);
            if (titan) { Set(c, "nuca", nuca); Set(c, "Pontofraco", nuca); Set(c, "nucatraget", nape); } Set(c, "HeadTarget", e.transform.Find("HeadTarget").gameObject);
            Set(c, "mortetarget", e); Set(c, "target", muzzle); Set(c, "targetCitizen", muzzle.transform);
            foreach (var part in parts) Set(c, part, e.transform.Find(part).gameObject);
            var doton = Cast("Doton");
            Set(c, "doton", doton); Set(c, "doton", new[] { doton, doton, doton }); Set(c, "katon", doton);
            Set(c, "EspCoinPrefabs", new[] { Prefab("Coin", box: true) });
            Set(c, "Morteenemy", Prefab("Corpse")); Set(c, "morto", Prefab("Corpse")); Set(c, "blood", Prefab("Blood"));
            Set(c, "BloodSplash", Prefab("Blood")); Set(c, "explosaoninja", Prefab("Boom")); Set(c, "ConfusionObj", Prefab("Confusion"));
            Set(c, "atk", Cast("TitanAtk")); Set(c, "Kiblast", Prefab("Kiblast", body: true, box: true, tag: "EnemyAtaqueColisor"));
            Set(c, "impacteffect", Prefab("ImpactFx")); Set(c, "impactzone", Cast("ImpactZone"));
        }

        /// <summary>The field the enemies fight on: the HUD, the Zero Player with its attack prefabs and the trigger areas the
        /// enemies look for, the ground and the walls. Returns the Player's prefabs by inspector field.</summary>
        public static System.Collections.Generic.Dictionary<string, GameObject> Field()
        {
            Arena.Hud(false);
            var kit = Arena.Kit();
            var player = Arena.Player();
            Arena.Controller(player, "Zero", false);
            Area("AreaNinjasArmas", 40, player); Area("AreaNinjasMoverProPlayer", 14, player);
            Area("AreaNinjasJutsus", 4, player); Area("AreaNinjasFisicos", 4, player);
            Box("Ground", V(0, -1, 0), V(60, 0.9f, 60), tag: "Ground");
            Box("GroundedUp", V(0, 1, 25), V(50, 4, 1), tag: "GroundedUp"); Box("GroundedDown", V(0, 1, -25), V(50, 4, 1), tag: "GroundedDown");
            Box("GroundedRight", V(25, 1, 0), V(1, 4, 50), tag: "GroundedRight"); Box("GroundedLeft", V(-25, 1, 0), V(1, 4, 50), tag: "GroundedLeft");
            return kit;
        }

        /// <summary>A wave spawner with SpawnPoint0..7 and placeholder enemy prefabs tagged "Enemy", one set per difficulty.</summary>
        static void Spawner(string cls)
        {
            for (int i = 0; i < 8; i++) Obj("SpawnPoint" + i, -14 + 4 * i, 0, 20);
            var s = (MonoBehaviour)Obj(cls).AddComponent(typeof(Zero).Assembly.GetType(cls));
            Set(s, "spawnPoints", new Transform[8]); Set(s, "enemies", new GameObject[0]); Set(s, "Mira", s.transform);
            Set(s, "amountEnemies", 3); Set(s, "yieldTimeMin", 1); Set(s, "yieldTimeMax", 1);
            Set(s, "KillZombiesMissionNumber", int.Parse(Levels.Arg(1, "1")));
            for (int set = 1; set <= 3; set++)
                Set(s, set == 1 ? "enemyPrefabs" : "enemyPrefabs" + set, new[] { Prefab(set == 1 ? "Ninja" : "Ninja" + set, box: true, tag: "Enemy") });
        }

        /// <summary>An enemy's attack, cast at its muzzle 1 unit ahead: it reaches a Player standing at the edge of AreaNinjasJutsus,
        /// with a solid box for the Player's collision and a trigger for the citizens'.</summary>
        public static GameObject Cast(string name)
        {
            var a = Prefab(name, tag: "EnemyAtaqueColisor");
            Solid(a, V(2, 3, 3));
            Solid(a, V(2, 3, 3), trigger: true);
            return a;
        }

        /// <summary>A named trigger area that moves with its owner, as the enemies look for them.</summary>
        static void Area(string name, float size, GameObject owner)
        {
            var p = owner.transform.position;
            Box(name, p, V(size, 2, size), trigger: true, parent: owner.transform);
        }
    }
}
