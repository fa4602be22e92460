using System.Linq;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static GameControllTime Reloj() { return Play.Get<GameControllTime>("CanvasTiempo"); }

    // The load screen lists and ticks the players, then loads the chosen world once every
    // player has loaded; a player who never loads sends everyone back to the menu.
    [Fact]
    public void LoadScreenLaunchesTheWorld()
    {
        Play.Start();
        Play.ToRoom(1);
        Play.Join("ana");
        Engine.Run(1.6f);
        Assert.Equal("Load", Engine.ActiveScene);
        Engine.Step();
        var lista = Play.Get<LoadListMembers>("Lista");
        Assert.Equal("pedrito", lista.textPseudo[0].text);
        Assert.Equal("ana", lista.textPseudo[1].text);
        Assert.True(lista.Validate[0].enabled);
        Assert.False(lista.Validate[1].enabled);
        Play.Loaded();
        Assert.True(lista.Validate[1].enabled);
        Engine.Run(12);
        Assert.Equal("Planet", Engine.ActiveScene);

        Play.Start();
        Play.ToRoom(1);
        Play.Join("ana");
        Engine.Run(13.6f);
        Assert.Equal("index", Engine.ActiveScene);
        Assert.False(PhotonNetwork.connected);
    }

    [Fact]
    public void LoadScreenReturnsToMenuWhenAPlayerLeft()
    {
        Play.Start();
        Play.ToRoom(2);
        Play.Join("ana");
        Engine.Run(2);
        PhotonNetwork.RemoveRemotePlayer("ana");
        Engine.Run(10);
        Assert.Equal("A player left the game, return to the menu...", Play.Get<Text>("Lista/Error").text);
        Engine.Run(2);
        Assert.Equal("index", Engine.ActiveScene);
        Assert.False(PhotonNetwork.connected);
    }

    // Once the game is launched, nobody leaving, the load screen shows no error until the world loads.
    [Fact]
    public void LoadScreenWithoutLeaversShowsNoError()
    {
        Play.Start();
        Play.ToRoom(1);
        Play.Join("ana");
        Play.Loaded();
        while (Engine.ActiveScene == "Load")
        {
            Assert.Equal("", Play.Get<Text>("Lista/Error").text);
            Engine.Step();
        }
        Assert.Equal("Planet", Engine.ActiveScene);
    }

    [Fact]
    public void ListPlayerListsAndLoadsItsMode()
    {
        Play.Start();
        Play.ToRoom(2);
        Play.Join("ana");
        Play.Loaded();
        Play.Find("ListaModo").SetActive(true);
        Engine.Run(0.5f);
        Assert.Equal("Slide", Engine.ActiveScene);
    }

    // In each world the master seats itself first and spawns its own character once.
    [Fact]
    public void SeatsAndSpawnInEveryWorld()
    {
        for (int world = 0; world < 4; world++)
        {
            Play.Start();
            Play.ToGame(world);
            var ids = Object.FindObjectsOfType<PlayerIdPos>();
            Assert.Equal(new[] { 1, 2 }, ids.Select(p => p.IDpos).OrderBy(i => i));
            Assert.Equal(1, ids.Single(p => p.photonView.isMine).IDpos);
            Engine.Run(1.1f);
            Assert.Equal("59", Reloj().TiempoTexto.text);
            var asiento = Play.Find("Players/1").transform.position;
            if (world == 0)
            {
                Assert.Equal(1, Object.FindObjectsOfType<JetPackMovement>().Single().MyId);
                Near.Equal(Play.Find("Players/1/cam").transform.position, Play.Find("PivotCamera").transform.position);
            }
            else if (world == 1)
                Assert.Equal(1, Object.FindObjectsOfType<PlanetControl>().Single().MyId);
            else if (world == 2)
            {
                var jugador = Object.FindObjectsOfType<DualJoystickPlayerController>().Single();
                Assert.Equal(1, jugador.GetMyId());
                Assert.Same(Play.Find("Players/1").transform, jugador.transform.parent.parent);
            }
            else
            {
                var jugador = Object.FindObjectsOfType<DualJoystickPlayerControllerBomb>().Single();
                Assert.Equal(1, jugador.GetMyId());
                Assert.Equal(asiento.x, jugador.transform.position.x, 3);
                Assert.Equal(asiento.z, jugador.transform.position.z, 3);
            }
        }
    }

    [Fact]
    public void NothingSpawnsWithOnePlayer()
    {
        Play.Start();
        Play.ToRoom(1);
        Engine.LoadSceneNow("Planet");
        Engine.Run(1);
        Assert.Empty(Object.FindObjectsOfType<PlanetControl>());
        Assert.Equal("", Reloj().TiempoTexto.text);
    }

    // Countdown, clock, points to the right seat, the platform's turn, and the results.
    [Fact]
    public void CountdownClockAndPlatform()
    {
        Play.Start();
        Play.ToGame(2);
        var numero = Play.Get<Text>("CanvasTiempo/Cuenta/Numero");
        var vistos = new System.Collections.Generic.List<string>();
        var plataforma = Play.Get<PlataformaControl>("Plataforma");
        var reloj = Reloj();
        var antes = Quaternion.identity;
        for (int i = 0; i < 400 && Play.Find("CanvasTiempo/Cuenta").activeSelf; i++)
        {
            if (vistos.LastOrDefault() != numero.text) vistos.Add(numero.text);
            if (reloj.TiempoTexto.text == "56") antes = plataforma.plataforma.rotation;
            Engine.Step();
        }
        Assert.Equal(new[] { "3", "2", "1", "!GO!" }, vistos);
        Assert.False(Play.Find("CanvasTiempo/Cuenta").activeSelf);

        reloj.ControlPuntaje(2);
        reloj.ControlPuntajeBomb(1, 3);
        Assert.Equal(new[] { 3, 1, 0, 0 }, reloj.Puntajes);
        Assert.Equal("1", reloj.PuntajesTexto[1].text);

        Assert.Equal(Quaternion.identity, antes);
        Engine.Run(3.5f);
        Assert.Equal(plataforma.Posiciones[1].rotation, plataforma.plataforma.rotation);

        Engine.Run(51.5f);
        var final = Object.FindObjectOfType<FinalPuntaje>();
        Assert.Equal(new[] { "pedrito", "ana", "", "" }, final.NickNames.Select(t => t.text));
        Assert.Equal(new[] { "3", "1", "0", "0" }, final.Puntajes.Select(t => t.text));
        Assert.True(final.LootBox);
    }

    // FinalPuntaje ranks the highest 1; tied scores share the lower place.
    [Fact]
    public void RankingWithTies()
    {
        Play.Start();
        Play.ToGame(1);
        var final = Reloj().Final;
        final.SetPuntaje(new[] { "a", "b", "c", "d" }, new[] { 5, 12, 6, 7 }, 1);
        Assert.Equal(new[] { "4", "1", "3", "2" }, final.Posiciones.Select(t => t.text));
        Assert.True(final.LootBox);
        final.LootBox = false;
        final.SetPuntaje(new[] { "a", "b", "c", "d" }, new[] { 4, 4, 0, 0 }, 0);
        Assert.Equal(new[] { "2", "2", "4", "4" }, final.Posiciones.Select(t => t.text));
        Assert.False(final.LootBox);
    }

    // Ball 1 runs at constant speed, a goal scores for its seat and the ball starts again;
    // more balls join after 3, 8 and 20 goals.
    [Fact]
    public void BallsAndGoals()
    {
        Play.Start();
        Play.ToGame(1);
        var control = Play.Get<BallControl>("Planeta");
        var bola = control.Ball[0];
        Assert.True(bola.activeSelf);
        Assert.False(control.Ball[1].activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(5, bola.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Engine.Run(1.5f);
        Assert.Equal(1, Reloj().Puntajes[0]);
        Assert.True(bola.transform.position.z < 5);

        bola.GetComponent<SyncBall>().UpdateSpherePos(new Vector3(1, 0, 2));
        Near.Equal(new Vector3(1, 0, 2), bola.transform.position);
    }

    [Fact]
    public void BallCountSteps()
    {
        Play.Start();
        Play.ToGame(1);
        var control = Play.Get<BallControl>("Planeta");
        var pasos = new[] { 2, 3, 7, 8, 19, 20 }.Select(goles =>
        {
            while (Reloj().Puntajes.Sum() < goles) control.DeadBallObj(control.Ball[0], 3);
            return control.Ball.Count(b => b.activeSelf);
        }).ToArray();
        Assert.Equal(new[] { 1, 2, 2, 3, 3, 4 }, pasos);
        Assert.Equal(20, Reloj().Puntajes[2]);
        Assert.Equal(20, control.PlayersPoints[2]);
    }

    // Balls 2 to 4 keep constantSpeed once they come in, as ball 1 does.
    [Fact]
    public void ExtraBallsKeepTheirSpeed()
    {
        Play.Start();
        Play.ToGame(1);
        var control = Play.Get<BallControl>("Planeta");
        while (Reloj().Puntajes.Sum() < 20) control.DeadBallObj(control.Ball[0], 3);
        Engine.Step();
        Assert.All(control.Ball, b => Assert.Equal(5, b.GetComponent<Rigidbody>().velocity.magnitude, 3));
    }

    // Results, back to "index", score and half of it in coins once, the loot box to the winner.
    [Fact]
    public void EndOfMatch()
    {
        Play.Start();
        Play.ToGame(1);
        Engine.Run(61);
        var final = Object.FindObjectOfType<FinalPuntaje>();
        int puntos = int.Parse(final.Puntajes[0].text);
        Assert.True(puntos > 10);
        Assert.Equal("1", final.Posiciones[0].text);
        Engine.Run(3);
        Assert.Equal("index", Engine.ActiveScene);
        Assert.True(final.Fondo.color.a < 0.3f);
        Engine.Run(3);
        Assert.False(PhotonNetwork.connected);
        Assert.Equal(puntos, PlayFabClientAPI.Statistic("score"));
        Assert.Equal((puntos / 2).ToString(), Play.Get<Text>("Menu/CameraStore/Monedas/Cantidad").text);
        Assert.True(final.BotonContinuar.activeSelf);

        final.Continuar();
        Engine.Run(3);
        Assert.True(Play.Find("Menu/LootBox/Caja").activeSelf);
        Assert.Equal(puntos, PlayFabClientAPI.Statistic("score"));
        Assert.Equal((puntos / 2).ToString(), Play.Get<Text>("Menu/CameraStore/Monedas/Cantidad").text);
    }

    // A key pushes the body one physics step later; a remote copy eases toward what another
    // copy wrote, and no key of this client pushes it.
    [Fact]
    public void BodyPushedByKeys()
    {
        Play.Start();
        Play.ToGame(0);
        var cuerpo = Object.FindObjectsOfType<PlayerControlScript>().Single();
        var rb = cuerpo.GetComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
        Input.Press(KeyCode.W);
        Engine.Step();
        Assert.Equal(Vector3.zero, rb.velocity);
        Engine.Step();
        Assert.True(rb.velocity.z > 0);

        var copia = PhotonNetwork.InstantiateRemote("ana", "Players/PlayerContenedorJetPack", Vector3.zero).GetComponent<PlayerControlScript>();
        cuerpo.transform.position = new Vector3(4, 0, 0);
        var escritura = new PhotonStream(true, null);
        cuerpo.OnPhotonSerializeView(escritura, new PhotonMessageInfo());
        copia.OnPhotonSerializeView(new PhotonStream(false, escritura.ToArray()), new PhotonMessageInfo());
        Engine.Step();
        Assert.InRange(copia.transform.position.x, 0.01f, 1);
        Engine.Run(5);
        Assert.InRange(copia.transform.position.x, 2, 4);
        Input.Press(KeyCode.W);
        Engine.Step();
        Engine.Step();
        Assert.Equal(Vector3.zero, copia.GetComponent<Rigidbody>().velocity);
    }
}
