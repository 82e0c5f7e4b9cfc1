// Scene "city CLASS [touch]": the Attack-on-Titan-like controller (Shingeki .. Shingeki4) with its HUD, hook, horse, bike,
// citizens, a walking titan, an enemy hitbox, the charge area and the small helpers (jobs B1-B6).
using UnityEngine;
using static Host.Make;

namespace Host
{
    /// <summary>
    /// Builds the city from the scene arguments: argument 0 picks the controller class (default
    /// Shingeki4) and "touch" as argument 1 turns Mouse off.
    /// </summary>
    public static class City
    {
        public static void Build()
        {
            string cls = Levels.Arg(0, "Shingeki4");
            bool touch = Levels.Arg(1, "") == "touch";
            Gui("LimiteAnalogico", -350, -200, 100, 100);
            Gui("analogico", -350, -200, 100, 100);
            // This touch area is 440 pixels tall, 40 less than the arena's, leaving the top strip
            // to AreaDeToqueHook1 at y 200.
            Gui("AreaDeToque", -400, -240, 400, 440);
            Gui("Botao1(Special)", 250, -200, 80, 80);
            Gui("Botao2(Hook)", 250, -100, 80, 80);
            Gui("Botao3(Attack)", 330, -200, 60, 80);
            Gui("Botao4(Jump)", 330, -100, 60, 80);
            Gui("AreaDeToqueHook", 0, 40, 400, 200);
            Gui("AreaDeToqueHook1", -400, 200, 400, 40);
            // The button is kept so the CallHorse object built further down can point at its
            // GameObject.
            var callButton = Gui("CallHorseButton", -50, 180, 100, 60);
            Gui("MiraDanger", -50, 100, 100, 60).gameObject.AddComponent<MiraDanger>();
            Box("Ground", V(0, -1, 0), V(200, 0.9f, 200), tag: "Ground");
            // The building carries the "Ground" tag just like the floor.
            Box("Building", V(0, 10, 10), V(20, 20, 4), tag: "Ground");
            var cam = Obj("Main Camera", 0, 10, -25, "MainCamera");
            cam.transform.rotation = Quaternion.Euler(20, 0, 0);
            cam.AddComponent<Camera>();
            string[] pickups = { "Coin", "CoinSilver", "HeartObj", "PowerUp" };
            // Pickups line up on the x = 0 axis at z -7, -5, -3 and -1, ahead of the Player, who
            // starts at z -10.
            for (int i = 0; i < 4; i++) Object.Instantiate(Prefab(pickups[i], box: true), V(0, 0, -7 + 2 * i), Quaternion.identity);

            var player = Player(cls, touch);
            // The horse stands six units to the Player's right and the bike six to the left, both
            // at z -10.
            var horse = Vehicle("Horse1", "HorseTrigger", 6);
            var walk = horse.AddComponent<HorseWalk>();
            walk.horse = horse; walk.audio1 = horse.AddComponent<AudioSource>();
            // The mount trigger is found by the child name given to Vehicle, so the name passed
            // there and here must agree.
            var get = horse.transform.Find("HorseTrigger").gameObject.AddComponent<SpawnGetObj>();
            get.target = horse; get.GetObj = Prefab("GetHorse");
            var bike = Vehicle("Bike", "BikeTrigger", -6);
            var get1 = bike.transform.Find("BikeTrigger").gameObject.AddComponent<SpawnGetObj1>();
            get1.target = bike; get1.GetObj = Prefab("GetBike");
            Obj("CallHorse").AddComponent<CallHorse>().button = callButton.gameObject;

            var charge = Box("ChargeArea", V(-10, 0, -10), V(3, 2, 3), trigger: true);
            var effect = Obj("ChargeEffect", -10, 0, -10, null, charge.transform);
            // ChargeArea receives the effect object before it is switched off, so the reference is
            // set while the effect starts hidden.
            charge.AddComponent<ChargeArea>().effect = effect;
            effect.active = false;

            // A gravity-free trigger body on the enemy-attack layer 11, set down at (10, 0, -16)
            // to one side of and behind the Player's start.
            var hit = Box("EnemyAtaqueColisor", V(10, 0, -16), V(1, 1, 1), trigger: true, body: true, tag: "EnemyAtaqueColisor");
            hit.layer = 11;
            hit.AddComponent<ControlePirata>().weaponSelecionado = 1;
            var a = hit.AddComponent<AtksCollisionTrigger1>();
            // The collision script gets the box itself as its target and the "Impact" prefab as
            // its effect.
            a.collisioneffect = Prefab("Impact"); a.target = hit;
            player.AddComponent<Impact>().player = player;

            // One DangerFace prefab is shared by the standing citizen and the spawner's citizen
            // prefab.
            var dface = Prefab("DangerFace");
            dface.AddComponent<citizenDFace>();
            Citizen(Obj("Citizen", 15, 0, 5, "Citizen"), dface, false);
            var spawn = Obj("spawnCitizen", 30, 0, 30).AddComponent<spawnCitizen>();
            // The array has twenty empty slots; the twenty SpwCitizenPoint objects, at x 30 to 49
            // and z 30, are created separately from it.
            spawn.spawnPoints = new Transform[20];
            for (int i = 0; i < 20; i++) Obj("SpwCitizenPoint" + i, 30 + i, 0, 30);
            spawn.enemyPrefabs = new[] { Citizen(Prefab("Citizen", tag: "Citizen"), dface, true) };
            // Two citizens at a time, 0.2 to 0.5 apart, with the spawner's own transform as Mira.
            spawn.amountEnemies = 2; spawn.yieldTimeMin = 0.2f; spawn.yieldTimeMax = 0.5f; spawn.aai = 1; spawn.Mira = spawn.transform;

            // The titan walks toward the Player's side at 2 units per second along -z, with no
            // gravity and on layer 9.
            var titan = Box("Titan", V(15, 0, 20), V(2, 4, 2), body: true, tag: "Enemy");
            titan.layer = 9;
            titan.rigidbody.velocity = V(0, 0, -2);
            // The danger area is a child trigger, 8 by 4 by 8 around the titan, so it travels with
            // the walking body.
            Box("DangerArea", V(15, 0, 20), V(8, 4, 8), trigger: true, parent: titan.transform);
            // The hand sits one unit in front of the titan toward -z and is tagged as an enemy
            // attack.
            var hand = Box("TitanHand", V(15, 0, 19), V(1, 1, 1), trigger: true, tag: "EnemyAtaqueColisor", parent: titan.transform);
            hand.AddComponent<ControlePirata>();

            var flare = Obj("ShootSmoke", -10, 0, 0);
            var s = flare.AddComponent<ShootSmoke>();
            // The flare muzzle is a child one unit above the ShootSmoke object at x -10.
            s.target = Obj("FlareMuzzle", -10, 1, 0, null, flare.transform); s.Smokeshoot = Prefab("Smoke");
            Obj("InstaciarIndicador", 0, 0, 8).AddComponent<InstaciarIndicador>().indicador = Prefab("Indicator");
        }

