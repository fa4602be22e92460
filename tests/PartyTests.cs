using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartyTests
{
    static SeleccionMundo Seleccion() { return Play.Get<SeleccionMundo>("Menu/Party/Seleccion"); }
    static ManageListMembers Sala() { return Play.Get<ManageListMembers>("Menu/Party/Room"); }

    // The carousel steps and wraps, world 1 shows a geyser, the choice saves and connects.
    [Fact]
    public void WorldChoice()
    {
        Play.Start();
        Play.Login();
        Play.Get<ClickMenuMain>("Menu").ShowMenuParty();
        Engine.Step();
        var seleccion = Seleccion();
        Assert.Equal(1, seleccion.ActualWorld);
        Assert.Equal("Planet", seleccion.nombreNivel.text);
        Engine.Run(1.1f);
        Assert.Equal(1, seleccion.geizers.Geizers.Count(g => g.activeSelf));

        seleccion.ChangeWorld(-1);
        seleccion.ChangeWorld(-1);
        Assert.Equal(3, seleccion.ActualWorld);
        Assert.Equal("Bomb", seleccion.nombreNivel.text);
        Assert.Equal("Mundo Bomb", seleccion.Descripcion.text);
        Assert.Equal("BombA", seleccion.BotonesPoderes[0].sprite.name);
        Assert.True(seleccion.Modelos[3].activeSelf);
        Assert.False(seleccion.Modelos[1].activeSelf);
        seleccion.ChangeWorld(1);
        Assert.Equal(0, seleccion.ActualWorld);
        seleccion.ChangeDirectWorld(2);
        Assert.Equal("Slide", seleccion.nombreNivel.text);

        Play.Get<Connect>("Menu/Party/Connect").SeleccionarPoder(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Power"));
        seleccion.SeleccionarMundo();
        Assert.All(Play.Get<ClickTypeParty>("Menu/Party/Mundo0").BtnType, b => Assert.False(b.interactable));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelToLoad"));
        Engine.Run(0.1f);
        Assert.True(Play.Get<Image>("Fade").color.a > 0);
        Assert.True(PhotonNetwork.connected);
    }

    // No room of the mode, so a new one; the in-room panel; cancel goes back to "index".
    [Fact]
    public void MatchmakingCreatesARoomAndCancels()
    {
        Play.Start();
        Play.ToRoom(1);
        Assert.StartsWith("TestMap@", PhotonNetwork.room.Name);
        Assert.Equal("1", PhotonNetwork.room.CustomProperties["TY"]);
        Assert.True(PhotonNetwork.isMasterClient);
        Assert.True(Play.Find("Menu/Party/Room").activeSelf);
        Assert.False(Play.Find("Menu/Party/CanvasLoading").activeSelf);
        Assert.Equal("pedrito", PhotonNetwork.playerName);
        Assert.Equal("PlayerID", Object.FindObjectOfType<PlayerIdPos>().name);
        Assert.False(Play.Find("Menu/Party/Cancelar").activeSelf);
        Engine.Run(3);
        Assert.True(Play.Find("Menu/Party/Cancelar").activeSelf);

        Play.Get<Connect>("Menu/Party/Connect").CancelarConexion();
        Engine.Run(0.1f);
        Assert.False(PhotonNetwork.connected);
        Assert.Equal("index", Engine.ActiveScene);
        Assert.True(Play.Find("Menu").activeSelf);
    }

    [Fact]
    public void RandomJoinHitAndMiss()
    {
        Play.Start();
        PhotonNetwork.AddRemoteRoom("ana", "2");
        PhotonNetwork.AddRemoteRoom("luis", "1");
        Play.ToRoom(1);
        Assert.Equal("luis", PhotonNetwork.room.Name);
        Assert.False(PhotonNetwork.isMasterClient);

        Play.Start();
        PhotonNetwork.AddRemoteRoom("ana", "2");
        Play.ToRoom(3);
        Assert.StartsWith("TestMap@", PhotonNetwork.room.Name);
    }

    [Fact]
    public void PrivateRoomMadeAndJoined()
    {
        Play.Start();
        Play.Login();
        Play.Get<ClickMenuMain>("Menu").ShowMenuParty();
        Engine.Step();
        Play.Get<InputField>("Menu/Party/Privada").text = "secreta";
        Play.Get<Connect>("Menu/Party/Connect").PrivateParty(true);
        Seleccion().SeleccionarMundo();
        Engine.Run(0.1f);
        Assert.Equal("secreta", PhotonNetwork.room.Name);
        Assert.True(PhotonNetwork.isMasterClient);

        Play.Start();
        PhotonNetwork.AddRemoteRoom("ana", "2");
        Play.Login();
        Play.Get<ClickMenuMain>("Menu").ShowMenuParty();
        Engine.Step();
        Play.Get<InputField>("Menu/Party/Privada").text = "ana";
        Play.Get<Connect>("Menu/Party/Connect").UnirseAPartida();
        Engine.Run(0.1f);
        Assert.Equal("ana", PhotonNetwork.room.Name);
        Assert.True(Play.Find("Menu/Party/Room").activeSelf);

        var connect = Play.Get<Connect>("Menu/Party/Connect");
        connect.SendLevelToLoad(3);
        connect.SendLevelToLoad(0);
        Assert.Equal(3, Seleccion().ActualWorld);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelToLoad"));
    }

    // Title, slots, countdown, map choice; a second player is enough and the lobby loads
    // "Load", closing the room once it is full.
    [Fact]
    public void LobbyFillsAndLaunches()
    {
        Play.Start();
        Play.ToRoom(1);
        var sala = Sala();
        Assert.Equal("TEAM DEATHMATCH", sala.title.GetComponent<Text>().text);
        Assert.Equal("  pedrito", sala.pseudoText[0].text);
        Assert.False(sala.Loading[0].activeSelf);
        Assert.True(sala.MemberSelect[3].gameObject.activeSelf);
        sala.SendNextPreviousMap("Previous");
        Assert.Equal("Hielo", sala.nameMap.text);
        Assert.Equal("Hielo", sala.ImageMap.sprite.name);
        sala.SendNextPreviousMap("Next");
        Assert.Equal("Cancha", sala.nameMap.text);

        Engine.Run(1);
        Assert.Equal("19", sala.timeRoom.text);
        Engine.Run(19);
        Assert.Equal("Esperando a mas jugadores", sala.JugadoresListos.text);
        Assert.Equal("index", Engine.ActiveScene);

        Play.Join("ana");
        Assert.Equal("  ana", sala.pseudoText[1].text);
        Engine.Step();
        Assert.Equal("Jugadores Listos, Iniciando partida...", sala.JugadoresListos.text);
        Assert.True(PhotonNetwork.room.IsOpen);
        Play.Join("luis");
        Play.Join("marta");
        Engine.Step();
        Assert.False(PhotonNetwork.room.IsOpen);
        Assert.False(PhotonNetwork.room.IsVisible);
        Engine.Run(1.6f);
        Assert.Equal("Load", Engine.ActiveScene);
    }

    [Fact]
    public void LobbyDropsAPlayerWhoLeaves()
    {
        Play.Start();
        Play.ToRoom(1);
        Play.Join("ana");
        Play.Join("luis");
        var sala = Sala();
        Assert.Equal(3, sala.playersList.Count);
        PhotonNetwork.RemoveRemotePlayer("ana");
        Assert.Equal(new[] { "pedrito", "luis" }, sala.playersList.Select(p => p.pseudo));
        Assert.Equal("  luis", sala.pseudoText[1].text);
        Assert.False(sala.pseudoText[2].gameObject.activeSelf);

        // marta is in the room, her request to be listed not yet at the master, when luis leaves.
        PhotonNetwork.AddRemotePlayer("marta");
        PhotonNetwork.RemoveRemotePlayer("luis");
        Assert.Equal("  pedrito", sala.pseudoText[0].text);
        Assert.True(sala.pseudoText[0].gameObject.activeSelf);
    }
}
