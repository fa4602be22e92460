// "Slide" and "Bomb": the arena and the bomb grid, their players and their projectiles.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Blank;

public static partial class Scenes
{
    /// <summary>
    /// Builds the waiting screen shared by Slide and Bomb: a root holding WaitPlayers and its
    /// Pantalla child.
    /// </summary>
    static GameObject Espera()
    {
        var espera = Obj("Espera");
        Add<WaitPlayers>(espera, w => w.Pantalla = Obj("Pantalla", espera));
        return espera;
    }

    static DroneControl Drone(GameObject pickups)
    {
        // The drone root stands at y 8. Its Mirar child at local y -8 therefore lands at y 0, the
        // floor height of its look point.
        var go = Obj("Drone", null, 0, 8, 0);
        go.AddComponent<PhotonView>();
        return Add<DroneControl>(go, d =>
        {
            d.Drone = Obj("Nave", go).transform;
            d.Anim = d.Drone.gameObject.AddComponent<Animator>();
            d.Look = Obj("Mirar", go, 0, -8, 0).transform;
            d.followPos = Obj("Seguir", go).transform;
            d.Laser = Obj("Laser", go, active: false);
            Add<LaserDistance>(d.Laser, l => { l.BoneObj = Obj("Hueso", d.Laser); l.BackPos = Obj("Atras", d.Laser).transform; });
            d.Distancias = new[] { -3, 0, 3 };
            d.SonidoDisparo = Add<AudioSource>("Sonido", go);
            // The score and speed pickups are built inactive under the separate Pickups root, not
            // under the drone, so they do not move with the drone's transform.
            d.ControlPuntaje = Obj("PuntajeDrone", pickups, active: false);
            d.SpeedUp = Obj("Velocidad", pickups, active: false);
            d.PlayerRotation = Obj("Rotacion", go).transform;
        });
    }

    /// <summary>
    /// Index 0 is the drone sprite and index 1 the missile sprite. JugadorBomb reverses this order.
    /// </summary>
    static Sprite[] Poderes() { return new[] { new Sprite { name = "PoderDrone" }, new Sprite { name = "PoderMisil" } }; }

    /// <summary>Trigger in front of a player: the other player inside is the target of its powers.</summary>
    static GetPlayerTrigger Mira(GameObject jugador, GameObject padre)
    {
        // It holds the player's own centre, so the player's rays never hit it.
        var trigger = Obj("Trigger", padre, 0, 0, 1, active: false);
        // Worked numbers: centred at local z 1 with depth 4, the box spans z -1 to 3 in the
        // parent's space. Its width and height of 2 run from -1 to 1.
        trigger.transform.localScale = new Vector3(2, 2, 4);
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        // The trigger starts inactive. MyPlayer is set to the player passed in, not to the parent,
        // because Slide hangs it under the rotation target.
        return Add<GetPlayerTrigger>(trigger, g => g.MyPlayer = jugador);
    }

    // ---- Slide ----

