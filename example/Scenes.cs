// The scenes and prefabs the scripts name, built by hand: each holds what its scripts find by
// name and every inspector reference they read; the rest is blank (see Blank).
using System;
using PlayFab;
using PlayFab.Examples;
using UnityEngine;
using UnityEngine.UI;
using static Blank;

public static partial class Scenes
{
    /// <summary>
    /// Binds each scene and prefab name to the method that builds it. The names must match the
    /// strings that scripts and host commands pass; "index" is the one Program loads first.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("index", Index);
        Engine.RegisterScene("Load", Load);
        Engine.RegisterPrefab("PlayerID", PlayerId);
        RegisterGuias();
        RegisterJuegos();
        PlayFabClientAPI.SetItemLifetime("coinxp", TimeSpan.FromHours(2));
        PlayFabClientAPI.DefineStatistic("score");
    }

    /// <summary>
    /// An empty object that stands for a target pose, a position and a uniform scale; scale 0.5
    /// gives (0.5, 0.5, 0.5).
    /// </summary>
    static GameObject Anchor(GameObject parent, string name, float x, float y, float z, float scale = 1)
    {
        var go = Obj(name, parent, x, y, z);
        go.transform.localScale = new Vector3(scale, scale, scale);
        return go;
    }

    /// <summary>
    /// A root object with a black Image at alpha 0, fully transparent, and an AutoFade. It is
    /// returned so Index can pass it to Fill.
    /// </summary>
    static GameObject Fade()
    {
        var fade = Obj("Fade");
        Add<Image>(fade, i => i.color = new Color(0, 0, 0, 0));
        Add<AutoFade>(fade);
        return fade;
    }

    /// <summary>
    /// Builds the login screen and the inactive menu, then the shop and party content, and calls
    /// Fill last. Blanks then go only into fields that the setup lambdas above left unset.
    /// </summary>
    static void Index()
    {
        var fade = Fade();

        // Login: panels that trade places, and the fields PlayFabLoginUser reads.
        var login = Obj("Login");
        var anclas = Obj("Anclas", login);
        var datos = Add<UserDataLogin>(login);
        // LoginPanel starts 5 units deep and RegisterPanel at depth 0. The back anchors below sit
        // at that same depth at half scale, and the front ones at depth 0 at full scale.
        var loginPanel = Obj("LoginPanel", login, 0, 0, 5);
        var registerPanel = Obj("RegisterPanel", login, 0, 0, 0);
        Add<ControlRegistro>(login, c =>
        {
            c.ObjectLogin = loginPanel.transform;
            c.ObjectoRegiser = registerPanel.transform;
            c.PosFrontLogin = Anchor(anclas, "FrontLogin", 0, 0, 0).transform;
            c.PosBackLogin = Anchor(anclas, "BackLogin", 0, 0, 5, 0.5f).transform;
            c.PosFrontRegister = Anchor(anclas, "FrontRegister", 2, 0, 0).transform;
            c.PosBackRegister = Anchor(anclas, "BackRegister", 2, 0, 5, 0.5f).transform;
        });
        var campos = Obj("Campos", login);
        var nombre = Add<InputField>("Nombre", campos);
        var clave = Add<InputField>("Clave", campos);
        // The Registrar button starts inactive inside RegisterPanel.
        Add<VerifyName>(login, v => v.Boton = Obj("Registrar", registerPanel, active: false));

        // Menu: shown after login.
        var menu = Obj("Menu", active: false);
        // Add runs its setup at once, so menu must already exist when this lambda reads it for
        // MenuRoot. Otherwise the field would stay null and Fill would put a blank "MenuRoot"
        // child in its place.
        var loginUser = Add<PlayFabLoginUser>(login, p =>
        {
            p.UserName = nombre; p.Password = clave; p.DatosUsuario = datos;
            p.LoginRoot = login; p.MenuRoot = menu;
        });
        // Party is inactive under an inactive menu, so it counts as active in the hierarchy only
        // when both are switched on.
        var party = Obj("Party", menu, active: false);
        Add<ClickMenuMain>(menu, c => { c.panelParty = party; c.LoginUser = loginUser; });

        var anclasMenu = Obj("Anclas", menu);
        Add<MenuPControlButton>("Panel", menu, m =>
        {
            m.FinalPos = Anchor(anclasMenu, "PanelFinal", 0, 1, 0);
            m.ScorePos = Anchor(anclasMenu, "PanelScore", -3, 1, 0, 0.8f);
            m.AvatarPos = Anchor(anclasMenu, "PanelAvatar", 3, 1, 0, 0.6f);
            // Children places child i at local (i, 0, 0) with the name prefix + i. So every group
            // holds "Red1" at x 1 and "Red2" at x 2 under its own parent; for RedesInicio that
            // parent stands at (0, -2, 0).
            m.Botones = Children(Obj("BotonesRedes", menu), "Red", 2);
            m.BotonesInitial = Children(Obj("RedesInicio", anclasMenu, 0, -2, 0), "Red", 2);
            m.BotonesExit = Children(Obj("RedesFuera", anclasMenu, 0, -6, 0), "Red", 2);
            m.BotonesAvatar = Children(Obj("RedesAvatar", anclasMenu, 4, -2, 0), "Red", 2);
            m.RootNick = Children(Obj("Nick", menu), "Nick", 3);
            m.InitialPosNick = Children(Obj("NickInicio", anclasMenu, 0, 3, 0), "Nick", 3);
            m.ScoreNickPos = Children(Obj("NickScore", anclasMenu, -3, 3, 0), "Nick", 3);
            m.FueraNick = Children(Obj("NickFuera", anclasMenu, 0, 8, 0), "Nick", 3);
            // Index 2 is "Nick3" in each of the three nick anchor groups, and only those three get
            // a Text.
            foreach (var nick in new[] { m.InitialPosNick[2], m.ScoreNickPos[2], m.FueraNick[2] }) Add<Text>(nick);
            m.StatisticRoot = Obj("Estadisticas", menu, 0, -8, 0);
            m.InStatistic = Anchor(anclasMenu, "EstadisticasDentro", 0, 0, 0);
            m.ExitStatistic = Anchor(anclasMenu, "EstadisticasFuera", 0, -8, 0);
        });
        Add<Battle4Tittle>("Titulo", menu, b =>
        {
            b.FinalPos = Anchor(anclasMenu, "TituloFinal", 0, 4, 0);
            b.ScorePos = Anchor(anclasMenu, "TituloScore", -4, 4, 0, 0.5f);
            b.AvatarPos = Anchor(anclasMenu, "TituloAvatar", 4, 4, 0, 0.5f);
            b.ExitPos = Anchor(anclasMenu, "TituloFuera", 0, 10, 0);
        });
        Add<AbrirScore>("Score", menu, a =>
        {
            a.InitialPos = Anchor(anclasMenu, "ScoreCerrado", 0, -4, 0, 0.1f);
            // The open score pose sits one unit toward the camera at full scale; the closed one is
            // at a tenth of the scale.
            a.FinalPos = Anchor(anclasMenu, "ScoreAbierto", 0, 0, -1);
        });
        Add<ControlAnimacion>("Redes", menu, c =>
        {
            c.OcultarActivarObj = true;
            c.ObjertosOculta = Obj("Iconos", c.gameObject);
            // Objetos, InitialPos and PosTo each hold one entry and pair by index: Barra,
            // BarraInicio at x 6 and BarraFuera at x 9.
            c.Objetos = new[] { Obj("Barra", c.gameObject) };
            c.InitialPos = new[] { Anchor(anclasMenu, "BarraInicio", 6, 0, 0) };
            c.PosTo = new[] { Anchor(anclasMenu, "BarraFuera", 9, 0, 0) };
        });
        Add<DesplegarMenu>("Opciones", menu, d =>
        {
            d.InitialPos = Anchor(anclasMenu, "OpcionesCerradas", 6, 5, 0);
            // Two option children, "Opcion1" and "Opcion2", start off. OpenPos pairs with them by
            // index, one unit apart at y 4 and y 3.
            d.Objetos = Children(d.gameObject, "Opcion", 2);
            foreach (var o in d.Objetos) o.SetActive(false);
            d.OpenPos = new[] { Anchor(anclasMenu, "Opcion1Abierta", 6, 4, 0), Anchor(anclasMenu, "Opcion2Abierta", 6, 3, 0) };
            d.Rotations = new[] { Anchor(anclasMenu, "GiroCerrado", 0, 0, 0).transform, Anchor(anclasMenu, "GiroAbierto", 0, 0, 0).transform };
            // Rotations[0] stays at no turn; Rotations[1] is a quarter turn about z.
            d.Rotations[1].localRotation = Quaternion.Euler(0, 0, 90);
            d.SpriteRotar = Obj("Flecha", d.gameObject).transform;
        });
        var textos = Obj("Textos", menu);
        Add<Idiomas>(menu, i =>
        {
            // The three arrays run in parallel: element i shows spain[i] or english[i], so all
            // three must keep the same length and order.
            i.elementos = new[] { Add<Text>("Jugar", textos), Add<Text>("Tienda", textos), Add<Text>("Salir", textos) };
            i.spain = new[] { "Jugar", "Tienda", "Salir" };
            i.english = new[] { "Play", "Shop", "Exit" };
        });
        var boton = Obj("BotonJugar", menu);
        Add<Image>(boton);
        Add<ShakeEffect>(boton, s =>
        {
            s.TiempoEspera = 2;
            // The two shake poses tilt 15 degrees either way about z.
            s.Rot1 = Obj("Giro1", menu); s.Rot1.transform.localRotation = Quaternion.Euler(0, 0, 15);
            s.Rot2 = Obj("Giro2", menu); s.Rot2.transform.localRotation = Quaternion.Euler(0, 0, -15);
        });
        Add<ShinnyColor>(boton, s => s.colores = new[] { Color.white, new Color(1, 0.8f, 0, 1) });
        Add<RotarIcono>("Icono", menu);
        var avatar = Obj("Avatar", menu, 0, 0, 3);
        Add<RotarPlayerTienda>(avatar, r => r.vel = 1);
        var camara = Obj("Camara", menu, 0, 2, -10);
        var etiqueta = Obj("Etiqueta", menu, 0, 3, 3);
        Add<FacingBillboard>(etiqueta, f => f.camara = camara);
        Add<FollowPos>(Obj("Sombra", menu, 5, 0, 0), f => { f.Target = avatar; f.SeguirPos = true; f.SeguirRot = true; f.vel = 5; });
        var moneda = Obj("Moneda", menu, 0, -3, 0);
        Add<CoinMove>(moneda);
        Add<DelayedDeactivation>(Obj("Bienvenida", menu), d => d.delay = 2);
        var noticia = Obj("Noticia", menu, active: false);
        // Noticia starts inactive and is held by TheGreatActivator with a 2.5 delay; its DestroyMe
        // targets the object itself.
        Add<TheGreatActivator>(menu, t => { t.targets = new[] { noticia }; t.delay = 2.5f; });
        Add<DestroyMe>(noticia, d => d.Target = noticia);

        Tienda(menu);
        Partida(party);
        // Fill walks inactive children too, so the inactive menu and party subtrees are filled as
        // well. Only these three roots are covered; any other root left without a parent would
        // keep its unset fields.
        Fill(fade, login, menu);
    }
}
