// The four game scenes ("JetPack", "Planet", "Slide", "Bomb"), the parts they share (seats, match
// clock and scores, countdown, results) and the prefabs they load.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Blank;

public static partial class Scenes
{
    static void RegisterJuegos()
    {
        Engine.RegisterScene("JetPack", JetPack);
        Engine.RegisterScene("Planet", Planet);
        Engine.RegisterScene("Slide", Slide);
        Engine.RegisterScene("Bomb", Bomb);
        Engine.RegisterPrefab("Players/PlayerContenedorJetPack", JugadorJetPack);
        // The Planet player container is built with only a PhotonView and a PlanetControl, and it
        // is not filled.
        Engine.RegisterPrefab("Players/PlayerContenedorPlanet", () => Contenedor<PlanetControl>("PlayerContenedorPlanet"));
        Engine.RegisterPrefab("Players/PlayerContenedorSlide", JugadorSlide);
        Engine.RegisterPrefab("Players/PlayerContenedorBomb", JugadorBomb);
        Engine.RegisterPrefab("Bomb/Misil", Misil);
        Engine.RegisterPrefab("Bomb/MisilBomb", MisilBomba);
        Engine.RegisterPrefab("Misil/ExplosionMisil", () => Efecto("ExplosionMisil"));
        // Both effect prefabs are bare objects with a DelayedDeactivation set to 2.
        Engine.RegisterPrefab("Misil/PuntajeParticula", () => Efecto("PuntajeParticula"));
    }

    /// <summary>Seats "Players/1"–"4" with their cameras, and "CanvasTiempo" with the clock, the
    /// countdown and the results.</summary>
    static GameObject Comunes(params Vector3[] asientos)
    {
        // Takes at least four seat positions; with fewer, asientos[i] throws, and any beyond four
        // are ignored. The seats are named "1" to "4" under Players.
        var players = Obj("Players");
        for (int i = 0; i < 4; i++)
        {
            var asiento = Obj((i + 1).ToString(), players, asientos[i].x, asientos[i].y, asientos[i].z);
            // Each seat's camera sits 6 up and 6 behind the seat and tips 40 degrees down about x.
            Obj("cam", asiento, 0, 6, -6).transform.localRotation = Quaternion.Euler(40, 0, 0);
        }

        var canvas = Obj("CanvasTiempo");
        // Results starts inactive. Its three background images are black at alpha 0.
        var resultados = Obj("Resultados", canvas, active: false);
        var final = Add<FinalPuntaje>(resultados, f =>
        {
            f.Fondo = Add<Image>("Fondo", resultados, i => i.color = new Color(0, 0, 0, 0));
            f.Fondo1 = Add<Image>("Fondo1", resultados, i => i.color = new Color(0, 0, 0, 0));
            f.Fondo2 = Add<Image>("Fondo2", resultados, i => i.color = new Color(0, 0, 0, 0));
            f.puntajeCanvas = Obj("Puntajes", resultados, active: false);
            f.ObjetosInternos = Obj("Internos", resultados);
            f.PuntajeTotal = Add<Text>("Total", f.ObjetosInternos);
            f.BotonContinuar = Obj("Continuar", f.ObjetosInternos, active: false);
            // NickNames, Puntajes and Posiciones run in parallel by player, 1 to 4, all under the
            // inactive Puntajes object.
            f.NickNames = Enumerable.Range(1, 4).Select(i => Add<Text>("Nombre" + i, f.puntajeCanvas)).ToArray();
            f.Puntajes = Enumerable.Range(1, 4).Select(i => Add<Text>("Puntaje" + i, f.puntajeCanvas)).ToArray();
            f.Posiciones = Enumerable.Range(1, 4).Select(i => Add<Text>("Posicion" + i, f.puntajeCanvas)).ToArray();
            var moneda = Obj("Moneda");
            moneda.AddComponent<CoinMove>();
            f.PrefabCoins = Engine.AsPrefab(moneda);
        });
        Add<GameControllTime>(canvas, g =>
        {
            g.TiempoTexto = Add<Text>("Tiempo", canvas);
            // The score texts start as "0", one for each of the four seats.
            g.PuntajesTexto = Enumerable.Range(1, 4).Select(i => Add<Text>("Puntos" + i, canvas, t => t.text = "0")).ToArray();
            // Final is the FinalPuntaje added just above, so the results must be built before this
            // component.
            g.Final = final;
        });
        Add<GenerarIDPlayers>(canvas);
        Add<CuentaRegresiva>("Cuenta", canvas, c =>
        {
            c.texto = Add<Text>("Numero", c.gameObject);
            // The countdown's two tilt poses are 10 degrees either way about z.
            c.Rot1 = Obj("Giro1", canvas); c.Rot1.transform.localRotation = Quaternion.Euler(0, 0, 10);
            c.Rot2 = Obj("Giro2", canvas); c.Rot2.transform.localRotation = Quaternion.Euler(0, 0, -10);
        });
        return canvas;
    }