    static void Slide()
    {
        // Fila(0) seats the four players at x -3, -1, 1 and 3 on row z 0.
        var canvas = Comunes(Fila(0));
        var muerte = Obj("DeadPlayerPos", null, 0, -5, 0);
        var centros = Obj("PlayerDead");
        // Centre i is at x = 2i - 5, so 1 → -3, 2 → -1, 3 → 1 and 4 → 3. That matches the seat x
        // values, six units behind them and one up.
        for (int i = 1; i <= 4; i++) Obj("DeadPlayerCenter" + i, centros, 2 * i - 5, 1, 6);
        var espera = Espera();
        var pickups = Obj("Pickups");
        var drone = Drone(pickups).gameObject;

        var elevador = Obj("Elevador", null, 6, 0, 0);
        elevador.AddComponent<PhotonView>();
        // Centro is a child of Plataforma, so it moves with the platform. Arriba is 5 above Abajo.
        // Caida at local x -6 under an elevator at x 6 comes to world x 0.
        Add<ElevarPlataforma>(elevador, e =>
        {
            e.Plataforma = Obj("Plataforma", elevador).transform;
            e.Centro = Obj("Centro", e.Plataforma.gameObject, 0, 1, 0).transform;
            e.DownPos = Obj("Abajo", elevador).transform;
            e.UpPos = Obj("Arriba", elevador, 0, 5, 0).transform;
            e.PosCaida = Obj("Caida", elevador, -6, 1, 0).transform;
            e.colliders = new Collider[] { Add<BoxCollider>("Pared1", elevador), Add<BoxCollider>("Pared2", elevador) };
        });

        var giro = Obj("Plataforma");
        Add<PlataformaControl>(giro, p =>
        {
            p.plataforma = Obj("Giratoria", giro).transform;
            // Three turn targets named Giro0, Giro90 and Giro180, each a turn about y of that many
            // degrees.
            p.Posiciones = new[] { 0, 90, 180 }.Select(a => { var t = Obj("Giro" + a, giro).transform; t.localRotation = Quaternion.Euler(0, a, 0); return t; }).ToArray();
            p.PosicionEnTiempo = new[] { 5, 10 };
            p.TiempoAPosicion = new[] { 1, 2 };
            // This reads the GameControllTime that Comunes added to the canvas, so Comunes must
            // run before this lambda, as it does at the top of Slide.
            p.Gamecrt = canvas.GetComponent<GameControllTime>();
        });
        // Every unparented root built here is listed. Objects created with a null parent are
        // separate roots, and a root left out would keep its unset fields.
        Fill(canvas, muerte, centros, espera, pickups, drone, elevador, giro);
    }

    static GameObject JugadorSlide()
    {
        // A new GameObject with no parent starts at the origin, so the container is a root of its
        // own.
        var contenedor = new GameObject("PlayerContenedorSlide");
        var jugador = Obj("Jugador", contenedor);
        jugador.tag = "Player";
        jugador.AddComponent<PhotonView>();
        // A kinematic body is not moved by physics, only by its transform.
        jugador.AddComponent<Rigidbody>().isKinematic = true;
        jugador.AddComponent<BoxCollider>();
        var equipo = Equipo(jugador, menu: false);
        Add<DualJoystickPlayerController>(jugador, c =>
        {
            c.Joystick1 = Obj("Joystick1", jugador, active: false);
            c.Joystick2 = Obj("Joystick2", jugador, active: false);
            // Both joysticks start inactive. Their input components sit on the joystick objects,
            // not on the player.
            c.leftJoystick = c.Joystick1.AddComponent<LeftJoystick>();
            c.rightJoystick = c.Joystick2.AddComponent<RightJoystick>();
            c.rotationTarget = Obj("Rotacion", jugador).transform;
            c.Camara = Obj("Camara", jugador, active: false);
            c.Flecha = Obj("Flecha", jugador, active: false);
            // The trigger hangs under the rotation target, so it turns with it. Bomb instead
            // places it on the player and turns it with Vuelta.
            c.ControlMisil = Mira(jugador, c.rotationTarget.gameObject);
            c.Bloqueado = Obj("Bloqueado", jugador, active: false);
            c.poderImage = Add<Image>("Poder", jugador);
            c.PoderSprites = Poderes();
            c.AnimControl = jugador.AddComponent<Animator>();
            c.CampoFuerza = Add<Animator>("Campo", jugador);
            c.SonidoPatada = Add<AudioSource>("Patada", jugador);
            c.equipamento = equipo;
            c.DistanceHit = 3;
        });
        Fill(contenedor);
        return contenedor;
    }

