// "index", party panel: world choice, matchmaking and the room lobby; the "Load" scene; the
// PlayerID prefab every client spawns when it joins a room.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Blank;

public static partial class Scenes
{
    /// <summary>The game scenes in world order: world 1 is the planet with the geysers.</summary>
    public static readonly string[] Mundos = { "JetPack", "Planet", "Slide", "Bomb" };

    /// <summary>
    /// Gives two placeholder sprites named after the scene with "A" and "B" appended, such as
    /// "PlanetA" and "PlanetB". Partida gives each world one such pair.
    /// </summary>
    static Sprite[] Sprites(string nombre) { return new[] { new Sprite { name = nombre + "A" }, new Sprite { name = nombre + "B" } }; }

    /// <summary>
    /// Builds the party panel under party. Connect is made first because every world button keeps a
    /// reference to it. Its own fields are filled last, once the room panel and the world selection
    /// it points to exist.
    /// </summary>
    static void Partida(GameObject party)
    {
        var connectGo = Obj("Connect", party);
        connectGo.AddComponent<PhotonView>();
        var connect = connectGo.AddComponent<Connect>();
        var modos = Obj("Modos", party);
        // Makes four mode buttons, Modo0 to Modo3. The same array is handed to every world button
        // below.
        var botones = Enumerable.Range(0, 4).Select(i => Add<Button>("Modo" + i, modos)).ToArray();
        // Makes Mundo0 to Mundo3. Each gets idGameMod equal to its zero-based position in Mundos,
        // so Mundo1 stands for "Planet". Each Select call has its own i, so the value differs per
        // button.
        var niveles = Enumerable.Range(0, 4).Select(i => Add<ClickTypeParty>("Mundo" + i, party, c =>
        {
            c.idGameMod = i; c.BtnType = botones; c.Connecte = connect;
        })).ToArray();
        var modelos = Obj("Modelos", party);
        var seleccion = Add<SeleccionMundo>("Seleccion", party, s =>
        {
            s.niveles = niveles;
            // Makes one hidden model per world, named after its scene and in Mundos order, so
            // Modelos[1] is the "Planet" model that the geysers go under.
            s.Modelos = Mundos.Select(m => Obj(m, modelos, active: false)).ToArray();
            s.NombresNiveles = Mundos.ToArray();
            // Placeholder descriptions such as "Mundo Bomb".
            s.Descripciones = Mundos.Select(m => "Mundo " + m).ToArray();
            s.nombreNivel = Add<Text>("Nombre", s.gameObject);
            s.Descripcion = Add<Text>("Descripcion", s.gameObject);
            s.BotonesPoderes = new[] { Add<Image>("Poder0", s.gameObject), Add<Image>("Poder1", s.gameObject) };
            s.Nivel1 = Sprites(Mundos[0]); s.Nivel2 = Sprites(Mundos[1]); s.Nivel3 = Sprites(Mundos[2]); s.Nivel4 = Sprites(Mundos[3]);
            // ControlGeizer gets three Geizer objects from Children, so EnableRandomGeizer draws
            // index 0, 1 or 2.
            s.geizers = Add<ControlGeizer>("Geizers", s.Modelos[1], g => g.Geizers = Children(g.gameObject, "Geizer", 3));
        });

        // The room lobby starts hidden and carries its own PhotonView. ManageListMembers fills it
        // with one entry per seat.
        var room = Obj("Room", party, active: false);
        room.AddComponent<PhotonView>();
        Add<ManageListMembers>(room, m =>
        {
            m.title = Add<Text>("Titulo", room).gameObject;
            var miembros = Obj("Miembros", room);
            m.Loading = Children(miembros, "Cargando", 4);
            // The seat arrays have four entries named 1 to 4 but indexed 0 to 3. The texts and
            // selectables start hidden, and the selectables also start not interactable.
            m.pseudoText = Enumerable.Range(1, 4).Select(i => Add<Text>("Nombre" + i, miembros, t => t.gameObject.SetActive(false))).ToArray();
            m.levelText = Enumerable.Range(1, 4).Select(i => Add<Text>("Nivel" + i, miembros, t => t.gameObject.SetActive(false))).ToArray();
            m.MemberSelect = Enumerable.Range(1, 4).Select(i => Add<Selectable>("Miembro" + i, miembros, t => { t.interactable = false; t.gameObject.SetActive(false); })).ToArray();
            m.map = Obj("Mapa", room, active: false);
            m.nameMap = Add<Text>("NombreMapa", m.map);
            m.ImageMap = Add<Image>("ImagenMapa", m.map);
            // Three maps whose idmap equals their list position: Cancha 0, Volcan 1, Hielo 2. Each
            // has an icon sprite of the same name.
            m.configMap = new List<MPConfig>(new[] { "Cancha", "Volcan", "Hielo" }.Select((n, i) => new MPConfig { idmap = i, name = n, icon = new Sprite { name = n } }));
            // Index 0 is the previous-map button and 1 the next, both hidden at first.
            m.BtnMap = new[] { Obj("Anterior", room, active: false), Obj("Siguiente", room, active: false) };
            m.timeRoom = Add<Text>("Tiempo", room);
            m.JugadoresListos = Add<Text>("Listos", room);
            m.BotonesSeleccion = Obj("Seleccion", room);
        });

        connect.Room = room;
        connect.selecionarMundo = seleccion;
        // CanvasLoading, Cargando, BotonToStart and Cancelar start hidden, while Back,
        // BotonIniciar and EnSala start shown.
        connect.CanvasLoading = Obj("CanvasLoading", party, active: false);
        connect.BackButton = Obj("Back", party);
        connect.TextoPrivateParty = Add<InputField>("Privada", party);
        connect.BotonIniciar = Obj("BotonIniciar", party);
        connect.Cargando = Obj("Cargando", party, active: false);
        connect.InRoomObj = Obj("EnSala", party);
        connect.BotonToStart = Obj("BotonToStart", party, active: false);
        connect.BotonCancelar = Obj("Cancelar", party, active: false);
    }