    /// <summary>
    /// Four seats two units apart at x -3, -1, 1 and 3 on the given row.
    /// </summary>
    static Vector3[] Fila(float z) { return new[] { new Vector3(-3, 0, z), new Vector3(-1, 0, z), new Vector3(1, 0, z), new Vector3(3, 0, z) }; }

    /// <summary>
    /// A bare root with a PhotonView and one component of type T.
    /// </summary>
    static GameObject Contenedor<T>(string nombre) where T : Component
    {
        var go = new GameObject(nombre);
        go.AddComponent<PhotonView>();
        go.AddComponent<T>();
        return go;
    }

    static GameObject Efecto(string nombre)
    {
        var go = new GameObject(nombre);
        go.AddComponent<DelayedDeactivation>().delay = 2;
        return go;
    }

    // ---- JetPack ----

    static void JetPack()
    {
        var canvas = Comunes(Fila(0));
        var camara = Obj("PivotCamera");
        camara.AddComponent<CamPos>();
        Fill(canvas, camara);
    }

    /// <summary>The jetpack player: a body the keys push.</summary>
    static GameObject JugadorJetPack()
    {
        var go = Contenedor<JetPackMovement>("PlayerContenedorJetPack");
        // Not kinematic, unlike the Slide and Bomb players, so physics moves this body. The push
        // strength is 10.
        go.AddComponent<Rigidbody>().isKinematic = false;
        go.AddComponent<BoxCollider>();
        go.AddComponent<PlayerControlScript>().fuerza = 10;
        return go;
    }

    // ---- Planet ----

    static void Planet()
    {
        // The seats stand 8 units out on each axis; the goals below stand 10 units out.
        var canvas = Comunes(new Vector3(0, 0, -8), new Vector3(8, 0, 0), new Vector3(0, 0, 8), new Vector3(-8, 0, 0));
        var planeta = Obj("Planeta");
        planeta.AddComponent<PhotonView>();
        // Ball n starts at the centre heading for goal n.
        var rumbos = new[] { 0f, 90f, 180f, 270f };
        var control = Add<BallControl>(planeta, b =>
        {
            b.textoPuntos = Add<Text>("Puntos", planeta);
            b.Ball = Enumerable.Range(1, 4).Select(i =>
            {
                var bola = Obj("Ball" + i, planeta, active: false);
                // Worked example: Ball1 gets 0° and faces +z toward Arco1 at (0,0,10), while Ball2
                // gets 90° and faces +x toward Arco2 at (10,0,0).
                bola.transform.localRotation = Quaternion.Euler(0, rumbos[i - 1], 0);
                bola.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                bola.AddComponent<Rigidbody>();
                bola.AddComponent<BoxCollider>();
                bola.AddComponent<PhotonView>();
                bola.AddComponent<SyncBall>();
                return bola;
            }).ToArray();
            // All four start anchors sit at the planet's origin.
            b.InitialPos = Enumerable.Range(1, 4).Select(i => Obj("Inicio" + i, planeta).transform).ToArray();
        });
        var arcos = Obj("Arcos");
        var centros = new[] { new Vector3(0, 0, 10), new Vector3(10, 0, 0), new Vector3(0, 0, -10), new Vector3(-10, 0, 0) };
        for (int i = 0; i < 4; i++)
        {
            var arco = Obj("Arco" + (i + 1), arcos, centros[i].x, centros[i].y, centros[i].z);
            // Goals on the z axis (even i) are 20 wide along x; goals on the x axis (odd i) are 20
            // deep along z. Arco1 is 20 × 4 × 1 at (0, 0, 10).
            arco.transform.localScale = i % 2 == 0 ? new Vector3(20, 4, 1) : new Vector3(1, 4, 20);
            arco.AddComponent<BoxCollider>().isTrigger = true;
            int id = i + 1;
            // IDpos runs 1 to 4, matching the goal's number and the ball that heads for it. ballC
            // points at the shared BallControl.
            Add<DeadBalls>(arco, d => { d.IDpos = id; d.ballC = control; });
        }
        // Lists every root: the canvas, the planet with its balls, and the goals.
        Fill(canvas, planeta, arcos);
    }
}