    static GameObject Misil()
    {
        var go = new GameObject("Misil");
        Add<MisilLinear>(go, m =>
        {
            m.Rotor = Obj("Rotor", go).transform;
            m.MisilPos = Obj("MisilPos", m.Rotor.gameObject);
            // Two blank objects, MisilA and MisilB, are passed through Engine.AsPrefab and stored
            // in the order given.
            m.Misiles = new[] { "MisilA", "MisilB" }.Select(n => Engine.AsPrefab(new GameObject(n))).ToArray();
        });
        Fill(go);
        return go;
    }

    // ---- Bomb ----

    /// <summary>The player container stands at (5, 0, 9) turned a quarter round: cell (x, z) is at
    /// world (5 + z, 9 - x).</summary>
    static Vector3 Celda(float x, float z, float y = 0) { return new Vector3(5 + z, y, 9 - x); }

    static void Bomb()
    {
        // Worked example: cells (1,1), (3,1), (5,1) and (7,1) give seats at (6,0,8), (6,0,6),
        // (6,0,4) and (6,0,2).
        var canvas = Comunes(Celda(1, 1), Celda(3, 1), Celda(5, 1), Celda(7, 1));
        var piso = Obj("Piso");
        // An 8×8 grid of tiles. Names join x and z as single digits, so x 3 and z 5 give
        // "Baldosa35", and every name is unique.
        for (int x = 0; x < 8; x++)
            for (int z = 0; z < 8; z++)
            {
                // Cell (0,0) lands at (5, 4.8, 9) and cell (7,7) at (12, 4.8, 2).
                var c = Celda(x, z, 4.8f);
                var baldosa = Obj("Baldosa" + x + z, piso, c.x, c.y, c.z);
                baldosa.transform.localScale = new Vector3(1, 0.2f, 1);
                baldosa.AddComponent<PhotonView>();
                baldosa.AddComponent<MeshCollider>();
                Add<MeshRenderer>("Cuadrado", baldosa);
                Add<MeshRenderer>("Light cuadrado", Obj("Luz", baldosa));
                Add<FloorControl>(baldosa, f =>
                {
                    f.Materiales = Materiales("Jugador").Concat(Materiales("Jugador_")).ToArray();
                    // Four blank materials with no shader, named Luz1 to Luz4.
                    f.Materiales1 = Enumerable.Range(1, 4).Select(i => new Material((Shader)null) { name = "Luz" + i }).ToArray();
                    f.sonidos = new[] { Add<AudioSource>("Sonido1", baldosa), Add<AudioSource>("Sonido2", baldosa) };
                });
                // The tile's y scale of 0.2 shrinks this local offset: -10 × 0.2 = -2, so Dead
                // sits at y 2.8 under a tile at 4.8. FloorRestore points back at its tile.
                var dead = Obj("Dead", baldosa, 0, -10, 0);
                dead.AddComponent<BoxCollider>();
                Add<FloorRestore>(dead, r => r.Principal = baldosa);
            }
        var espera = Espera();
        var pickups = Obj("Pickups");
        var drone = Drone(pickups).gameObject;
        Fill(canvas, piso, espera, pickups, drone);
    }

    /// <summary>Turns a part of the Bomb player half round about the player's centre.</summary>
    static T Vuelta<T>(T parte) where T : Component
    {
        // A half turn about the parent's y axis: (x, y, z) becomes (-x, y, -z), so Lanzar at (0,
        // 0, 1.5) moves to (0, 0, -1.5). The rotation is set outright, replacing any rotation the
        // part had.
        var p = parte.transform.localPosition;
        parte.transform.localPosition = new Vector3(-p.x, p.y, -p.z);
        parte.transform.localRotation = Quaternion.Euler(0, 180, 0);
        return parte;
    }