        /// <summary>
        /// Builds the Player at z -10 on layer 8 with the named children the controllers use, then
        /// adds the class named by cls and fills its inspector fields.
        /// </summary>
        static GameObject Player(string cls, bool touch)
        {
            var p = Box("Player", V(0, 0, -10), V(1, 1, 1), body: true, tag: "Player");
            p.layer = 8;
            p.AddComponent<Animation>();
            p.AddComponent<AudioSource>();
            var down = Obj("Downray", 0, 0, -10, null, p.transform);
            // Euler(90, 0, 0) turns the child's forward axis straight down, giving a downward ray.
            down.transform.rotation = Quaternion.Euler(90, 0, 0);
            var muzzle = Obj("muzzle", 0, 0, -9, null, p.transform);
            var aim = Obj("targetHook", 0, 1, -9, null, p.transform);
            // Euler(-30, 0, 0) tilts the hook aim 30 degrees up from level.
            aim.transform.rotation = Quaternion.Euler(-30, 0, 0);
            var fumaca = Obj("fumaca", 0, 0, -10.5f, null, p.transform);
            // The particle emitter sits under fumaca, half a unit behind the Player.
            Obj("SmokeFx", 0, 0, -10.5f, null, fumaca.transform).AddComponent<ParticleEmitter>();
            // The rope script looks up "HandRTarget" through its namef field, so this name has to
            // match.
            Obj("HandRTarget", 0.5f, 0.5f, -9.7f, null, p.transform);
            Obj("HandLTarget", -0.5f, 0.5f, -9.7f, null, p.transform);
            var blade = Obj("Blade", 0, 0, -9.5f, null, p.transform);
            blade.AddComponent<FindHand>().R = true;

            // The hook prefab is a gravity-free body with a half-unit trigger. Destroyhook has
            // timdestroy 2, and Launch gives it 30 along its forward axis when it starts.
            var hook = Prefab("Hook", body: true);
            Solid(hook, V(0.5f, 0.5f, 0.5f), trigger: true);
            hook.AddComponent<Hook>();
            hook.AddComponent<Destroyhook>().timdestroy = 2;
            hook.AddComponent<Launch>().speed = 30;
            var rope = hook.AddComponent<liniheek>();
            rope.line = hook.AddComponent<LineRenderer>();
            // The first rope end is the hook itself and the second slot is left null.
            rope.pointHook = new[] { hook, null };
            rope.namef = "HandRTarget";

            // An unknown class name throws ArgumentException through the ?? operator before any
            // field is set.
            var c = (MonoBehaviour)p.AddComponent(typeof(Zero).Assembly.GetType(cls) ?? throw new System.ArgumentException("no controller named " + cls));
            // The tuning differs from the arena's: rotspeed 8 against 5, combocooldown 1 against
            // 1.5, targetMode 0.1 against 0.2.
            Set(c, "vida", 3); Set(c, "energia", 100); Set(c, "Velocidade", 200); Set(c, "rotspeed", 8); Set(c, "combocontlimit", 2);
            Set(c, "combocooldown", 1); Set(c, "comboanimcooldown", 0.5f); Set(c, "jumpforce", 10); Set(c, "gravidade", 9.8f);
            Set(c, "investidavelocity", 20); Set(c, "targetMode", 0.1f); Set(c, "raysize", 1.5f); Set(c, "cooldowncorda", 1);
            Set(c, "layerMask", (LayerMask)1); Set(c, "Mouse", !touch); Set(c, "touchcount", 0); Set(c, "tcTime", 2);
            Set(c, "Downray", down); Set(c, "targetkiblast", muzzle); Set(c, "targetHook", aim); Set(c, "fumaca", fumaca.transform);
            Set(c, "blade", blade); Set(c, "hook", hook); Set(c, "hookk", Prefab("RopeHook")); Set(c, "coinsound", p.GetComponent<AudioSource>());
            // Slash and Special come from Arena.Attack, so they carry the "PlayersAtaqueColisor"
            // tag and a 0.8 trigger box.
            Set(c, "socoatk", Arena.Attack("Slash")); Set(c, "socoatkFinal", Arena.Attack("SlashFinal")); Set(c, "SocoEffect", Prefab("SlashFx"));
            Set(c, "AtkSpObj", Arena.Attack("Special")); Set(c, "AtkSpEffect", Prefab("SpecialFx")); Set(c, "DashSmoke", Prefab("DashSmoke"));
            Set(c, "aura", Prefab("Chackra"));
            return p;
        }

