using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests
{
    /// <summary>
    /// Single throws unless exactly one controller in the scene has a photonView that is mine, so a
    /// second local player makes every test fail here.
    /// </summary>
    static DualJoystickPlayerController Yo()
    {
        return Object.FindObjectsOfType<DualJoystickPlayerController>().Single(c => c.photonView.isMine);
    }

    /// <summary>"Slide" with ana's player in front of ours, both free to move.</summary>
    static DualJoystickPlayerController ConAna()
    {
        Play.Start();
        Play.ToGame(2);
        var ana = PhotonNetwork.InstantiateRemote("ana", "Players/PlayerContenedorSlide", new Vector3(-3, 0, 2))
            .GetComponentInChildren<DualJoystickPlayerController>();
        ana.PhotonSetMyId(2);
        // After these 2.1 s, ArenaFromTheStart expects the Espera/Pantalla screen to be hidden
        // already.
        Engine.Run(2.1f);
        return ana;
    }

    // Move and turn, kick, fall and the hitter's point, the drone and missile powers, the lift.
    [Fact]
    public void ArenaFromTheStart()
    {
        var ana = ConAna();
        Assert.False(Play.Find("Espera/Pantalla").activeSelf);
        var yo = Yo();
        var rb = yo.GetComponent<Rigidbody>();
        // With the left joystick at x = 1, after 0.2 s the body must move towards +x and the
        // Caminar flag must be on.
        yo.leftJoystick.direction = new Vector3(1, 0, 0);
        Engine.Run(0.2f);
        Assert.True(rb.velocity.x > 0);
        Assert.True(yo.AnimControl.GetBool("Caminar"));
        yo.leftJoystick.direction = Vector3.zero;
        // The right joystick only has to turn rotationTarget away from identity within 0.5 s.
        yo.rightJoystick.direction = new Vector3(1, 0, 0);
        Engine.Run(0.5f);
        Assert.NotEqual(Quaternion.identity, yo.rotationTarget.localRotation);
        yo.rightJoystick.direction = Vector3.zero;
        // Clear the turn and velocity and place our player at (-3, 0, 0), two units from ana, a
        // distance HitsAndFalls shows is within reach; the Step applies this before the kick.
        yo.rotationTarget.localRotation = Quaternion.identity;
        rb.velocity = Vector3.zero;
        yo.transform.position = new Vector3(-3, 0, 0);
        Engine.Step();

        // A kick in reach plays SonidoPatada and sets the Jump flag.
        yo.GolpearPersonaje();
        Assert.True(yo.SonidoPatada.isPlaying);
        Assert.True(yo.AnimControl.GetBool("Jump"));
        // Dropping to y = -6 must, after one step, put our player at PlayerDead/DeadPlayerCenter1.
        yo.transform.position = new Vector3(-3, -6, 0);
        Engine.Step();
        Near.Equal(Play.Find("PlayerDead/DeadPlayerCenter1").transform.position, yo.transform.position);
        // SendPlataforma(1) is ana's fall, and since our kick was her last hit, Puntajes[0] goes
        // to 1.
        ana.SendPlataforma(1);
        Assert.Equal(1, Play.Get<GameControllTime>("CanvasTiempo").Puntajes[0]);

        // With both players two units apart again, one step later ControlMisil must name ana as
        // its current player.
        yo.transform.position = new Vector3(-3, 0, 0);
        ana.transform.position = new Vector3(-3, 0, 2);
        Engine.Step();
        Assert.Same(ana.gameObject, yo.ControlMisil.GetActualPlayer());
        // This first power is the drone's: its Laser turns on, and one step later its BoneObj sits
        // on ana and an ExplosionMisil clone exists.
        yo.EjectuarPoder();
        var laser = Play.Get<LaserDistance>("Drone/Laser");
        Assert.True(laser.gameObject.activeSelf);
        Engine.Step();
        Near.Equal(ana.transform.position, laser.BoneObj.transform.position);
        Assert.Contains(Object.FindObjectsOfType<DelayedDeactivation>(), d => d.name == "ExplosionMisil(Clone)");

        // Run(10) waits out the shared 10 s power wait, and PoderDisponible = 1 then selects the
        // missile.
        Engine.Run(10);
        yo.PoderDisponible = 1;
        yo.EjectuarPoder();
        var misil = Object.FindObjectsOfType<MisilLinear>().Single();
        // IncrementAmount is called four times, with true only on the last (i == 3), and the
        // missile must then reach ana within 3 s.
        for (int i = 0; i < 4; i++) misil.IncrementAmount(i == 3);
        Engine.Run(3);
        Near.Equal(ana.transform.position, misil.transform.position);

        var elevador = Play.Get<ElevarPlataforma>("Elevador");
        // SubirPlataforma(yo) starts the lift: at 2 s the platform is at UpPos with our player
        // within 0.1 of Centro, at 3 s the player is at PosCaida and no longer kinematic, and at
        // 5.5 s the platform is back at DownPos.
        elevador.SubirPlataforma(yo.gameObject);
        Engine.Run(2);
        Near.Equal(elevador.UpPos.position, elevador.Plataforma.position);
        Assert.True(Vector3.Distance(elevador.Centro.position, yo.transform.position) < 0.1f);
        Engine.Run(1);
        Assert.True(Vector3.Distance(elevador.PosCaida.position, yo.transform.position) < 0.1f);
        Assert.False(yo.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(2.5f);
        Near.Equal(elevador.DownPos.position, elevador.Plataforma.position);
    }

    // A fall scores for the last hitter once; a fall with no hitter scores nothing. The hitter
    // never kicks itself nor a player out of reach, and waits IntervaloGolpe between kicks.
    [Fact]
    public void HitsAndFalls()
    {
        var ana = ConAna();
        var yo = Yo();
        var puntos = Play.Get<GameControllTime>("CanvasTiempo").Puntajes;
        // golpe(x) places ana at (x, 0, 2), kicks from our player, then makes ana fall with
        // SendPlataforma(1).
        System.Action<float> golpe = x => { ana.transform.position = new Vector3(x, 0, 2); yo.GolpearPersonaje(); ana.SendPlataforma(1); };
        // A fall before any kick has no hitter, so no point.
        ana.SendPlataforma(1);
        Assert.Equal(0, puntos[0]);
        // At x = 30 ana is out of reach, so there is no kick sound.
        golpe(30);
        Assert.False(yo.SonidoPatada.isPlaying);
        golpe(-3);
        // The extra fall right after scores nothing more, so the kick at -3 gave exactly one
        // point.
        ana.SendPlataforma(1);
        Assert.Equal(1, puntos[0]);
        // A kick 1.1 s after the last one is refused, while one 2.1 s after it counts, so the wait
        // lies between 1.1 and 2.1 s. A refused kick must not restart it, or the second try, only
        // 1 s later, would fail too.
        Engine.Run(1.1f);
        golpe(-3);
        Assert.Equal(1, puntos[0]);
        Engine.Run(1);
        golpe(-3);
        Assert.Equal(2, puntos[0]);
        // Once the wait is over, a kick out of reach still adds no hit, and ana's fall leaves the
        // score at 2.
        Engine.Run(2.1f);
        golpe(30);
        Assert.Equal(2, puntos[0]);
    }

    // Another client's copy keeps the walk state its owner sends and fires the missile at the id
    // its owner sent; Space pushes only this client's player.
    [Fact]
    public void RemoteCopyFollowsItsOwner()
    {
        var ana = ConAna();
        var yo = Yo();
        // The stream carries a rotation, ana's own position and 1; after one step her copy must
        // show Caminar.
        ana.OnPhotonSerializeView(new PhotonStream(false, new object[] { Quaternion.identity, ana.transform.position, 1 }), new PhotonMessageInfo());
        Engine.Step();
        Assert.True(ana.AnimControl.GetBool("Caminar"));

        // EjecutarPoderOnline(1, 1) on ana's copy must fire a missile that reaches our player.
        ana.EjecutarPoderOnline(1, 1);
        var misil = Object.FindObjectsOfType<MisilLinear>().Single();
        for (int i = 0; i < 4; i++) misil.IncrementAmount(i == 3);
        Engine.Run(3);
        Near.Equal(yo.transform.position, misil.transform.position);

        // Input holds Space for one frame only; after two steps our body must be moving and ana's
        // copy must still have zero velocity.
        Engine.Run(5.1f);
        yo.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Input.Press(KeyCode.Space);
        Engine.Step();
        Engine.Step();
        Assert.Equal(Vector3.zero, ana.GetComponent<Rigidbody>().velocity);
        Assert.True(yo.GetComponent<Rigidbody>().velocity.magnitude > 0);
    }

    // The powers share a 10 s wait; a frozen player cannot move for 5 s and shows the marker.
    [Fact]
    public void PowerCooldownAndFreeze()
    {
        ConAna();
        var yo = Yo();
        yo.PoderDisponible = 1;
        // Two calls in a row give a single missile, because the second falls inside the wait.
        yo.EjectuarPoder();
        yo.EjectuarPoder();
        Assert.Single(Object.FindObjectsOfType<MisilLinear>());
        // The call at 9.5 s is still refused and the one at 10.1 s fires, so the wait is between
        // 9.5 and 10.1 s and a refused call does not restart it.
        Engine.Run(9.5f);
        yo.EjectuarPoder();
        Assert.Single(Object.FindObjectsOfType<MisilLinear>());
        Engine.Run(0.6f);
        yo.EjectuarPoder();
        Assert.Equal(2, Object.FindObjectsOfType<MisilLinear>().Length);

        // EjecutarAtaque(1) must freeze our player and show Bloqueado at once.
        Play.Get<DroneControl>("Drone").EjecutarAtaque(1);
        Assert.True(yo.Bloqueado.activeSelf);
        // With the joystick at y = 1, velocity stays zero through 4.5 s and has a positive z after
        // 5.1 s, so joystick y drives world z.
        yo.leftJoystick.direction = new Vector3(0, 1, 0);
        var rb = yo.GetComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
        Engine.Run(4.5f);
        Assert.Equal(Vector3.zero, rb.velocity);
        Engine.Run(0.6f);
        Assert.False(yo.Bloqueado.activeSelf);
        Assert.True(rb.velocity.z > 0);
    }

    // The drone's own attack picks one of the players' ids, and every player can be picked.
    [Fact]
    public void DroneAttacksEveryPlayer()
    {
        var ana = ConAna();
        var drone = Play.Get<DroneControl>("Drone");
        var laser = Play.Get<LaserDistance>("Drone/Laser");
        var atacados = new System.Collections.Generic.HashSet<string>();
        // There are twelve tries, 5.1 s apart, each followed by a step; the laser's BoneObj must
        // land within 0.01 of the picked player, and both names must appear.
        for (int i = 0; i < 12; i++)
        {
            drone.AtacarJugador();
            Engine.Step();
            if (Vector3.Distance(laser.BoneObj.transform.position, ana.transform.position) < 0.01f) atacados.Add("ana");
            if (Vector3.Distance(laser.BoneObj.transform.position, Yo().transform.position) < 0.01f) atacados.Add("yo");
            Engine.Run(5.1f);
        }
        Assert.Equal(new[] { "ana", "yo" }, atacados.OrderBy(a => a));
    }

    /// <summary>
    /// Over twelve calls 1.2 s apart, followPos's x rounded to a whole number must take each of -3,
    /// 0 and 3, and the exact match of the sorted set rules out any other value.
    /// </summary>
    [Fact]
    public void DroneReachesEveryDistance()
    {
        ConAna();
        var drone = Play.Get<DroneControl>("Drone");
        var vistas = new System.Collections.Generic.HashSet<float>();
        for (int i = 0; i < 12; i++)
        {
            drone.UpdateDistanceDrone();
            Engine.Run(1.2f);
            vistas.Add((float)System.Math.Round(drone.followPos.localPosition.x));
        }
        Assert.Equal(new float[] { -3, 0, 3 }, vistas.OrderBy(v => v));
    }
}
