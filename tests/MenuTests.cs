using PlayFab.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    // Register, then a fresh "index" logs in by itself with the saved name.
    [Fact]
    public void RegisterThenAutoLogin()
    {
        Play.Start();
        Play.Enter("pedrito", "secreto1", register: true);
        Assert.False(Play.Find("Login").activeSelf);
        Assert.True(Play.Find("Menu").activeSelf);

        Engine.LoadSceneNow("index");
        Engine.Step();
        Assert.True(Play.Find("Menu").activeSelf);
        Assert.Equal("pedrito", Play.Get<PlayFabLoginUser>("Login").GetUserName());
    }

    [Fact]
    public void LoginRefusals()
    {
        Play.Start();
        Play.Enter("pedrito", "secreto1", register: true);
        PlayerPrefs.DeleteAll();
        Engine.LoadSceneNow("index");
        Engine.Step();

        Play.Enter("pedrito", "otra", register: false);
        Assert.False(Play.Find("Menu").activeSelf);
        Play.Enter("nadie", "secreto1", register: false);
        Assert.False(Play.Find("Menu").activeSelf);
        Play.Enter("pedrito", "secreto1", register: true);
        Assert.False(Play.Find("Menu").activeSelf);
        Play.Enter("pedrito", "secreto1", register: false);
        Assert.True(Play.Find("Menu").activeSelf);
    }

    [Fact]
    public void VerifyNameShowsButtonFromFiveLetters()
    {
        Play.Start();
        var campo = Play.Get<InputField>("Login/Campos/Nombre");
        var verify = Play.Get<VerifyName>("Login");
        campo.text = "pedr";
        verify.Verify(campo);
        Assert.False(verify.Boton.activeSelf);
        campo.text = "pedro";
        verify.Verify(campo);
        Assert.True(verify.Boton.activeSelf);
    }

    // ControlRegistro: 1 (at start) brings the register panel to the front, 0 the login panel.
    [Fact]
    public void HabilitarSwapsPanels()
    {
        Play.Start();
        var registro = Play.Get<ControlRegistro>("Login");
        Engine.Run(1);
        Near.Equal(registro.PosFrontRegister.position, registro.ObjectoRegiser.position);
        Near.Equal(registro.PosBackLogin.position, registro.ObjectLogin.position);
        registro.Habilitar(0);
        Engine.Run(1);
        Near.Equal(registro.PosFrontLogin.position, registro.ObjectLogin.position);
        Near.Equal(registro.PosBackRegister.position, registro.ObjectoRegiser.position);
    }

    // The party panel with pseudo and level; the panels end on their anchors; quit ends the host.
    [Fact]
    public void MainMenuAndPanelMoves()
    {
        Play.Start();
        Play.Enter("pedrito", "secreto1", register: true);
        Play.Get<ClickMenuMain>("Menu").ShowMenuParty();
        Assert.True(Play.Find("Menu/Party").activeSelf);
        Assert.Equal("pedrito", ClickMenuMain.m_InstancePseudo.pseudo);
        Assert.InRange(int.Parse(ClickMenuMain.m_InstanceLevel.level), 0, 98);

        var panel = Play.Get<MenuPControlButton>("Menu/Panel");
        var titulo = Play.Get<Battle4Tittle>("Menu/Titulo");
        var score = Play.Get<AbrirScore>("Menu/Score");
        var redes = Play.Get<ControlAnimacion>("Menu/Redes");
        var opciones = Play.Get<DesplegarMenu>("Menu/Opciones");
        Engine.Run(2);
        Near.Equal(panel.FinalPos.transform.position, panel.transform.position);
        Near.Equal(titulo.FinalPos.transform.position, titulo.transform.position);
        Assert.False(redes.ObjertosOculta.activeSelf);

        panel.EntrarScore(true);
        titulo.EntrarScore(true);
        score.AbrirScoreAnim(true);
        redes.CambiarEstado(false);
        opciones.OpenOptions();
        Engine.Run(2);
        Near.Equal(panel.ScorePos.transform.position, panel.transform.position);
        Near.Equal(panel.ScoreNickPos[0].transform.position, panel.RootNick[0].transform.position);
        Assert.Equal(TextAnchor.MiddleCenter, panel.ScoreNickPos[2].GetComponent<Text>().alignment);
        Near.Equal(panel.InStatistic.transform.position, panel.StatisticRoot.transform.position);
        Near.Equal(panel.BotonesExit[1].transform.position, panel.Botones[1].transform.position);
        Near.Equal(titulo.ScorePos.transform.position, titulo.transform.position);
        Near.Equal(score.FinalPos.transform.position, score.transform.position);
        Near.Equal(redes.PosTo[0].transform.position, redes.Objetos[0].transform.position);
        Assert.True(opciones.Objetos[1].activeSelf);
        Near.Equal(opciones.OpenPos[1].transform.position, opciones.Objetos[1].transform.position);

        panel.EntrarTienda(true);
        titulo.SalirDePlano(true);
        opciones.OpenOptions();
        Engine.Run(2);
        Near.Equal(panel.AvatarPos.transform.position, panel.transform.position);
        Near.Equal(panel.FueraNick[1].transform.position, panel.RootNick[1].transform.position);
        Near.Equal(titulo.ExitPos.transform.position, titulo.transform.position);
        Assert.False(opciones.Objetos[1].activeSelf);

        Play.Get<ClickMenuMain>("Menu").SalirDelJuego();
        Assert.True(Engine.QuitRequested);
    }

    // Effects turn and shake; the timed components act after their delays.
    [Fact]
    public void EffectsAndTimers()
    {
        Play.Start();
        Play.Enter("pedrito", "secreto1", register: true);
        var boton = Play.Find("Menu/BotonJugar");
        var icono = Play.Find("Menu/Icono");
        var avatar = Play.Find("Menu/Avatar");
        var sombra = Play.Find("Menu/Sombra");
        var noticia = Play.Find("Menu/Noticia");
        Play.Get<CoinMove>("Menu/Moneda").SetPos(Play.Find("Menu/Etiqueta").transform);

        Engine.Run(1.2f);
        Assert.NotEqual(Quaternion.identity, boton.transform.localRotation);
        Assert.NotEqual(Quaternion.identity, icono.transform.localRotation);
        Assert.NotEqual(Quaternion.identity, avatar.transform.localRotation);
        Assert.NotEqual(Color.white.ToString(), boton.GetComponent<Image>().color.ToString());
        Assert.True(Vector3.Distance(avatar.transform.position, sombra.transform.position) < 5);
        Assert.False(Play.Find("Menu/Moneda").activeSelf);
        Assert.True(Play.Find("Menu/Bienvenida").activeSelf);
        Assert.False(noticia.activeSelf);

        Engine.Run(1.5f);
        Assert.False(Play.Find("Menu/Bienvenida").activeSelf);
        Assert.True(noticia.activeSelf);
        noticia.GetComponent<DestroyMe>().DestroyMyObject();
        Engine.Step();
        Assert.True(noticia == null);
    }

    // Spanish at start, then each switch flips every text.
    [Fact]
    public void ChangeIdiomSwitchesTexts()
    {
        Play.Start();
        Play.Enter("pedrito", "secreto1", register: true);
        Engine.Step();
        var idiomas = Play.Get<Idiomas>("Menu");
        Assert.Equal(new[] { "Jugar", "Tienda", "Salir" }, System.Array.ConvertAll(idiomas.elementos, t => t.text));
        idiomas.ChangeIdiom();
        Assert.Equal(new[] { "Play", "Shop", "Exit" }, System.Array.ConvertAll(idiomas.elementos, t => t.text));
        idiomas.ChangeIdiom();
        Assert.Equal("Jugar", idiomas.elementos[0].text);
    }
}
