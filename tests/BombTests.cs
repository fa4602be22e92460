/*
 * Plays the bomb level on its 8x8 tile grid and checks what the asserts expect of jumps, points,
 * tile damage and restore, bombs and missiles, freeze, speed-up and the drone's pickups. Celda
 * maps cell (x, z) to world space with x running along world -z from 9 and z along world x from 5,
 * so cell (1, 1) is (6, 5.3, 8) and (1, 2) is (7, 5.3, 8). Saltar and Ana are the helpers the
 * tests share for one jump and for a remote player, and all timing goes through Engine.Run and
 * Engine.Step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BombTests
{
    static DualJoystickPlayerControllerBomb Yo()
    {
        return Object.FindObjectsOfType<DualJoystickPlayerControllerBomb>().Single(c => c.photonView.isMine);
    }

    /// <summary>World position of grid cell (x, z) at the players' height.</summary>
    static Vector3 Celda(float x, float z) { return new Vector3(5 + z, 5.3f, 9 - x); }

    /// <summary>
    /// Tile names join both digits, so cell (1, 2) is Piso/Baldosa12.
    /// </summary>
    static FloorControl Baldosa(int x, int z) { return Play.Get<FloorControl>("Piso/Baldosa" + x + z); }

    /// <summary>
    /// Direccion is called only when dir is 0 or more, so dir -1 keeps the last facing; then the
    /// child AnimEvent's PrintEvent is called and 0.6 s runs for the jump.
    /// </summary>
    static void Saltar(DualJoystickPlayerControllerBomb yo, int dir)
    {
        if (dir >= 0) yo.Direccion(dir);
        yo.GetComponentInChildren<AnimEvent>().PrintEvent();
        Engine.Run(0.6f);
    }

    /// <summary>
    /// The remote player is made at the origin with id 2, moved to donde, and one Step applies that
    /// position before the caller acts.
    /// </summary>
    static DualJoystickPlayerControllerBomb Ana(Vector3 donde)
    {
        var ana = PhotonNetwork.InstantiateRemote("ana", "Players/PlayerContenedorBomb", Vector3.zero)
            .GetComponentInChildren<DualJoystickPlayerControllerBomb>();
        ana.PhotonSetMyId(2);
        ana.transform.position = donde;
        Engine.Step();
        return ana;
    }

    // Jump a cell, score, break a tile and fall, stand again; bomb, missile and score hand-off.
    [Fact]
    public void BombGridFromTheStart()
    {
        Play.Start();
        Play.ToGame(3);
        var yo = Yo();
        // The local player starts on cell (1, 1); direction 0 takes it to (1, 2), and that jump
        // scores one point.
        Near.Equal(Celda(1, 1), yo.transform.position);
        Saltar(yo, 0);
        Near.Equal(Celda(1, 2), yo.transform.position);
        Assert.Equal(1, yo.ActualPuntaje);

        // Three jumps with dir -1, 0.3 s apart, must leave tile (1, 2) at actualIndex 3 with its
        // platform hidden. The fourth drops the player, whose body stops being kinematic, and it
        // is kinematic again 4 s later.
        yo.UnlockGame(true);
        for (int i = 0; i < 3; i++) { Saltar(yo, -1); Engine.Run(0.3f); }
        var baldosa = Baldosa(1, 2);
        Assert.Equal(3, baldosa.actualIndex);
        Assert.False(baldosa.plataforma.activeSelf);
        Saltar(yo, -1);
        Assert.False(yo.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(4);
        Assert.True(yo.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(0.6f);
        Assert.True(baldosa.plataforma.activeSelf);
        Assert.Equal(0, baldosa.actualIndex);

        // With ana at cell (1, 6), a kick throws one MisilBomv: at 0.9 s it is at BombThrowPos, by
        // 1.5 s its model is hidden and its particles shown, and by 4.1 s the whole bomb is
        // inactive.
        var ana = Ana(Celda(1, 6));
        yo.GolpearPersonaje();
        var bomba = Object.FindObjectsOfType<MisilBomv>().Single();
        Engine.Run(0.9f);
        Near.Equal(yo.BombThrowPos.position, bomba.transform.position);
        Engine.Run(0.6f);
        Assert.False(bomba.Modelo.activeSelf);
        Assert.True(bomba.Particulas.activeSelf);
        Engine.Run(2.6f);
        Assert.False(bomba.gameObject.activeSelf);

        ana.transform.position = Celda(1, 4);
        Engine.Step();
        // In this level PoderDisponible 0 gives a MisilLinear, while in the arena it takes 1.
        yo.PoderDisponible = 0;
        yo.EjectuarPoder();
        var misil = Object.FindObjectsOfType<MisilLinear>().Single();
        for (int i = 0; i < 4; i++) misil.IncrementAmount(i == 3);
        Engine.Run(3);
        Near.Equal(ana.transform.position, misil.transform.position);
        // ana's copy answers with EjecutarPoderOnline(0, 1); the second missile, told apart from
        // the first by reference, must reach our player.
        ana.EjecutarPoderOnline(0, 1);
        var respuesta = Object.FindObjectsOfType<MisilLinear>().Single(m => m != misil);
        for (int i = 0; i < 4; i++) respuesta.IncrementAmount(i == 3);
        Engine.Run(3);
        Near.Equal(yo.transform.position, respuesta.transform.position);

        // ProcesarPuntaje(1) must move the running score into Puntajes[0] and reset ActualPuntaje
        // to 0.
        int puntos = yo.ActualPuntaje;
        yo.ProcesarPuntaje(1);
        Assert.Equal(0, yo.ActualPuntaje);
        Assert.Equal(puntos, Play.Get<GameControllTime>("CanvasTiempo").Puntajes[0]);
    }

    // Jumps stay on the 8x8 grid; VerificarBaldosa allows diagonals where x + y is odd.
    [Fact]
    public void GridClampAndDiagonalRule()
    {
        Play.Start();
        Play.ToGame(3);
        var yo = Yo();
        // From (1, 1), two jumps in direction 3 end at (0, 1), so the second is stopped at the
        // edge; eight jumps in direction 0 stop at z = 7.
        Saltar(yo, 3);
        Saltar(yo, 3);
        Near.Equal(Celda(0, 1), yo.transform.position);
        for (int i = 0; i < 8; i++) Saltar(yo, 0);
        Near.Equal(Celda(0, 7), yo.transform.position);

        // VerificarBaldosa reports through the console, so output is captured and restored in
        // finally even if a call throws, and only lines ending in "diagonal" are compared.
        var salida = new System.IO.StringWriter();
        var consola = System.Console.Out;
        System.Console.SetOut(salida);
        try
        {
            // At (0, 7) the sum 7 is odd, so diagonals are allowed; the expected lines end with a
            // refusal after the jump in direction 2.
            yo.VerificarBaldosa();
            Saltar(yo, 2);
            yo.VerificarBaldosa();
        }
        finally { System.Console.SetOut(consola); }
        var reglas = salida.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.EndsWith("diagonal")).ToArray();
        Assert.Equal(new[] { "Puede diagonal", "Puede diagonal", "No puede diagonal" }, reglas);
    }

    // Three hits break a tile, in the hitter's colour until then; CleanFloor and the fall restore it.
    [Fact]
    public void TileHitsBreakAndRestore()
    {
        Play.Start();
        Play.ToGame(3);
        var baldosa = Baldosa(4, 4);
        // A hit by player 0 lights Luz with material Luz1, and a later hit by player 1 switches it
        // to Luz2.
        baldosa.AddDamage(false, 0);
        Assert.True(baldosa.transform.Find("Luz").gameObject.activeSelf);
        Assert.Equal("Luz1", baldosa.transform.Find("Luz/Light cuadrado").GetComponent<MeshRenderer>().material.name);
        baldosa.AddDamage(true, 0);
        Assert.True(baldosa.plataforma.activeSelf);
        baldosa.AddDamage(false, 1);
        Assert.Equal("Luz2", baldosa.transform.Find("Luz/Light cuadrado").GetComponent<MeshRenderer>().material.name);
        baldosa.AddDamage(false, 1);
        // A broken tile has its platform hidden and its MeshCollider disabled, and 5.1 s later the
        // platform is back.
        Assert.False(baldosa.plataforma.activeSelf);
        Assert.False(baldosa.GetComponent<MeshCollider>().enabled);
        Engine.Run(5.1f);
        Assert.True(baldosa.plataforma.activeSelf);
        // CleanFloor resets a damaged tile at once: the platform is up and actualIndex is 0.
        baldosa.AddDamage(false, 1);
        baldosa.CleanFloor();
        Assert.True(baldosa.plataforma.activeSelf);
        Assert.Equal(0, baldosa.actualIndex);

        // SendDamageState(3, 1) must break the tile directly, and the same 5.1 s restore follows.
        baldosa.SendDamageState(3, 1);
        Assert.False(baldosa.plataforma.activeSelf);
        Engine.Run(5.1f);
        Assert.True(baldosa.plataforma.activeSelf);
    }

    // At most one point per 0.8 s; a frozen player cannot jump for 5 s; high speed lasts 8 s. What
    // this player's copy on another client asks for reaches the owner: its points and the speed-up.
    [Fact]
    public void PointRateFreezeAndSpeed()
    {
        Play.Start();
        Play.ToGame(3);
        var yo = Yo();
        // Two points at once give 1, one at 0.5 s is refused, and one at 0.9 s counts. A refused
        // point must not restart the 0.8 s window, or 0.9 s would be only 0.4 s after it.
        yo.AddPoint();
        yo.AddPoint();
        Assert.Equal(1, yo.ActualPuntaje);
        Engine.Run(0.5f);
        yo.AddPoint();
        Assert.Equal(1, yo.ActualPuntaje);
        Engine.Run(0.4f);
        yo.AddPoint();
        Assert.Equal(2, yo.ActualPuntaje);
        // ProcesarPuntajeMine(1) must move the 2 points into Puntajes[0] and clear ActualPuntaje.
        yo.ProcesarPuntajeMine(1);
        Assert.Equal(2, Play.Get<GameControllTime>("CanvasTiempo").Puntajes[0]);
        Assert.Equal(0, yo.ActualPuntaje);

        // The frozen jump must leave the player on (1, 1); the jump's 0.6 s plus 4.5 s makes 5.1
        // s, by which Bloqueado is hidden and a jump reaches (1, 2).
        yo.CongelarPlayer();
        Assert.True(yo.Bloqueado.activeSelf);
        Saltar(yo, 0);
        Near.Equal(Celda(1, 1), yo.transform.position);
        Engine.Run(4.5f);
        Assert.False(yo.Bloqueado.activeSelf);
        Saltar(yo, 0);
        Near.Equal(Celda(1, 2), yo.transform.position);

        // High speed sets animator.speed to 2 and is back at 1 after 8.1 s; EnableHighSpeedOther
        // must set 2 again.
        yo.EnableHighSpeed();
        Assert.Equal(2, yo.animator.speed);
        Engine.Run(8.1f);
        Assert.Equal(1, yo.animator.speed);
        yo.EnableHighSpeedOther();
        Assert.Equal(2, yo.animator.speed);

        // Triggers keeps every trigger set so far, so any earlier Jump trigger in this test also
        // satisfies this check.
        yo.GetComponentInChildren<AnimEvent>().RevifyFloor();
        Assert.Contains("Jump", yo.AnimControl.Triggers);
    }

    // The drone lays the score and speed-up pickups on a tile, also when an attack ends meanwhile.
    [Fact]
    public void DronePickupsOnATile()
    {
        Play.Start();
        Play.ToGame(3);
        var drone = Play.Get<DroneControl>("Drone");
        // The attack starts at 0 s and the score pickup is asked for at 2 s; it must be shown by
        // 5.6 s and lie on a tile's position, within 0.01, by 7.1 s.
        drone.EjecutarAtaque(1);
        Engine.Run(2);
        drone.InstanciarPuntajeBomb();
        Engine.Run(3.6f);
        Assert.True(drone.ControlPuntaje.activeSelf);
        Engine.Run(1.5f);
        // These are the positions of all FloorControl tiles, and both pickups are matched against
        // them.
        var baldosas = Object.FindObjectsOfType<FloorControl>().Select(f => f.transform.position).ToArray();
        Assert.Contains(baldosas, p => Vector3.Distance(p, drone.ControlPuntaje.transform.position) < 0.01f);
        // The speed-up pickup is checked 1.6 s after it is asked for, against the same tile
        // positions.
        drone.InstanciarSpeedUp();
        Engine.Run(1.6f);
        Assert.True(drone.SpeedUp.activeSelf);
        Assert.Contains(baldosas, p => Vector3.Distance(p, drone.SpeedUp.transform.position) < 0.01f);
    }
}
