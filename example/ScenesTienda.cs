// "index", menu root: profile and coins on PlayFab, the shop on "CameraStore", the shop avatar
// with its equipment, ads and the loot box.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Blank;

public static partial class Scenes
{
    // Shop rows in CargarCatalogos' order: name, then its avatar, owned, price and PlayFab id fields.
    static readonly string[][] s_Filas =
    {
        new[] { "Pecho", "PechoAvatar", "PechoDisponibles", "PechosPrecio", "PechoPlayfabID" },
        new[] { "Hombros", "HombrosAvatar", "HombrosDisponibles", "HombrosPrecio", "HombrosPlayfabID" },
        new[] { "Femur", "FemurAvatar", "FemurDisponibles", "FemurPrecio", "FemurPlayfabID" },
        new[] { "Brazo", "BrazoAvatar", "BrazoDisponibles", "BrazoPrecio", "BrazoPlayfabID" },
        new[] { "Misiles", "MisilesAvatar", "MisilesDisponibles", "MisilesPrecio", "MisilesPlayfabID" },
        new[] { "Botas", "BotasAvatar", "BotasDisponibles", "BotasPrecio", "BotasPlayfabID" },
        new[] { "Pelos", "PelosAvatar", "PelosDisponibles", "PelosPrecio", "PelosPlayfabID" },
        new[] { "Zapatos", "ZapatosAvatar", "ZapatosDisponibles", "ZapatosPrecio", "ZapatosPlayfabID" },
        new[] { "Guantes", "GuantesAvatar", "GuantesDisponibles", "GuantesPrecio", "GuantesPlayfabID" },
        new[] { "Trajes", "TrajesAvatar", "TrajesDisponibles", "TrajesPrecio", "TrajesPlayfabID" },
        new[] { "Nave", "NaveAvatar", "NaveDisponibles", "NavePrecio", "NavePlayfabID" },
        new[] { "NaveP", "NavePAvatar", "NavePDisponibles", "NaveAccesorioPrecio", "NaveAccesorioPlayfabID" },
        new[] { "Motor", "MotorAvatar", "MotorDisponibles", "MotorPrecio", "MotorPlayfabID" },
        new[] { "Asiento", "AsientoAvatar", "AsientoDisponibles", "AsientoPrecio", "AsientoPlayfabID" },
        new[] { "Detalle", "DetalleAvatar", "DetalleDisponibles", "DetallePrecio", "DetallePlayfabID" },
    };

    /// <summary>
    /// Number of items per shop row. Piezas, Materiales, the avatars, prices and ids all make this
    /// many, so the arrays of one row keep the same length.
    /// </summary>
    const int ItemsPorFila = 2;

