// Starts the game as the example does, on a fresh engine, Photon cloud and PlayFab title.
using PlayFab;
using UnityEngine;
using UnityEngine.UI;

static class Play
{
    public static void Start(string scene = "index")
    {
        Engine.Reset();
        PhotonNetwork.Reset();
        PlayFabClientAPI.Reset();
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Engine.LoadSceneNow(scene);
    }

    /// <summary>Registers a new player and runs a frame, so the menu's scripts have started.</summary>
    public static void Login(string name = "pedrito")
    {
        Enter(name, "secreto1", register: true);
        Engine.Step();
    }

    /// <summary>From the login to the room lobby of a world, as the master of a new room.</summary>
    public static void ToRoom(int world)
    {
        Login();
        Get<ClickMenuMain>("Menu").ShowMenuParty();
        Engine.Step();
        Get<SeleccionMundo>("Menu/Party/Seleccion").ChangeDirectWorld(world);
        Get<SeleccionMundo>("Menu/Party/Seleccion").SeleccionarMundo();
        Engine.Run(0.1f);
    }

    /// <summary>Another player joins the room and the lobby's master lists it, as its RPC would.</summary>
    public static void Join(string name)
    {
        PhotonNetwork.AddRemotePlayer(name);
        Get<ManageListMembers>("Menu/Party/Room").CmdAddPlayerToList(PhotonNetwork.FindPlayer(name), name, "7", PhotonNetwork.room.PlayerCount);
    }

    /// <summary>ana's client tells the master's load screen that she has loaded, as its RPC would.</summary>
    public static void Loaded()
    {
        for (int i = 0; i < 200 && Engine.ActiveScene != "Load"; i++) Engine.Step();
        Get<LoadListMembers>("Lista").SendOkMaster(1);
    }

    /// <summary>From the login, through the lobby and the load screen, into a world's scene with
    /// a second player ("ana") whose PlayerID is here too.</summary>
    public static void ToGame(int world)
    {
        ToRoom(world);
        PhotonNetwork.AddRemotePlayer("ana");
        PhotonNetwork.InstantiateRemote("ana", "PlayerID", Vector3.zero);
        Get<ManageListMembers>("Menu/Party/Room").CmdAddPlayerToList(PhotonNetwork.FindPlayer("ana"), "ana", "7", 2);
        Loaded();
        for (int i = 0; i < 2000 && Engine.ActiveScene != Scenes.Mundos[world]; i++) Engine.Step();
        Engine.Run(0.1f);
    }

    public static GameObject Find(string path) { return Engine.FindPath(path); }
    public static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

    /// <summary>Types a name and password into the login panel and presses a button.</summary>
    public static void Enter(string name, string password, bool register)
    {
        Get<InputField>("Login/Campos/Nombre").text = name;
        Get<InputField>("Login/Campos/Clave").text = password;
        var login = Get<PlayFab.Examples.PlayFabLoginUser>("Login");
        if (register) login.Register(); else login.Login();
        Engine.Step();
    }
}

static class Near
{
    /// <summary>The eases in the menu stop within a thousandth of their anchors.</summary>
    public static void Equal(Vector3 expected, Vector3 actual)
    {
        Xunit.Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
    }
}