    static GameObject JugadorBomb()
    {
        var contenedor = new GameObject("PlayerContenedorBomb");
        // Direcciones is a child of the container, not of the player, so its direction anchors do
        // not turn with the player.
        var direcciones = Obj("Direcciones", contenedor);
        var jugador = Obj("Jugador", contenedor, 0, 5.3f, 0);
        // Facing up, as RotarPlayer(0) leaves it.
        jugador.transform.localRotation = Quaternion.Euler(0, 180, 0);
        jugador.tag = "Player";
        jugador.AddComponent<PhotonView>();
        jugador.AddComponent<Rigidbody>().isKinematic = true;
        jugador.AddComponent<BoxCollider>();
        var equipo = Equipo(jugador, menu: false);
        var control = Add<DualJoystickPlayerControllerBomb>(jugador, c =>
        {
            c.Joystick1 = Obj("Joystick1", jugador, active: false);
            c.Joystick2 = Obj("Joystick2", jugador, active: false);
            c.leftJoystick = c.Joystick1.AddComponent<LeftJoystick>();
            c.rightJoystick = c.Joystick2.AddComponent<RightJoystick>();
            c.StaticJoystick = Obj("StaticJoystick", c.Joystick1).transform;
            c.MovementJoystick = Obj("MovementJoystick", c.Joystick1).transform;
            c.rotationTarget = Obj("Rotacion", jugador).transform;
            c.PlayerRotation = c.rotationTarget.gameObject;
            c.Camara = Obj("Camara", jugador, active: false);
            c.Flecha = Obj("Flecha", jugador, active: false);
            c.ActivadorPuntaje = Obj("ActivadorPuntaje", jugador, active: false);
            c.PuntosTextTemp = Add<Text>("Puntos", jugador);
            c.Bloqueado = Obj("Bloqueado", jugador, active: false);
            c.BombThrowPos = Vuelta(Obj("Lanzar", jugador, 0, 0, 1.5f).transform);
            // Mira puts the trigger at local z 1 on the player, and Vuelta then moves it to z -1
            // and turns it round.
            c.ControlMisil = Vuelta(Mira(jugador, jugador));
            c.poderImage = Add<Image>("Poder", jugador);
            // Here power 0 is the missile and 1 the drone.
            c.PoderSprites = Poderes().Reverse().ToArray();
            c.AnimControl = jugador.AddComponent<Animator>();
            // Modelo stands at the origin, so Vuelta only turns it; its position stays the same.
            c.animator = Vuelta(Add<Animator>("Modelo", jugador));
            c.equipamento = equipo;
            // Up, down, right and left on the grid. Ray d sets the flag of move 1, 0, 3, 2, so
            // anchor d faces that move's cell; RotarPlayer(d) then turns the player's back to move
            // d, and what must face the move (model, throw point, power trigger) is turned round.
            c.direcciones = new[] { "Arriba", "Abajo", "Derecha", "Izquierda" };
            c.vectoreMove = new[] { new Vector2(0, 1), new Vector2(0, -1), new Vector2(1, 0), new Vector2(-1, 0) };
            // Anchors Dir180, Dir0, Dir270 and Dir90 pair by index with direcciones and
            // vectoreMove.
            c.PosRotaciones = new[] { 180, 0, 270, 90 }.Select(a =>
            {
                var t = Obj("Dir" + a, direcciones).transform;
                t.localRotation = Quaternion.Euler(0, a, 0);
                return t;
            }).ToArray();
        });
        // Added after Add returns, because the lambda above assigns control only once Add is done.
        // It goes on the Modelo object, which holds the animator.
        Add<AnimEvent>(control.animator.gameObject, a => a.control = control);
        Fill(contenedor);
        return contenedor;
    }

    static GameObject MisilBomba()
    {
        var go = new GameObject("MisilBomb");
        // This prefab is not passed to Fill, so its fields keep only what is set here.
        go.AddComponent<BoxCollider>().isTrigger = true;
        Add<MisilBomv>(go, m =>
        {
            m.vel = 5;
            m.Modelo = Obj("Modelo", go);
            m.Particulas = Obj("Particulas", go, active: false);
            // The particles object starts inactive and carries the DestroyBomb component.
            m.Particulas.AddComponent<DestroyBomb>();
        });
        return go;
    }
}
