// Scene "effects CLASS": one object named after the script, with what it touches or spawns (jobs E1-E5).
using UnityEngine;
using static Host.Make;

namespace Host
{
    /// <summary>
    /// Builds one test rig chosen by argument 0 (default "Shuriken"); a name not listed in the
    /// switch throws ArgumentException.
    /// </summary>
    public static class Effects
    {
        public static void Build()
        {
            string cls = Levels.Arg(0, "Shuriken");
            switch (cls)
            {
                // E1: a hitbox flies into what it hits
                case "AtksCollision":
                case "AtksCollisionTrigger":
                case "icecollision":
                    // The enemy waits at z 3 while the hitbox flies at 10 along +z from the
                    // origin; the 0.5 and 1 boxes first touch after 2.25 units, about 0.225 s.
                    Enemy("Enemy", 3);
                    // Only AtksCollisionTrigger gets a trigger hitbox; AtksCollision and
                    // icecollision hit as solids.
                    Hitbox(cls, cls != "icecollision" && cls != "AtksCollision");
                    break;
                case "AtksCollisionTrigger2":
                    // The Nuca box is a child of the titan at the same spot, z 3.
                    Box("Nuca", V(0, 0, 3), V(1, 1, 1), parent: Enemy("Titan", 3).transform);
                    Hitbox(cls, true);
                    break;
                case "Armacollision":
                case "KunaybomColisionCombo":
                {
                    Box("Wall", V(0, 0, 3), V(4, 4, 1));
                    var arma = Box(cls, V(0, 0, 0), V(0.5f, 0.5f, 0.5f), body: true);
                    // The weapon goes on layer 12 and flies at 10 along +z into the wall at z 3.
                    arma.layer = 12;
                    arma.rigidbody.velocity = V(0, 0, 10);
                    if (cls == "Armacollision") { var s = arma.AddComponent<Armacollision>(); s.collisioneffect = Prefab("Hit"); s.destroy = true; }
                    else { var s = arma.AddComponent<KunaybomColisionCombo>(); s.collisioneffect = Prefab("Boom"); s.destroy = true; }
                    break;
                }
                case "ItemSound":
                {
                    Box(cls, V(0, 0, 3), V(1, 1, 1)).AddComponent<ItemSound>().ObjSound = Prefab("Sound");
                    // The gravity-free Player moves toward the item at 5 along +z and reaches it
                    // in well under a second.
                    Box("Player", V(0, 0, 0), V(1, 1, 1), body: true, tag: "Player").rigidbody.velocity = V(0, 0, 5);
                    break;
                }
                case "parentcolision":
                case "parentcolisionconfu":
                {
                    var fx = Box(cls, V(0, 0, 0), V(1, 1, 1), trigger: true);
                    if (cls == "parentcolision") fx.AddComponent<parentcolision>(); else fx.AddComponent<parentcolisionconfu>();
                    // For parentcolision the enemy starts at z 0.5, overlapping the trigger at the
                    // origin; for the confu variant it starts at z 3, clear of it.
                    var enemy = Enemy("Enemy", cls == "parentcolision" ? 0.5f : 3);
                    enemy.rigidbody.velocity = V(2, 0, 0);
                    // The enemy drifts along +x at 2 and is destroyed with a delay of 1.
                    Object.Destroy(enemy, 1);
                    break;
                }
                // E2: spawners of attacks
                case "Shuriken":
                {
                    var s = Obj(cls).AddComponent<Shuriken>();
                    // Three targets at x -1, 0 and 1, one unit ahead; the star prefab has a
                    // Rigidbody, fired with tim 0.1 and spd 10.
                    s.target = Targets("Target", 3); s.aio = Prefab("Star", body: true); s.tim = 0.1f; s.spd = 10;
                    break;
                }
                case "IceLances":
                {
                    var s = Obj(cls).AddComponent<IceLances>();
                    // Three projectiles, one for each of the three targets.
                    s.target = Targets("Target", 3); s.Shuriken = Prefab("Lance", body: true); s.projeteis = 3; s.tim = 0.1f; s.spd = 10;
                    break;
                }
                case "Shuriken1":
                {
                    var s = Obj(cls).AddComponent<Shuriken1>();
                    s.target = Targets("Target", 3); s.Shuriken = Prefab("Star", body: true); s.tim = 0.1f;
                    break;
                }
                case "SlashAppear":
                {
                    var s = Obj(cls).AddComponent<SlashAppear>();
                    s.target = Obj("Target", 0, 0, 2); s.Shuriken = Prefab("Slash"); s.tim = 0.2f;
                    break;
                }
                case "Dama":
                {
                    var go = Obj(cls);
                    // Turned 90 degrees about y so its forward points along +x, while its target
                    // sits at (0, 1, 5).
                    go.transform.rotation = Quaternion.Euler(0, 90, 0);
                    var s = go.AddComponent<Dama>();
                    s.target = Obj("Target", 0, 1, 5); s.damaeffect = Prefab("Rasengan"); s.tim = 0.3f;
                    break;
                }
                case "KunayBombCombo":
                {
                    var s = Obj(cls).AddComponent<KunayBombCombo>();
                    s.target = Targets("KunayPoint", 3); s.target1 = Targets("BombPoint", 3);
                    // The bomb points are pushed 3 along z, to z 4, three units beyond the kunai
                    // points at z 1.
                    foreach (var t in s.target1) t.transform.position = t.transform.position + V(0, 0, 3);
                    s.kunayobj = Prefab("Kunay"); s.bomb = Prefab("Bomb");
                    break;
                }
                case "BallBomb":
                {
                    var s = Obj(cls, 0, 0, 2).AddComponent<BallBomb>();
                    s.Explosionobj = Prefab("Explosion"); s.tim = 0.5f;
                    break;
                }
                // E3: sequences and movers
                case "Explosion":
                {
                    var s = Obj(cls).AddComponent<Explosion>();
                    // Two explosion objects start inactive, with limit 2 matching their count.
                    s.expobj = Targets("Exp", 2); s.limit = 2; s.tim = 0.1f;
                    foreach (var e in s.expobj) e.active = false;
                    break;
                }
                case "FlashStep":
                {
                    var s = Obj(cls).AddComponent<FlashStep>();
                    // Four flashes at x -1.5, -0.5, 0.5 and 1.5 start inactive.
                    s.flashs = Targets("Flash", 4); s.trail = Obj("Trail"); s.tim = 0.1f; s.tim2 = 0.1f;
                    foreach (var e in s.flashs) e.active = false;
                    break;
                }
                case "Lightiningmove":
                {
                    var s = Obj(cls).AddComponent<Lightiningmove>();
                    s.move = true; s.b = true; s.Tim = 0.1f;
                    break;
                }
                case "Iceup": { var s = Obj(cls).AddComponent<Iceup>(); s.tim = 1; s.limit = 2; break; }
                case "rotateobjct": Obj(cls).AddComponent<rotateobjct>().yrot = 90; break;
                case "rotateobjct1": Obj(cls).AddComponent<rotateobjct1>().yrot = 90; break;
                // tim becomes Deg2Rad times 180, which is pi, about 3.1416.
                case "ObjMoveScale": { var s = Obj(cls).AddComponent<ObjMoveScale>(); s.scale = Vector3.one; s.tim = Mathf.Deg2Rad * 180; break; }
                // E4: looks
                case "silueta":
                case "silueta1":
                {
                    var go = Obj(cls);
                    // silueta gets a SkinnedMeshRenderer and silueta1 a MeshRenderer; both get the
                    // two materials Body and Outline.
                    Renderer r = cls == "silueta" ? (Renderer)go.AddComponent<SkinnedMeshRenderer>() : go.AddComponent<MeshRenderer>();
                    r.materials = new[] { new Material { name = "Body" }, new Material { name = "Outline" } };
                    if (cls == "silueta") go.AddComponent<silueta>().cor = 3100; else go.AddComponent<silueta1>().cor = 3100;
                    break;
                }
                case "ShadowStep": { var go = Obj(cls); go.AddComponent<Animation>(); go.AddComponent<ShadowStep>(); break; }
                case "ShadowShida": { var go = Obj(cls); go.AddComponent<Animation>(); go.AddComponent<ShadowShida>(); break; }
                // E5: HUD
                case "HeartTexture":
                {
                    var arb = new[] { Tex("HeartEmpty"), Tex("HeartFull") };
                    // Counting i down from 1 to 0 makes Heart1 at inset x -100 with cheio 1, then
                    // Heart2 at x -40 with cheio 0; both share the empty and full textures.
                    for (int i = 1; i >= 0; i--)
                    {
                        var h = Gui("Heart" + (2 - i), -100 + 60 * (1 - i), 180, 50, 50);
                        var s = h.gameObject.AddComponent<HeartTexture>();
                        s.HeartGUI = h; s.arb = arb; s.cheio = i;
                    }
                    break;
                }
                case "botao":
                {
                    var s = Gui("Botao3(Attack)", 0, 0, 10, 10).gameObject.AddComponent<botao>();
                    // The button starts at a 10 by 10 inset; the script receives Proporcao 10, a
                    // and b of 100, Margem 5 and yy 4.
                    s.Proporcao = 10; s.a = 100; s.b = 100; s.Margem = 5; s.yy = 4;
                    break;
                }
                case "analogico":
                {
                    var s = Gui("LimiteAnalogico", 0, 0, 10, 10).gameObject.AddComponent<analogico>();
                    // The stick's knob inset starts at (7, 9) inside the 10 by 10 limit.
                    s.Analogico = Gui("analogico", 7, 9, 10, 10).transform; s.Proporcao = 20; s.Margem = 5;
                    break;
                }
                case "fit":
                {
                    var cam = Obj("Main Camera", 0, 0, -10, "MainCamera");
                    cam.AddComponent<Camera>();
                    // The camera at z -10 carries fit with widthToBeSeen 20.
                    cam.AddComponent<fit>().widthToBeSeen = 20;
                    break;
                }
                case "invisiblecursor": Obj(cls).AddComponent<invisiblecursor>().cursorImage = Tex("Cursor", 32, 32); break;
                default: throw new System.ArgumentException("effects has no class " + cls);
            }
        }