        /// <summary>A horse or bike root with its smoke, its animation, a parentiador that starts off, and its mount trigger.</summary>
        static GameObject Vehicle(string name, string trigger, float x)
        {
            // A gravity-free 1 by 2 by 2 body at z -10; the x picks the side.
            var v = Box(name, V(x, 0, -10), V(1, 2, 2), body: true);
            v.AddComponent<Animation>();
            // The parentiador component is added but starts disabled.
            v.AddComponent<parentiador>().enabled = false;
            var smoke = Obj(name + "Smoke", x, 0, -11, null, v.transform);
            Obj(name + "Dust", x, 0, -11, null, smoke.transform).AddComponent<ParticleEmitter>();
            // The 3 by 2 by 3 mount trigger is a child named by the trigger argument.
            Box(trigger, V(x, 0, -10), V(3, 2, 3), trigger: true, parent: v.transform);
            // "Horse1" gets HorseAnim and any other name gets BikeAnim, each pointed at the smoke
            // child.
            if (name == "Horse1") v.AddComponent<HorseAnim>().smoke = smoke.transform;
            else v.AddComponent<BikeAnim>().smoke = smoke.transform;
            return v;
        }

        /// <summary>
        /// Makes c a 1 by 2 by 1 gravity-free citizen with one life. With prefab true its risk area
        /// and nape come from Runtime.Prefab under c; otherwise they are plain child objects.
        /// </summary>
        public static GameObject Citizen(GameObject c, GameObject dface, bool prefab)
        {
            Solid(c, V(1, 2, 1), body: true);
            c.AddComponent<Animation>();
            var z = c.AddComponent<Citizen>();
            z.vida = 1;
            z.dangerface = dface; z.blood = Prefab("Blood");
            z.areaderisco = prefab ? UnityEngine.StandIn.Runtime.Prefab("AreaDeRisco", c.transform) : Obj("AreaDeRisco", 0, 0, 0, null, c.transform);
            // Obj places the child at the world origin, so the risk area is moved onto the citizen
            // here.
            z.areaderisco.transform.position = c.transform.position;
            // The risk area starts inactive.
            z.areaderisco.active = false;
            z.nucatraget = prefab ? UnityEngine.StandIn.Runtime.Prefab("Nuca", c.transform) : Obj("Nuca", 0, 0, 0, null, c.transform);
            // The nape target sits one unit above the citizen's position.
            z.nucatraget.transform.position = c.transform.position + V(0, 1, 0);
            return c;
        }

        /// <summary>Stands in for what sends the hook prefab flying in the game (not in the project): it leaves at speed.</summary>
        public class Launch : MonoBehaviour
        {
            public float speed;
            /// <summary>
            /// With speed 30, the hook moves 30 units per second along its own forward axis from
            /// its first frame.
            /// </summary>
            void Start() { rigidbody.velocity = transform.forward * speed; }
        }
    }
}