    /// <summary>
    /// Sets a public instance field by name through reflection. A name that is not such a field
    /// makes GetField return null and the call throw, so the names in s_Filas must match fields of
    /// CargarCatalogos.
    /// </summary>
    static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }

    /// <summary>
    /// Builds the shop part of the menu in this order: timer, PlayFabControl, the avatar's
    /// equipment, the catalogue and its rows, then ads and the loot box. PlayFabControl gets the
    /// catalogue as ControlMonedas only after every row is filled.
    /// </summary>
    static void Tienda(GameObject menu)
    {
        // PlayFabControl starts before the shop, so the server time is known when the shop asks
        // for the inventory.
        var cronometro = Add<CronometroDoblePuntos>("DoblePuntos", menu, c =>
        {
            // The timer display starts hidden, with separate hour, minute and second texts.
            c.crono = Obj("Crono", c.gameObject, active: false);
            c.HorasText = Add<Text>("Horas", c.crono);
            c.minutosText = Add<Text>("Minutos", c.crono);
            c.segundosText = Add<Text>("Segundos", c.crono);
        });
        var playFab = Add<PlayFabControl>("PlayFab", menu, p =>
        {
            p.Cronometro = cronometro;
            p.MensajeNoMoney = Obj("NoMoney", menu, active: false);
            p.NickNameSpace = Add<Text>("NickName", menu);
        });
        var tienda = Obj("CameraStore", menu);
        // The avatar already exists at "Menu/Avatar". Equipo adds the skeleton and LoadEquipment
        // to it, with menu set to true.
        var avatar = Engine.FindPath("Menu/Avatar");
        var equipo = Equipo(avatar, menu: true);
        // The head keeps its own material: LoadEquipment replaces every material of "Body".
        var cara = Add<SkinnedMeshRenderer>("Cara", equipo.MyObject, r => r.material = new Material((Shader)null) { name = "Cara" });
        // PlayerEditing gets the same material instance that the face renderer holds.
        Add<PlayerEditing>(avatar, p => p.HeadMat = cara.material);
        Add<AvatarSettings>(avatar);

        var catalogo = Add<CargarCatalogos>(tienda, c =>
        {
            c.Equipamento = equipo;
            c.SeguidorObj = Obj("Seguidor", tienda);
            Add<BotonControl>(c.SeguidorObj, b => b.Mensaje = Obj("Mensaje", c.SeguidorObj));
            c.EquiparObj = Obj("Equipar", tienda, active: false);
            c.ComprarObj = Obj("Comprar", tienda, active: false);
            c.BotonEquipar = Obj("BotonEquipar", tienda, active: false);
            c.BotonComprar = Obj("BotonComprar", tienda, active: false);
            c.CoinRoot = Obj("Monedas", tienda, active: false);
            c.CoinText = Add<Text>("Cantidad", c.CoinRoot);
            c.ItemPrice = Add<Text>("Precio", tienda);
        });
        var items = Obj("Items", tienda);
        var grilla = Obj("Grilla", tienda);
        // One pass per row of s_Filas. For row 0, "Pecho", it makes the group FilaPecho with
        // hidden Pecho1 and Pecho2, placed by column i and row fila. It then fills PechoAvatar,
        // PechoDisponibles, PechosPrecio and PechoPlayfabID.
        for (int fila = 0; fila < s_Filas.Length; fila++)
        {
            var f = s_Filas[fila];
            var grupo = Obj("Fila" + f[0], items);
            var avatares = Enumerable.Range(1, ItemsPorFila).Select(i => Obj(f[0] + i, grupo, i, fila, 0, active: false)).ToArray();
            // One-based row number: Pecho is 1 and Detalle is 15.
            foreach (var a in avatares) Add<GetIdCatalogo>(a, g => g.id = fila + 1);
            Set(catalogo, f[1], avatares);
            // Owned flags all start false.
            Set(catalogo, f[2], new bool[ItemsPorFila]);
            // Prices grow by 50 per item: 50 and 100.
            Set(catalogo, f[3], Enumerable.Range(1, ItemsPorFila).Select(i => 50 * i).ToArray());
            // Ids are the row name in lower case plus the item number, such as "pecho1". The NaveP
            // row gives "navep1" and "navep2".
            Set(catalogo, f[4], Enumerable.Range(1, ItemsPorFila).Select(i => f[0].ToLower() + i).ToArray());
            // A row whose name is also a GameObject[] field of CargarCatalogos gets grid copies
            // under Grilla. Rows without such a field get none.
            var campo = typeof(CargarCatalogos).GetField(f[0]);
            if (campo != null && campo.FieldType == typeof(GameObject[]))
                campo.SetValue(catalogo, Enumerable.Range(1, ItemsPorFila).Select(i => Obj(f[0] + i, Obj("Grilla" + f[0], grilla), i, fila, 0, active: false)).ToArray());
        }

        playFab.ControlMonedas = catalogo;
        // Anuncios and adMob share one object.
        var anuncios = Obj("Anuncios", menu);
        Add<Anuncios>(anuncios);
        Add<adMob>(anuncios);
        Add<LootBox>("LootBox", menu, l =>
        {
            l.LootBoxObj = Obj("Caja", l.gameObject, active: false);
            l.MensajeObj = Obj("Mensaje", l.gameObject, active: false);
            l.monedas = Add<Text>("Monedas", l.MensajeObj);
        });
    }

    /// <summary>
    /// The ten bones Equipo creates under the skeleton, alternating left and right.
    /// </summary>
    static readonly string[] s_Huesos =
    {
        "Base HumanLCalf", "Base HumanRCalf", "Base HumanLThigh", "Base HumanRThigh", "Base HumanLForearm",
        "Base HumanRForearm", "Base HumanLUpperarm", "Base HumanRUpperarm", "Base HumanSpine3", "Base HumanHeadBone001"
    };

    /// <summary>
    /// Makes two armour prefabs, nombre1 and nombre2, each with a DeleterAnArmor.
    /// </summary>
    static GameObject[] Piezas(string nombre)
    {
        return Enumerable.Range(1, ItemsPorFila).Select(i =>
        {
            var pieza = new GameObject(nombre + i);
            pieza.AddComponent<DeleterAnArmor>();
            return Engine.AsPrefab(pieza);
        }).ToArray();
    }

    /// <summary>
    /// Makes two materials named nombre1 and nombre2, with no shader given.
    /// </summary>
    static Material[] Materiales(string nombre)
    {
        return Enumerable.Range(1, ItemsPorFila).Select(i => new Material((Shader)null) { name = nombre + i }).ToArray();
    }

    /// <summary>An avatar's LoadEquipment: a skeleton with the bones it looks up, the armour and materials.</summary>
    static LoadEquipment Equipo(GameObject go, bool menu)
    {
        // Adds a PhotonView only when none is there, so an object that already has one keeps a
        // single view.
        if (go.GetComponent<PhotonView>() == null) go.AddComponent<PhotonView>();
        var esqueleto = Obj("Esqueleto", go);
        // Even indexes get -0.3 as first coordinate and odd ones 0.3, and the second coordinate
        // steps by 0.1. Bone 0 sits at (-0.3, 0), and the head bone, index 9, at (0.3, 0.9).
        for (int i = 0; i < s_Huesos.Length; i++) Obj(s_Huesos[i], esqueleto, i % 2 == 0 ? -0.3f : 0.3f, 0.1f * i, 0);
        // Body gets three materials, Cuerpo1, Cuerpo2 and Piel1, out of the four made.
        Add<SkinnedMeshRenderer>("Body", esqueleto, r => r.materials = Materiales("Cuerpo").Concat(Materiales("Piel")).Take(3).ToArray());
        var vehiculo = Obj("Vehiculo", go);
        return Add<LoadEquipment>(go, e =>
        {
            e.EquiparMenu = menu;
            e.MyObject = esqueleto;
            // Two empty slots.
            e.TempObj = new GameObject[2];
            // The prefab names use Misil and Pelo, so the pieces are Misil1 and Pelo1, not
            // Misiles1.
            e.Misiles = Piezas("Misil"); e.Pecho = Piezas("Pecho"); e.Hombros = Piezas("Hombros"); e.Femur = Piezas("Femur");
            e.Brazo = Piezas("Brazo"); e.Botas = Piezas("Botas"); e.Pelos = Piezas("Pelo");
            e.Zapatos = Materiales("Zapatos"); e.Guantes = Materiales("Guantes"); e.Trajes = Materiales("Traje");
            e.NaveNave = Materiales("Nave"); e.NaveAccesorio = Materiales("NaveAccesorio");
            e.MotoMotorMat = Materiales("Motor"); e.MotoAsientoMat = Materiales("Asiento"); e.MotoDetalleMat = Materiales("Detalle");
            // Each of the six vehicle parts gets a MeshRenderer under Vehiculo.
            e.NaveMotor = Add<MeshRenderer>("NaveMotor", vehiculo).gameObject;
            e.NaveAcc = Add<MeshRenderer>("NaveAcc", vehiculo).gameObject;
            e.MotoMotor = Add<MeshRenderer>("MotoMotor", vehiculo).gameObject;
            e.MotoMotor1 = Add<MeshRenderer>("MotoMotor1", vehiculo).gameObject;
            e.MotoAsiento = Add<MeshRenderer>("MotoAsiento", vehiculo).gameObject;
            e.MotoDetalle = Add<MeshRenderer>("MotoDetalle", vehiculo).gameObject;
        });
    }

    /// <summary>The guides LoadEquipment puts on the bones, each with the child "object".</summary>
    static void RegisterGuias()
    {
        // Registers nine prefabs under "ArmadurasGuia/" plus the guide name. The foreach variable
        // is fresh per pass, so each factory builds a guide with its own name.
        foreach (var guia in new[] { "BotaIzquierda", "BotaDerecha", "PiernaIzquierda", "PiernaDerecha", "BrazoIzquierdo", "BrazoDerecho", "Hombros", "Pecho", "Cabeza" })
            Engine.RegisterPrefab("ArmadurasGuia/" + guia, () =>
            {
                var go = new GameObject(guia);
                // The child "object" sits 0.1 along the third axis from its guide.
                Obj("object", go, 0, 0, 0.1f);
                return go;
            });
    }
}