        /// <summary>
        /// A gravity-free 1 by 1 by 1 body tagged "Enemy" on the z axis at the given depth.
        /// </summary>
        static GameObject Enemy(string name, float z)
        {
            return Box(name, V(0, 0, z), V(1, 1, 1), body: true, tag: "Enemy");
        }

        /// <summary>
        /// A half-unit box at the origin moving at 10 along +z gets the collision script named by
        /// cls, with the Hit prefab, itself as target and destroy on; any other name falls through
        /// to icecollision.
        /// </summary>
        static void Hitbox(string cls, bool trigger)
        {
            var atk = Box("Atk", V(0, 0, 0), V(0.5f, 0.5f, 0.5f), trigger, body: true);
            atk.rigidbody.velocity = V(0, 0, 10);
            var hit = Prefab("Hit");
            switch (cls)
            {
                case "AtksCollision": { var s = atk.AddComponent<AtksCollision>(); s.collisioneffect = hit; s.target = atk; s.destroy = true; break; }
                case "AtksCollisionTrigger": { var s = atk.AddComponent<AtksCollisionTrigger>(); s.collisioneffect = hit; s.target = atk; s.destroy = true; break; }
                case "AtksCollisionTrigger2": { var s = atk.AddComponent<AtksCollisionTrigger2>(); s.collisioneffect = hit; s.target = atk; s.destroy = true; break; }
                default: { var s = atk.AddComponent<icecollision>(); s.collisioneffect = hit; s.target = atk; s.destroy = true; break; }
            }
        }

        static GameObject[] Targets(string name, int n)
        {
            var all = new GameObject[n];
            // Objects are centred on x = 0, one unit apart and one unit ahead: n = 3 gives x -1, 0
            // and 1, and n = 2 gives -0.5 and 0.5.
            for (int i = 0; i < n; i++) all[i] = Obj(name + i, i - (n - 1) * 0.5f, 0, 1);
            return all;
        }
    }
}
