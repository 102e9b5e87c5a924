/*
 * Builds the whole scene graph in code: one "Main" object carrying six scripts, a camera carrying
 * buttom, an inactive holder for templates and the node prefab, a trash object, two hidden
 * exercise networks, and a tree of panels, texts and buttons under a root Canvas. Construir
 * empties the scene first and then assigns the cross-reference fields the scripts read.
 * Reproductor's constructor calls it and only then sends Start to the active scripts, so those
 * fields are set before any Start reads them. The helpers all go through UI, which gives each
 * object a RectTransform, and Boton binds each button's onClick to a script method at build time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that the scripts' fields and GetComponent calls require; the original
/// scene is not part of the project. Panels are empty objects and sprites blank placeholders.
/// </summary>
public static class ConstructorEscena
{
    /// <summary>
    /// Order matters where a later line reads an earlier result: panels are created before the
    /// buttons parented to them, and the node prefab is created before Reto copies it.
    /// </summary>
    public static void Construir()
    {
        Escena.Vaciar();

        // All six scripts share this object, so each field below that points at objMain lets its
        // owner reach all of them with GetComponent.
        GameObject objMain = new GameObject("Main", typeof(Main), typeof(CalcularFlujoFactible), typeof(AgenteViajeroCalculadora),
            typeof(CalcularTRANSPORTE), typeof(RetosCode), typeof(teoriamanager)) { tag = "Main" };
        Main main = objMain.GetComponent<Main>();
        CalcularFlujoFactible flujos = objMain.GetComponent<CalcularFlujoFactible>();
        RetosCode retos = objMain.GetComponent<RetosCode>();
        teoriamanager teoria = objMain.GetComponent<teoriamanager>();

        // At z = -10 the camera is nearer the viewer than the nodes (z = -3) and the arc end
        // points (z = -2) that Reto places.
        GameObject camara = new GameObject("Camera", typeof(Camera), typeof(buttom));
        camara.transform.position = new Vector3(0, 0, -10);
        buttom botones = camara.GetComponent<buttom>();

        // The reference fields resolve to just these two objects: scripts on objMain reach each
        // other through it, and everything that talks to buttom goes through camara.
        main.MainInMain = objMain;
        main.camera1 = camara;
        flujos.MainInFlujoFactible = objMain;
        flujos.ButtomInFlujoFactible = camara;
        objMain.GetComponent<AgenteViajeroCalculadora>().buttomInAgenteViajero = camara;
        objMain.GetComponent<CalcularTRANSPORTE>().MainInCalcTransporte = objMain;
        retos.MainInRetos = objMain;
        botones.MainInButtom = objMain;
        botones.CentroArcoSprite = new Sprite("CentroArcoSprite");
        botones.MaterialLinea = new Material { name = "MaterialLinea" };
        botones.EtiquetasNodosStyle = new GUIStyle();

        // Kept out of the scene: its copies come out active.
        GameObject recursos = new GameObject("Recursos");
        recursos.SetActive(false);
        // Everything parented under recursos fails activeInHierarchy, so Reproductor's Activos
        // never returns it. The prefab, the row templates and estrellas get no Start or Update,
        // are never under the pointer or in a collision, and cannot be found by click or type.
        botones.NodoPrefab = CrearPrefabNodo(recursos.transform);
        // Fila picks each child's component from its name prefix: TextNumArco gets a Text,
        // InputFlujo an InputField, and ButtonEliminar, like any other name, a Button.
        main.TemplatePanelInfoArco = Fila("TemplatePanelInfoArco", recursos.transform,
            "TextNumArco", "TextNodoInicio", "TextNodoFinal", "InputFlujo", "InputCapacidad", "InputCotaInferior", "InputCosto", "ButtonEliminar");
        main.TemplatePanelInfoArcoAgenteVIAJERO = Fila("TemplatePanelInfoArcoAgenteVIAJERO", recursos.transform,
            "TextNumArco", "TextNodo1", "TextNodo2", "InputCosto");
        main.madera = new Sprite("madera");
        // estrellas goes under the inactive recursos, while ImagenReal, Background and ImageNodo
        // below stay active at the root of the scene.
        main.estrellas = new GameObject("estrellas", typeof(SpriteRenderer)).transform;
        main.estrellas.SetParent(recursos.transform);
        main.estrellas.GetComponent<SpriteRenderer>().sprite = new Sprite("estrellas");

        // ImagenReal has a SpriteRenderer but no sprite, so Mostrar prints only its position;
        // Background and ImageNodo are bare objects.
        main.ImagenReal = new GameObject("ImagenReal", typeof(SpriteRenderer)).transform;
        main.Background = new GameObject("Background");
        main.ImageNodo = new GameObject("ImageNodo");

        // Of the objects built here, Papelera alone has a Rigidbody, and a new one is
        // non-kinematic, so Reproductor.Colisiones reports contacts only for pairs that include
        // it.
        GameObject papelera = new GameObject("Papelera", typeof(SphereCollider), typeof(Rigidbody), typeof(Papelera)) { tag = "Papelera" };
        // This is the depth Reto gives nodes. With radius 1 at unit scale on both, a node whose
        // center comes within 2 of (0, -8, -3) triggers OnCollisionEnter on both objects; for
        // example, a node at (0, -6.5, -3) is at distance 1.5.
        papelera.transform.position = new Vector3(0, -8, -3);
        papelera.GetComponent<SphereCollider>().radius = 1;
        papelera.GetComponent<Rigidbody>().useGravity = false;

        // retoActualRespaldo holds a retoActual whose retoActualObj is a separate, unparented
        // object named RetoActual.
        retos.retoActualRespaldo = new GameObject("retoActualRespaldo", typeof(retoActual)).transform;
        retos.retoActualRespaldo.GetComponent<retoActual>().retoActualObj = new GameObject("RetoActual");
        // RETOS itself stays active and is a root object, so Mostrar lists it, but its exercise
        // children are inactive and are left out of the listing.
        retos.RETOS = new GameObject("RETOS").transform;
        // Node 0 (In) is at (0, 0), node 1 at (5, 5) and node 2 (Fi) at (10, 0). Linea 1 runs from
        // 0 to 1 with capacity 10 and cost 2, and Linea 4 runs from 2 to 0 with capacity 999 and
        // cost 0, so it ends at node 0 and becomes the return arc.
        Reto(retos.RETOS, "Reto 1", botones.NodoPrefab, objMain,
            new[] { (0f, 0f, "In"), (5f, 5f, ""), (10f, 0f, "Fi") },
            new (int, int, double, double)[] { (0, 1, 10, 2), (1, 2, 10, 3), (0, 2, 5, 10), (2, 0, 999, 0) });
        // Six nodes, with In at node 0 and Fi at node 5; of the eight arcs only Linea 8, from 5 to
        // 0, ends at node 0 and is marked EsdeRetorno.
        Reto(retos.RETOS, "Reto 2", botones.NodoPrefab, objMain,
            new[] { (0f, 0f, "In"), (5f, 5f, ""), (5f, -5f, ""), (10f, 0f, ""), (15f, 0f, ""), (20f, 0f, "Fi") },
            new (int, int, double, double)[] { (0, 1, 15, 0), (0, 2, 10, 0), (1, 3, 15, 2), (2, 3, 10, 1), (1, 4, 15, 6), (3, 4, 20, 3), (4, 5, 20, 0), (5, 0, 999, 0) });

        // The root Canvas has no parent and every menu, panel and overlay below hangs from it, so
        // a path such as Canvas/ObjetosPanelCal/PrevStepBtn is what Buscar in Reproductor matches
        // against.
        Transform canvas = UI("Canvas", null, typeof(Canvas));
        // Method groups are bound here, so each click calls the method on the very script instance
        // whose fields were assigned above.
        main.butCalculadora = Boton("butCalculadora", canvas, main.ClickOnButtonMenuPrincipalCALCULADORA);
        main.butTeoria = Boton("butTeoria", canvas, main.ClickOnButtonMenuPrincipalTEORIA);
        main.butEjercicios = Boton("butEjercicios", canvas, main.ClickOnButtonMenuPrincipalEJERCICIOS);
        Boton("CambiarFondo", canvas, main.CambiarFondo);
        Boton("ExitGame", canvas, main.ExitGame);
        teoria.PanelSubHeader = UI("PanelSubHeader", canvas);

        // Chained assignment stores one Transform in both main.CalOpciones and
        // teoria.PanelCalOpciones, so anything either script does to it affects the same object;
        // ObjetosPanelRetos and PanelTeorico below are shared the same way.
        main.CalOpciones = teoria.PanelCalOpciones = UI("CalOpciones", canvas);
        main.butCalFlujos = Boton("butCalFlujos", main.CalOpciones, main.ClickOnButtonMenuCalTRANSBORDO);
        main.butCalTransporte = Boton("butCalTransporte", main.CalOpciones, main.ClickOnButtonMenuCalTransporte);
        main.butCalAgente = Boton("butCalAgente", main.CalOpciones, main.ClickOnButtonMenuCalAgenteVIAJERO);

        Transform cal = main.ObjetosPanelCal = UI("ObjetosPanelCal", canvas);
        // This is a Canvas nested inside the root one; the field keeps the Canvas component rather
        // than its Transform.
        main.ListaArcosCanvas = UI("ListaArcosCanvas", cal, typeof(Canvas)).GetComponent<Canvas>();
        main.PanelScroll = UI("PanelScroll", cal);
        main.PanelInfoPasos = UI("PanelInfoPasos", cal);
        main.PasosInfoText = Texto("PasosInfoText", main.PanelInfoPasos);
        // The step buttons call methods on flujos, not main, although main keeps the Button
        // references.
        main.PrevStepBtn = Boton("PrevStepBtn", cal, flujos.PrevStep);
        main.NextStepBtn = Boton("NextStepBtn", cal, flujos.NEXTStep);
        main.PanelInfoCostoTotal = UI("PanelInfoCostoTotal", cal);
        main.CostoTotalText = Texto("CostoTotalText", main.PanelInfoCostoTotal);
        Boton("BotonCalcular", cal, main.BotonCalcular);
        // This button and ButtonCrearNodo under ObjetosPanelRetos call the same buttom method, as
        // do BottonNewLineCalculadora and ButtonCrearArco with OnClickNewLine.
        Boton("OnClickNewNodo", cal, botones.OnClickNewNodo);
        main.BottonDesHacerCalculadora = Boton("BottonDesHacerCalculadora", cal, main.DesHacer).transform;
        main.BottonNewLineCalculadora = Boton("BottonNewLineCalculadora", cal, botones.OnClickNewLine).transform;

        Transform ret = main.ObjetosPanelRetos = teoria.PanelRetos = UI("ObjetosPanelRetos", canvas);
        retos.TextEnunciadoProblema = Texto("TextEnunciadoProblema", ret).transform;
        retos.puntajeText = Texto("puntajeText", ret);
        retos.ButtonCrearArco = Boton("ButtonCrearArco", ret, botones.OnClickNewLine).transform;
        retos.ButtonCrearNodo = Boton("ButtonCrearNodo", ret, botones.OnClickNewNodo).transform;
        retos.ButtonRevisar = Boton("ButtonRevisar", ret, retos.VerificadorRespuesta).transform;
        Boton("ReiniciarProblema", ret, retos.ReiniciarProblema);
        Boton("ReiniciarRetos", ret, retos.ReiniciarRetos);
        retos.PanelArcosRETOS = UI("PanelArcosRETOS", ret);
        retos.PanelInfoArcosCompletaRETOS = UI("PanelInfoArcosCompletaRETOS", ret);
        main.PanelScrollRETOS = UI("PanelScrollRETOS", ret);
        retos.arcosYnodosProblemaActualTEST = UI("arcosYnodosProblemaActualTEST", ret);
        // Each badge gets an Image whose sprite is named after the object, so Mostrar prints, for
        // example, insignia3 sprite insignia3.
        retos.insignia1 = Insignia("insignia1", ret);
        retos.insignia2 = Insignia("insignia2", ret);
        retos.insignia3 = Insignia("insignia3", ret);
        retos.insignia4 = Insignia("insignia4", ret);
        retos.insignia5 = Insignia("insignia5", ret);
        // The review panel's text and two buttons can be found by click only while both
        // PanelRetosRevision and ObjetosPanelRetos are active, since Activos checks
        // activeInHierarchy.
        retos.PanelRetosRevision = UI("PanelRetosRevision", ret);
        retos.TextRestosRevision = Texto("TextRestosRevision", retos.PanelRetosRevision).transform;
        retos.butRevisarTeoria = Boton("butRevisarTeoria", retos.PanelRetosRevision, retos.IrATeoria).transform;
        Boton("ButRestosRevisionContinuar", retos.PanelRetosRevision, retos.ButRestosRevisionContinuar);

        main.PanelTeorico = teoria.PanelTeoria = UI("PanelTeorico", canvas);
        teoria.PanelIndiceTeorico = UI("PanelIndiceTeorico", main.PanelTeorico);
        // The lambdas fix the argument, so the four index buttons call VerTeoria with 1, 2, 3 and
        // 4 in this order.
        teoria.BtnvecinoCercano = Boton("BtnvecinoCercano", teoria.PanelIndiceTeorico, () => teoria.VerTeoria(1));
        teoria.BtnflujoConservativo = Boton("BtnflujoConservativo", teoria.PanelIndiceTeorico, () => teoria.VerTeoria(2));
        teoria.BtnflujoFactible = Boton("BtnflujoFactible", teoria.PanelIndiceTeorico, () => teoria.VerTeoria(3));
        teoria.BtnflujoMaxCostoMin = Boton("BtnflujoMaxCostoMin", teoria.PanelIndiceTeorico, () => teoria.VerTeoria(4));
        // tema is reused for each of the four topic panels; each one gets three Pane children and
        // three buttons, all under PanelTeorico.
        Transform tema = teoria.PanelVecinoMasCercano = UI("PanelVecinoMasCercano", main.PanelTeorico);
        teoria.PaneConceptoVecino = UI("PaneConceptoVecino", tema);
        teoria.PaneAplicacionVecino = UI("PaneAplicacionVecino", tema);
        teoria.PaneAlgoritmoVecino = UI("PaneAlgoritmoVecino", tema);
        teoria.BtnconceptoVecinoCercano = Boton("BtnconceptoVecinoCercano", tema, teoria.BtnConceptoVecino);
        teoria.BtnaplicacionVecinoCercano = Boton("BtnaplicacionVecinoCercano", tema, teoria.BtnAplicacionVecino);
        teoria.BtnalgoritmoVecinoCercano = Boton("BtnalgoritmoVecinoCercano", tema, teoria.BtnAlgoritmoVecino);
        tema = teoria.PanelConservatividad = UI("PanelConservatividad", main.PanelTeorico);
        teoria.PaneConceptoConservativo = UI("PaneConceptoConservativo", tema);
        teoria.PaneAplicacionConservativo = UI("PaneAplicacionConservativo", tema);
        teoria.PaneAlgoritmoConservativo = UI("PaneAlgoritmoConservativo", tema);
        teoria.BtnconceptoConservatividad = Boton("BtnconceptoConservatividad", tema, teoria.BtnConceptoConservativo);
        teoria.BtnaplicacionConservatividad = Boton("BtnaplicacionConservatividad", tema, teoria.BtnAplicacionConservativo);
        teoria.BtnalgoritmoConservatividad = Boton("BtnalgoritmoConservatividad", tema, teoria.BtnAlgoritmoConservativo);
        tema = teoria.PanelFlujoFactible = UI("PanelFlujoFactible", main.PanelTeorico);
        teoria.PaneConceptoFactible = UI("PaneConceptoFactible", tema);
        teoria.PaneAplicacionFactible = UI("PaneAplicacionFactible", tema);
        teoria.PaneAlgoritmoFactible = UI("PaneAlgoritmoFactible", tema);
        teoria.BtnconceptoFlujFactible = Boton("BtnconceptoFlujFactible", tema, teoria.BtnConceptoFactible);
        teoria.BtnaplicacionFlujoFactible = Boton("BtnaplicacionFlujoFactible", tema, teoria.BtnAplicacionFactible);
        teoria.BtnalgoritmoFujoFactible = Boton("BtnalgoritmoFujoFactible", tema, teoria.BtnAlgoritmoFactible);
        tema = teoria.PanelFlujoMaxCostoMin = UI("PanelFlujoMaxCostoMin", main.PanelTeorico);
        teoria.PaneConceptoFlujoMacCostoMin = UI("PaneConceptoFlujoMacCostoMin", tema);
        teoria.PaneAplicacionFlujoMacCostoMin = UI("PaneAplicacionFlujoMacCostoMin", tema);
        teoria.PaneAlgoritmoFlujoMacCostoMin = UI("PaneAlgoritmoFlujoMacCostoMin", tema);
        teoria.BtnconceptoFMCM = Boton("BtnconceptoFMCM", tema, teoria.BtnConceptoFlujoMacCostoMin);
        teoria.BtnaplicacionFMCM = Boton("BtnaplicacionFMCM", tema, teoria.BtnAplicacionFlujoMacCostoMin);
        teoria.BtnalgoritmoFMCM = Boton("BtnalgoritmoFMCM", tema, teoria.BtnAlgoritmoFlujoMacCostoMin);

        // The error, help and badge overlays hang straight from the Canvas, so deactivating
        // ObjetosPanelCal or ObjetosPanelRetos does not hide them.
        flujos.panelError = UI("panelError", canvas);
        flujos.textError = Texto("textError", flujos.panelError);
        Boton("AceptarError", flujos.panelError, flujos.AceptarError);
        main.panelAyudaInicial = UI("panelAyudaInicial", canvas);
        Boton("OcultarAyuda", main.panelAyudaInicial, main.OcultarAyuda);
        retos.PanelOtorgarInsignia = UI("PanelOtorgarInsignia", canvas);
        retos.textOtrogarInsignia = Texto("textOtrogarInsignia", retos.PanelOtorgarInsignia);
        // ImageOtorgarInsignia is built by Insignia like the five badges, with a sprite named
        // after itself.
        retos.ImageOtorgarInsignia = Insignia("ImageOtorgarInsignia", retos.PanelOtorgarInsignia);
        Boton("ButAceptarInsignia", retos.PanelOtorgarInsignia, retos.ButAceptarInsignia);
    }

    /// <summary>
    /// componentes may be empty, as for plain panels, and padre may be null, as for the Canvas.
    /// RectTransform is appended last; Mostrar in Reproductor prints no position for these objects
    /// because its RectTransform case comes before the Transform one.
    /// </summary>
    static Transform UI(string nombre, Transform padre, params Type[] componentes)
    {
        var tipos = new List<Type>(componentes) { typeof(RectTransform) };
        GameObject go = new GameObject(nombre, tipos.ToArray());
        go.transform.SetParent(padre);
        return go.transform;
    }

    /// <summary>
    /// Adds one listener per call and returns the Button; callers that store a Transform take
    /// .transform of the result.
    /// </summary>
    static Button Boton(string nombre, Transform padre, UnityAction accion)
    {
        Button boton = UI(nombre, padre, typeof(Button)).GetComponent<Button>();
        boton.onClick.AddListener(accion);
        return boton;
    }

    static Text Texto(string nombre, Transform padre) => UI(nombre, padre, typeof(Text)).GetComponent<Text>();

    static Image Insignia(string nombre, Transform padre)
    {
        Image imagen = UI(nombre, padre, typeof(Image)).GetComponent<Image>();
        imagen.sprite = new Sprite(nombre);
        return imagen;
    }

    /// <summary>
    /// Children are added in the order given, each an empty UI object with one component; the row
    /// itself has only a RectTransform.
    /// </summary>
    static GameObject Fila(string nombre, Transform padre, params string[] hijos)
    {
        Transform fila = UI(nombre, padre);
        foreach (string hijo in hijos)
        {
            // The prefix test is case-sensitive, so a name such as textNumArco would match neither
            // branch and get a Button.
            UI(hijo, fila, hijo.StartsWith("Text") ? typeof(Text) : hijo.StartsWith("Input") ? typeof(InputField) : typeof(Button));
        }
        return fila.gameObject;
    }

    /// <summary>"Nodo" with a collider of radius 1, and Canvas / Etiqueta (Text) / Borrar (Button).</summary>
    static GameObject CrearPrefabNodo(Transform padre)
    {
        GameObject nodo = new GameObject("Nodo", typeof(SphereCollider));
        nodo.transform.SetParent(padre);
        nodo.GetComponent<SphereCollider>().radius = 1;
        // Canvas is the node's first child and Etiqueta is the Canvas's first child. Reto reaches
        // the label through exactly that first-child-of-first-child chain, so adding a child in
        // front of either would change which Text it writes.
        Transform etiqueta = UI("Etiqueta", UI("Canvas", nodo.transform, typeof(Canvas)), typeof(Text));
        // Borrar is a child of Etiqueta, not of Canvas, so the chain above still reaches the Text.
        UI("Borrar", etiqueta, typeof(Button));
        return nodo;
    }

    /// <summary>
    /// An exercise network, inactive under RETOS: nodes "Nodo N" from the node prefab marked In or
    /// Fi, and arcs "Linea K" given as (start, end, capacity, cost); an arc into node 0 is the
    /// return arc.
    /// </summary>
    static void Reto(Transform padre, string nombre, GameObject prefab, GameObject objMain,
        (float x, float y, string marca)[] nodos, (int inicio, int fin, double capacidad, double costo)[] arcos)
    {
        Transform reto = new GameObject(nombre).transform;
        reto.SetParent(padre);
        // The network is deactivated before any node or arc is added, so nothing in it is returned
        // by Activos. Its scripts get no Start, Update or OnGUI, and its colliders are skipped by
        // Puntero and Colisiones until it is activated.
        reto.gameObject.SetActive(false);
        var objNodos = new List<GameObject>();
        for (int n = 0; n < nodos.Length; n++)
        {
            // The prefab lives under the inactive recursos; the copy is re-parented under reto and
            // placed at z = -3, nearer the camera than the arc end points at z = -2.
            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.name = "Nodo " + n;
            go.transform.SetParent(reto);
            go.transform.position = new Vector3(nodos[n].x, nodos[n].y, -3);
            // The label is the index plus the mark, trimmed: node 0 with In gives "0 In", and node
            // 1 with an empty mark gives "1 ", which is trimmed to "1".
            go.transform.Cast<Transform>().First().Cast<Transform>().First().GetComponent<Text>().text = (n + " " + nodos[n].marca).Trim();
            // Nodo is added to the copy only, so the prefab never carries one and each copy gets
            // its own number and tag.
            Nodo nodo = go.AddComponent<Nodo>();
            nodo.NodoNum = n;
            nodo.tagCod = "Nodo " + n;
            // Marks are compared exactly: only "In" and "Fi" set these flags, and anything else
            // leaves both false.
            nodo.EsNodoInicial = nodos[n].marca == "In";
            nodo.EsNodoFinal = nodos[n].marca == "Fi";
            objNodos.Add(go);
        }
        // k counts from 1, so arc names and NumArco are 1-based while node indices stay 0-based;
        // arcos[k - 1] is the tuple for Linea k.
        for (int k = 1; k <= arcos.Length; k++)
        {
            var (inicio, fin, capacidad, costo) = arcos[k - 1];
            GameObject go = new GameObject("Linea " + k, typeof(Linea), typeof(LineRenderer), typeof(SphereCollider));
            go.transform.SetParent(reto);
            // Radio in Reproductor multiplies the collider radius by localScale.x, so this scale
            // shrinks the arc's SphereCollider to a twentieth of its radius.
            go.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            Linea linea = go.GetComponent<Linea>();
            linea.MainInLinea = objMain;
            linea.NumArco = k;
            linea.tagCod = "Linea " + k;
            // inicio and fin index objNodos, so a tuple naming a node number beyond the nodes
            // array throws ArgumentOutOfRangeException and stops building the scene.
            linea.NodoInicio = objNodos[inicio];
            linea.NodoFinal = objNodos[fin];
            linea.NodoInicioNum = inicio;
            linea.NodoFinalNum = fin;
            linea.Capacidad = capacidad;
            linea.Costo = costo;
            linea.EsdeRetorno = fin == 0;
            // End points take the node's x and y but z = -2, one unit behind the nodes as seen
            // from the camera.
            linea.PosPuntoInicial = new Vector3(nodos[inicio].x, nodos[inicio].y, -2);
            linea.PosPuntoFinal = new Vector3(nodos[fin].x, nodos[fin].y, -2);
            LineRenderer trazo = go.GetComponent<LineRenderer>();
            // The two positions fill LineRenderer slots 0 and 1, which Mostrar prints together
            // with both colors.
            trazo.SetPosition(0, linea.PosPuntoInicial);
            trazo.SetPosition(1, linea.PosPuntoFinal);
            trazo.SetColors(Color.yellow, Color.yellow);
            linea.UbicarGameObjectEnElCentroDelArco();
        }
    }
}