    /// <summary>
    /// Builds the "Load" scene: a fade, the member list and the hidden mode list, each list with
    /// its own PhotonView. All three are then passed to Fill.
    /// </summary>
    static void Load()
    {
        var fade = Fade();
        var lista = Obj("Lista");
        lista.AddComponent<PhotonView>();
        Add<LoadListMembers>(lista, l =>
        {
            l.textPseudo = Enumerable.Range(1, 4).Select(i => Add<Text>("Nombre" + i, lista)).ToArray();
            // The four ready marks start with their images disabled.
            l.Validate = Enumerable.Range(1, 4).Select(i => Add<Image>("Listo" + i, lista, v => v.enabled = false)).ToArray();
            l.portrait = Enumerable.Range(1, 4).Select(i => Obj("Retrato" + i, lista, active: false)).ToArray();
            l.errorMessage = Add<Text>("Error", lista);
            // Scene names by world index, copied from Mundos with ToArray, so changing this array
            // leaves Mundos alone.
            l.NameScenesLoad = Mundos.ToArray();
        });
        var modo = Obj("ListaModo", active: false);
        modo.AddComponent<PhotonView>();
        Add<ListPlayer>(modo, l =>
        {
            l.Niveles = Mundos.ToArray();
            // Mode names such as "Modo JetPack", in the same order as Niveles.
            l.ModeNames = Mundos.Select(m => "Modo " + m).ToArray();
            l.textPseudo = Add<Text>("Nombres", modo);
        });
        Fill(fade, lista, modo);
    }

    /// <summary>
    /// Its "GameController" tag is how GameControllTime.FinPartida finds each PlayerIdPos to read
    /// the seat and the owner's nickname. In the Photon stub, Spawn sets the owner on this
    /// PhotonView.
    /// </summary>
    static GameObject PlayerId()
    {
        var go = new GameObject("PlayerID") { tag = "GameController" };
        go.AddComponent<PhotonView>();
        go.AddComponent<PlayerIdPos>();
        return go;
    }
}
