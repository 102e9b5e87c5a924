/*
 * Lets the user build a graph of numbered nodes and arcs in the scene. Nodes are instances of a
 * prefab with a number label. Arcs are GameObjects carrying a LineRenderer and a Linea component
 * that links two Nodo objects, and rows describing them are sent to Main's scroll list. Nearly
 * every method first picks one of four node-list/arc-list pairs from Main's
 * GeneralOpcionSeleccionada and CaluladoraOpcionSeleccionada, so both values must be set before
 * any call. Interactive drawing is a flag-driven state machine in OnGUI: OnClickNewNodo or
 * OnClickNewLine arm it, right-button events advance it, and finishing an arc relabels start and
 * end nodes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class buttom : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned for every new node; it is also handed to each node's Nodo component.
    /// </summary>
    public GameObject NodoPrefab;
       
    /// <summary>
    /// Object carrying Main, plus RetosCode and AgenteViajeroCalculadora for some modes. Main's two
    /// option values choose which list pair every method works on, and its scroll-list methods
    /// receive the arc rows built here.
    /// </summary>
    public GameObject MainInButtom;
       
    /// <summary>
    /// Sprite given to the SpriteRenderer that every arc object built in this class gets.
    /// </summary>
    public Sprite CentroArcoSprite;

    /// <summary>
    /// Material assigned to every LineRenderer built in this class.
    /// </summary>
    public Material MaterialLinea;

    /// <summary>
    /// True from OnClickNewNodo until the right-button event in OnGUI that drops the node; while it
    /// is true, go is moved to the mouse on each GUI event.
    /// </summary>
    bool BotonNodoClicked;
    bool BotonLineClicked1;
    bool BotonLineClicked2;

    bool Click1Test;
    bool Click2Test;

    /// <summary>
    /// Punto3CreadoTest marks an arc drawing or endpoint change as active. Punto1CreadoTest marks
    /// that the start node is chosen and the line object exists, and Punto2CreadoTest that the end
    /// node is fixed. OnGUI moves and finishes the line only while 3 and 1 are true and 2 is false.
    /// </summary>
    public bool Punto1CreadoTest;
    public bool Punto2CreadoTest;
    public bool Punto3CreadoTest;

    /// <summary>
    /// Set by OnGUI once the mouse has been found inside a node while BuscandoNodo1 is true; the
    /// next right-button event then starts the line at Nodo1Encontrado.
    /// </summary>
    public bool EstaDentroDelNodo1;
    public bool BuscandoNodo1;

    /// <summary>
    /// The same pair for the end node: once EstaDentroDelNodo2 is true, the loose end follows the
    /// mouse and a right-button event may fix it.
    /// </summary>
    public bool EstaDentroDelNodo2;
    public bool BuscandoNodo2;

    /// <summary>
    /// Last node the mouse was found inside during the start search and the end search. OnGUI
    /// clears both after finishing an arc, so a new drawing cannot reuse them.
    /// </summary>
    public GameObject Nodo1Encontrado;
    public GameObject Nodo2Encontrado;

    GameObject go = null;
    GameObject goTest = null;

    /// <summary>
    /// Arc object currently being drawn, or the last one built. OnGUI,
    /// IniciarBusquedaNodo2CambiarArco and both Crear arc methods overwrite it.
    /// </summary>
    public GameObject goLines;

    GameObject Line;

    /// <summary>
    /// Guard for OnClickNewLine. It goes false when a drawing or endpoint change starts and back to
    /// true only when OnGUI finishes an arc, so a second line cannot be armed meanwhile.
    /// </summary>
    bool NohayOtraLineaSiendoCreadoOMovida = true;

    /// <summary>
    /// False only while IniciarBusquedaNodo2CambiarArco is editing an existing arc, so finishing it
    /// keeps the arc's number and tag instead of taking a new one; OnGUI sets it back to true
    /// afterwards.
    /// </summary>
    bool NoEsReubicarcion = true;
    LineRenderer lineRenderer = new LineRenderer();

    Rect rect;

    /// <summary>
    /// Node and arc lists used when GeneralOpcionSeleccionada is 2 and CaluladoraOpcionSeleccionada
    /// is 1.
    /// </summary>
    public List<GameObject> gos = new List<GameObject>();
    public List<GameObject> lines = new List<GameObject>();

    /// <summary>
    /// Lists for calculator option 3; only for this option does CrearArcoDadoLosNodosInicioYFinal
    /// hide arcs and reset AgenteViajeroCalculadora's path.
    /// </summary>
    public List<GameObject> ListaNodosAgenteVIAJERO;
    public List<GameObject> ListaLineasAgenteVIAJERO;

    /// <summary>
    /// Lists for calculator option 2.
    /// </summary>
    public List<GameObject> ListaNodosTRANSPORTE;
    public List<GameObject> ListaLineasTRANSPORTE;

    /// <summary>
    /// Lists for GeneralOpcionSeleccionada 3; objects added to these are also reparented under
    /// retoActualObj.
    /// </summary>
    public List<GameObject> ListaNodosRETOS;
    public List<GameObject> ListaLineasRETOS;

    public GUIStyle EtiquetasNodosStyle;

    Vector2 MousePosAuxPunto2 = new Vector2(0.0f, 0.0f);

    int cant = -1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Moves every arc touching NumeroNodo to the front of the active arc list, then asks Main to
    /// rebuild its scroll list. Matching arcs are inserted at index 0, so their relative order
    /// reverses, while the other arcs keep their order. Example with node 2 and arcs A(1→2),
    /// B(3→4), C(2→3): A gives [A], B is appended giving [A,B], and C goes to the front giving
    /// [C,A,B].
    /// </summary>
    public void OrdenarListaLineasPorNumeroNodo(int NumeroNodo)
    {
        List<GameObject> tempList = new List<GameObject>();
        List<GameObject> LinesListVariable = null;


        // The option pair must match one of these branches, because the loop below reads the
        // chosen list without a null check.
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                LinesListVariable = lines;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                LinesListVariable = ListaLineasAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                LinesListVariable = ListaLineasTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            LinesListVariable = ListaLineasRETOS;
        }

        foreach (GameObject linea in LinesListVariable)
        {
          // An arc matches when the node is either its start or its end number, so direction plays
          // no part in the ordering.
          if(linea.GetComponent<Linea>().NodoFinalNum == NumeroNodo ||
             linea.GetComponent<Linea>().NodoInicioNum == NumeroNodo )
           {
            // Ordena solo por arcos que contienen ese nodo como inicial o final
            tempList.Insert(0, linea);
           }
           else
           {
            // Inserting at Count is an append, so arcs that do not touch the node stay in their
            // original order.
            tempList.Insert(tempList.Count, linea);
           }
           
        }

        // The field is pointed at the new list rather than the old list being reordered in place,
        // so any other holder of the old list reference still sees the old order.
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
                if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
                {
                    lines = null;
                    lines = tempList;
                }
                else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
                {
                    ListaLineasAgenteVIAJERO = null;
                    ListaLineasAgenteVIAJERO = tempList;
                }
                else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
                {
                    ListaLineasTRANSPORTE = null;
                    ListaLineasTRANSPORTE = tempList;
                }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            ListaLineasRETOS = null;
            ListaLineasRETOS = tempList;
        }

        // Called only after the field swap, so anything Main reads from these fields at that point
        // already has the new order.
        MainInButtom.GetComponent<Main>().DeLinesToScrollLIST();

    }

    /// <summary>
    /// Arms OnGUI for a new arc: it starts the search for a start node and clears the points and
    /// inside-node flags left by an earlier drawing. The call is ignored while another arc is being
    /// drawn or changed.
    /// </summary>
    public void OnClickNewLine()
    {
        if (NohayOtraLineaSiendoCreadoOMovida)
        {
            Punto3CreadoTest = true;

            Punto1CreadoTest = false;
            Punto2CreadoTest = false;

            EstaDentroDelNodo1 = false;
            EstaDentroDelNodo2 = false;

            BuscandoNodo1 = true;
            BuscandoNodo2 = false;

            // Stays false until OnGUI finishes the arc, which blocks repeated clicks from
            // resetting a drawing halfway.
            NohayOtraLineaSiendoCreadoOMovida = false;
        }
    }


    /// <summary>
    /// Puts an existing arc object back into the graph. It takes a fresh number above the active
    /// list's maximum, re-reads positions and node numbers from its two node objects, adds it to
    /// lines, posts a full scroll row and relabels start and end nodes. Both NodoInicio and
    /// NodoFinal must still be set on its Linea.
    /// </summary>
    public void ReincorporarArco(GameObject ArcoReincorporado)
    {
        // The number is taken before the arc is added, so the arc does not count itself. Example:
        // with arcs numbered 1 and 3 present, it becomes arc 4.
        int nume = MaximoNumeroArcoEnLista();
        ArcoReincorporado.GetComponent<Linea>().tagCod = "Linea " + nume;
        ArcoReincorporado.GetComponent<Linea>().NumArco = nume;

        Vector3 posInicial = ArcoReincorporado.GetComponent<Linea>().NodoInicio.transform.position;
        Vector3 posFinal = ArcoReincorporado.GetComponent<Linea>().NodoFinal.transform.position;

        ArcoReincorporado.GetComponent<Linea>().PosPuntoFinal = posFinal;
        ArcoReincorporado.GetComponent<Linea>().PosPuntoInicial = posInicial;

        // Node numbers are copied from the nodes' current NodoNum, so they match any renumbering
        // done since the arc was stored.
        ArcoReincorporado.GetComponent<Linea>().NodoFinalNum = ArcoReincorporado.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum;
        ArcoReincorporado.GetComponent<Linea>().NodoInicioNum = ArcoReincorporado.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum;


        // Both ends use z = -2, the depth every arc in this class is drawn at.
        ArcoReincorporado.GetComponent<LineRenderer>().SetPosition( 0, new Vector3( posInicial.x, posInicial.y, -2) );
        ArcoReincorporado.GetComponent<LineRenderer>().SetPosition( 1, new Vector3( posFinal.x, posFinal.y, -2) );

        lines.Add(ArcoReincorporado);

        // The full row carries capacity, lower bound, cost and flow exactly as the Linea still
        // holds them.
        MainInButtom.GetComponent<Main>().IngresarInfoCOMPLETAArcoEnScrollLIST(ArcoReincorporado.GetComponent<Linea>().NumArco,
            ArcoReincorporado.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum,
            ArcoReincorporado.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum,
            ArcoReincorporado.GetComponent<Linea>().Capacidad,
            ArcoReincorporado.GetComponent<Linea>().CotaInferior,
            ArcoReincorporado.GetComponent<Linea>().Costo,
            ArcoReincorporado.GetComponent<Linea>().Flujo);

        // The restored arc can give a node its first incoming or outgoing arc, so the In/Fi labels
        // are recomputed.
        VerificarNodoInicialYFinales();

    }

    /// <summary>
    /// Restores a node object: moves it to its stored PosBorrado, gives it the next number, rewires
    /// its label and delete button, and registers it in the active node list. It uses
    /// GetComponent&lt;Nodo&gt; without adding one, so the object must still carry its Nodo.
    /// </summary>
    public void ReincoporarNodo( GameObject NodoReincorporado)
    {

        go = NodoReincorporado;

        go.transform.position = NodoReincorporado.GetComponent<Nodo>().PosBorrado;

        // Computed before the node is added, so the node is not counted. Example: with nodes 0, 1
        // and 2 present, it becomes node 3.
        int nume = MaximoNumeroNodoEnLista();

        // Expects a fixed hierarchy. Each child of the node is a canvas, each canvas child has a
        // Text that shows the number, and each child of those has a Button. A missing component
        // there makes GetComponent return null and the access throw.
        foreach (Transform child in go.transform)
        {
            Transform canvas = child;

            foreach (Transform child2 in canvas)
            {
                child2.GetComponent<Text>().text = "" + nume;

                foreach (Transform child3 in child2)
                {
                    // Listeners added by code earlier are removed first so the button does not
                    // pile up BorrarNodo calls. The lambda captures canvas, and canvas.parent is
                    // the node root whose Nodo receives BorrarNodo.
                    child3.GetComponent<Button>().onClick.RemoveAllListeners();

                    child3.GetComponent<Button>().onClick.AddListener(() => canvas.parent.GetComponent<Nodo>().BorrarNodo());

                }
            }
        }

        go.GetComponent<Nodo>().tagCod = "Nodo " + nume;
        go.GetComponent<Nodo>().MainInNodo = MainInButtom;
        go.GetComponent<Nodo>().NodoPrefab = NodoPrefab;
        go.GetComponent<Nodo>().NodoNum = nume;

        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                gos.Add(go);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                ListaNodosAgenteVIAJERO.Add(go);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                ListaNodosTRANSPORTE.Add(go);
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            ListaNodosRETOS.Add(go);
            // In the challenge mode the node is also placed under the current challenge object, so
            // it belongs to that challenge's hierarchy.
            go.transform.parent = MainInButtom.GetComponent<RetosCode>().retoActualRespaldo.GetComponent<retoActual>().retoActualObj.transform;
        }

        // The world position is set once more after the list and parent steps, so the node ends at
        // PosBorrado whichever branch ran.
        go.transform.position = NodoReincorporado.GetComponent<Nodo>().PosBorrado;
    }


    /// <summary>
    /// Creates a numbered node at a given world position without any mouse interaction; otherwise
    /// it does the same setup as OnClickNewNodo and adds no Rigidbody.
    /// </summary>
    public void CrearNodoEnPos(Vector3 NodoPos)
    {
                    
        go = Instantiate(NodoPrefab);

        go.transform.position = NodoPos;
        
        // One above the highest NodoNum in the active list. The first node of an empty list gets
        // 0.
        int nume = MaximoNumeroNodoEnLista();

        foreach (Transform child in go.transform)
        {
            Transform canvas = child;

            foreach (Transform child2 in canvas)
            {
                child2.GetComponent<Text>().text = "" + nume;

                foreach (Transform child3 in child2)
                {
                    child3.GetComponent<Button>().onClick.RemoveAllListeners();

                    child3.GetComponent<Button>().onClick.AddListener(() => canvas.parent.GetComponent<Nodo>().BorrarNodo());

                }
            }
        }

        // Nodo is added after the button wiring. The listener looks the component up only when
        // clicked, so by then it exists.
        go.AddComponent<Nodo>();
        go.GetComponent<Nodo>().tagCod = "Nodo " + nume;
        go.GetComponent<Nodo>().MainInNodo = MainInButtom;
        go.GetComponent<Nodo>().NodoPrefab = NodoPrefab;
        go.GetComponent<Nodo>().NodoNum = nume;

        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                gos.Add(go);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                ListaNodosAgenteVIAJERO.Add(go);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                ListaNodosTRANSPORTE.Add(go);
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            ListaNodosRETOS.Add(go);
            go.transform.parent = MainInButtom.GetComponent<RetosCode>().retoActualRespaldo.GetComponent<retoActual>().retoActualObj.transform;
        }

        // Set again after a possible reparent in the challenge branch, so NodoPos holds in world
        // space.
        go.transform.position = NodoPos;
    }

    /// <summary>
    /// Starts placing a node. The node is created, numbered, wired and registered at once, then
    /// left at the origin with BotonNodoClicked set, so OnGUI drags it with the mouse until a
    /// right-button event drops it.
    /// </summary>
    public void OnClickNewNodo()
    {
        BotonNodoClicked = true;

        go = Instantiate(NodoPrefab);

        // The number is fixed now, before the node is placed, and the node is already in the
        // active list while it is being dragged.
        int nume = MaximoNumeroNodoEnLista();

        foreach (Transform child in go.transform)
        {
            Transform canvas = child;

            foreach (Transform child2 in canvas)
            {
                child2.GetComponent<Text>().text = "" + nume;

                foreach (Transform child3 in child2)
                {
                    child3.GetComponent<Button>().onClick.RemoveAllListeners();

                    child3.GetComponent<Button>().onClick.AddListener(() => canvas.parent.GetComponent<Nodo>().BorrarNodo());

                }
            }
        }

        go.AddComponent<Nodo>();
        go.GetComponent<Nodo>().tagCod = "Nodo " + nume;
        go.GetComponent<Nodo>().MainInNodo = MainInButtom;
        go.GetComponent<Nodo>().NodoPrefab = NodoPrefab;
        go.GetComponent<Nodo>().NodoNum = nume;

        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                gos.Add(go);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                ListaNodosAgenteVIAJERO.Add(go);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                ListaNodosTRANSPORTE.Add(go);
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            ListaNodosRETOS.Add(go);
            go.transform.parent = MainInButtom.GetComponent<RetosCode>().retoActualRespaldo.GetComponent<retoActual>().retoActualObj.transform;
        }

        // Placed at the world origin with z 0; the first GUI event then moves it to the mouse at z
        // -3.
        Vector3 posCamera = new Vector3(0, 0, 0);
        go.transform.position = new Vector3(posCamera.x, posCamera.y, 0);
    }

    /// <summary>
    /// Shifts every node number greater than NumeroNodo down by one, in node numbers, tags and
    /// labels, in arcs' start and end numbers, and in the scroll-list texts. Example with nodes
    /// 0..4 and NumeroNodo 2: nodes 3 and 4 become 2 and 3, arc 1→4 becomes 1→3, and arc 0→2 is
    /// unchanged because only greater numbers move. Arc numbers (NumArco) are not changed.
    /// </summary>
    public void NormalizarNumerosArcos(int NumeroNodo)
    {
        List<GameObject> NodosVariable = null;

        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                NodosVariable = gos;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                NodosVariable = ListaNodosAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                NodosVariable = ListaNodosTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            NodosVariable = ListaNodosRETOS;
        }

        foreach (GameObject nod in NodosVariable)
        {
            int NumeroActual = nod.GetComponent<Nodo>().NodoNum;

            // Only numbers strictly above NumeroNodo change, so the node holding NumeroNodo itself
            // keeps its number.
            if (NumeroActual > NumeroNodo) {
                // Replace swaps the digits inside the tag. Example: "Nodo 3" becomes "Nodo 2" when
                // NumeroActual is 3.
                nod.GetComponent<Nodo>().tagCod = nod.GetComponent<Nodo>().tagCod.Replace("" + NumeroActual, "" + (NumeroActual-1) );

                nod.GetComponent<Nodo>().NodoNum = NumeroActual - 1;
                // Every grandchild Text gets the bare number, so an " In" or " Fi" suffix
                // disappears until VerificarNodoInicialYFinales runs again.
                foreach (Transform child in nod.transform)
                {
                    foreach (Transform child2 in child.transform)
                    {
                        child2.GetComponent<Text>().text = "" + (NumeroActual - 1);
                    }
                }
            }
        }

        //Grupo Lineas
        List<GameObject> LinesVariable = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                LinesVariable = lines;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                LinesVariable = ListaLineasAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                LinesVariable = ListaLineasTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            LinesVariable = ListaLineasRETOS;
        }

        // Start and end are checked separately, so an arc 3→5 with NumeroNodo 2 becomes 2→4.
        foreach (GameObject lin in LinesVariable) {

            if (lin.GetComponent<Linea>().NodoInicioNum > NumeroNodo){
                lin.GetComponent<Linea>().NodoInicioNum = lin.GetComponent<Linea>().NodoInicioNum - 1;
            }

            if (lin.GetComponent<Linea>().NodoFinalNum > NumeroNodo){
                lin.GetComponent<Linea>().NodoFinalNum = lin.GetComponent<Linea>().NodoFinalNum - 1;
            }

        }

        // Each scroll row is searched by child name. Arc rows use TextNodoInicio/TextNodoFinal and
        // are handled by the first loop, and rows with TextNodo1/TextNodo2 by the second.
        Transform contentScroll = MainInButtom.GetComponent<Main>().PanelScroll;
        // Normalizo los numeros dentro de los ElementoScroll (Lineas lineas)
        foreach (Transform child in contentScroll) 
        {
            foreach (Transform child2 in child) 
            {
                if(child2.name == "TextNodoInicio"){ 
                    Text nodoinicioText = child2.GetComponent<Text>();
                    // int.Parse requires these texts to hold plain integers; any other text throws
                    // a FormatException and stops the update partway.
                    int nodoini = int.Parse(nodoinicioText.text); 
                    if(nodoini > NumeroNodo){
                        child2.GetComponent<Text>().text = "" + (nodoini-1);
                    }
                }
                if(child2.name == "TextNodoFinal"){ 
                    Text nodofinalText = child2.GetComponent<Text>();
                    int nodofin = int.Parse(nodofinalText.text); 
                    if(nodofin > NumeroNodo){
                        child2.GetComponent<Text>().text = "" + (nodofin-1);
                    }
                }
            }    
        }

        // Normalizo los numeros dentro de los ElementoScroll (Nodos Solamente)
        foreach (Transform child in contentScroll) 
        {
            foreach (Transform child2 in child) 
            {
                // Same decrement as above, applied to rows whose texts are named TextNodo1 and
                // TextNodo2.
                if(child2.name == "TextNodo1"){ 
                    Text nodoinicioText = child2.GetComponent<Text>();
                    int nodoini = int.Parse(nodoinicioText.text); 
                    if(nodoini > NumeroNodo){
                        child2.GetComponent<Text>().text = "" + (nodoini-1);
                    }
                }
                if(child2.name == "TextNodo2"){ 
                    Text nodofinalText = child2.GetComponent<Text>();
                    int nodofin = int.Parse(nodofinalText.text); 
                    if(nodofin > NumeroNodo){
                        child2.GetComponent<Text>().text = "" + (nodofin-1);
                    }
                }
            }    
        }

    }



    // Se usa para saber que nodo está en el cual dejo el click para despues posicionar la linea en un nodo especifico
    public bool BuscandoNodoDondeElMouseEstaAdentro()
    {
        // Returns true when any node in the active list reports EstaAdentro, and stores that node
        // as Nodo1Encontrado or Nodo2Encontrado depending on which search flag is set. The loop
        // does not stop at the first hit, so if several nodes report inside, the last one in list
        // order is stored.
        bool Res = false;

        List<GameObject> NodosVariable = null;

        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                NodosVariable = gos;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                NodosVariable = ListaNodosAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                NodosVariable = ListaNodosTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            NodosVariable = ListaNodosRETOS;
        }

        for (int i = 0; i < NodosVariable.Count; i++)
        {
            if (NodosVariable[i].GetComponent<Nodo>().EstaAdentro == true)
            {
                Res = true;
                // Searching for the start node takes precedence. If neither flag is set, the
                // method still returns true but stores nothing.
                if (BuscandoNodo1)
                {
                 Nodo1Encontrado = NodosVariable[i];
                }
                else
                if(BuscandoNodo2)
                {
                    Nodo2Encontrado = NodosVariable[i];
                }

            }

        }

        return Res;
    }


    /// <summary>
    /// Next free node number: the highest NodoNum in the active list plus one. Starting from -1
    /// makes an empty list give 0. Example: nodes 0, 1 and 4 give 5. Numbers below the maximum that
    /// were freed are not reused.
    /// </summary>
    int MaximoNumeroNodoEnLista()
    {
        int nume = -1;


        List<GameObject> NodosVariable = null;

        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                NodosVariable = gos;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                NodosVariable = ListaNodosAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                NodosVariable = ListaNodosTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            NodosVariable = ListaNodosRETOS;
        }
       
        foreach (GameObject entry in NodosVariable)
        {
            if (nume < entry.GetComponent<Nodo>().NodoNum){
                nume = entry.GetComponent<Nodo>().NodoNum;
            }
        }

        nume++;
        return nume;
    }

    /// <summary>
    /// Next arc number: the highest NumArco plus one. Starting from 0 makes an empty list give 1,
    /// and arcs with NumArco 2 and 5 give 6.
    /// </summary>
    int MaximoNumeroArcoEnLista()
    {
        int nume = 0;


        List<GameObject> LinesVariable = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                LinesVariable = lines;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                LinesVariable = ListaLineasAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                LinesVariable = ListaLineasTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            LinesVariable = ListaLineasRETOS;
        }

        foreach (GameObject entry in LinesVariable)
        {
            if (nume < entry.GetComponent<Linea>().NumArco)
            {
                nume = entry.GetComponent<Linea>().NumArco;
            }
        }

        nume++;
        return nume;
    }

    /// <summary>
    /// Counts up from 1 in a single pass in list order, moving past a number whenever the current
    /// node holds it. Example: nodes numbered 1, 2 and 3 in that order give 4, and a list without
    /// node 1 gives 1. Each step up is also printed to the console.
    /// </summary>
    int ObtenerNumeroParaNuevoNodo()
    {
        int Result = 1;

        List<GameObject> NodosVariable = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                NodosVariable = gos;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                NodosVariable = ListaNodosAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                NodosVariable = ListaNodosTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            NodosVariable = ListaNodosRETOS;
        }

        foreach (GameObject entry in NodosVariable)
        {
            if (entry.GetComponent<Nodo>().NodoNum == Result)
            {
                Result++;
                MonoBehaviour.print("Numero Nodo: " + Result);
            }
        }

        return Result;
    }

    void CrearEtiquetasConNumerosDeLosNodos()
    {
        List<GameObject> NodosVariable = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                NodosVariable = gos;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                NodosVariable = ListaNodosAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                NodosVariable = ListaNodosTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            NodosVariable = ListaNodosRETOS;
        }



        foreach (GameObject nodoAux in NodosVariable)
        {
            Vector2 nodoPos = Camera.main.WorldToScreenPoint(new Vector3(nodoAux.transform.position.x, nodoAux.transform.position.y, -3));
        }

    }

    /// <summary>
    /// Marks each node of the active list by its arcs, ignoring arcs flagged EsdeRetorno. With no
    /// incoming arc (but some outgoing) the label gets " In" and EsNodoInicial is set. With no
    /// outgoing arc (but some incoming) it gets " Fi" and EsNodoFinal is set. A node with both or
    /// neither keeps a plain number and both flags false. Example with arcs 1→2 and 2→3: "1 In",
    /// "2", "3 Fi", and an isolated node 4 shows "4".
    /// </summary>
    public void VerificarNodoInicialYFinales()
    {
        bool NodoInicial = false;
        bool NodoFinal = false;

        List<GameObject> NodosVariable = null;

        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                NodosVariable = gos;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                NodosVariable = ListaNodosAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                NodosVariable = ListaNodosTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            NodosVariable = ListaNodosRETOS;
        }
        
        foreach (GameObject nodoAux in NodosVariable)
        {
            int auxval = nodoAux.GetComponent<Nodo>().NodoNum;
            // Each flag is the negation of one search over the arc list, so each node costs two
            // full passes over the arcs at most.
            NodoInicial = !TieneAlmenosUnArcoQueEntraAEl(auxval);
            NodoFinal = !TieneAlmenosUnArcoQueSaleDeEl(auxval);

            // Si no tiene lineas entrantes o salientes
            if (NodoFinal && NodoInicial) {
                // Es Autonomo
                foreach (Transform child in nodoAux.transform)
                {
                    foreach (Transform child2 in child)
                    {
                        // A node with no counted arcs at all falls here first, so it is not
                        // labelled both In and Fi.
                        child2.GetComponent<Text>().text = "" + auxval;
                        nodoAux.GetComponent<Nodo>().EsNodoInicial = false;
                        nodoAux.GetComponent<Nodo>().EsNodoFinal = false;

                    }
                }

            }
            // Si tiene lineas que salen de él y ninguna que entre a él (opcion in)
            else if(NodoInicial){
                // Es Nodo Inicio

                foreach (Transform child in nodoAux.transform)
                {
                    foreach (Transform child2 in child)
                    {
                        // Reached only when the node has outgoing arcs but no incoming ones,
                        // because the all-empty case was taken above.
                        child2.GetComponent<Text>().text = "" + auxval + " In";
                        nodoAux.GetComponent<Nodo>().EsNodoInicial = true;
                        nodoAux.GetComponent<Nodo>().EsNodoFinal = false;

                    }
                }
            }
            // Si tiene lineas que entran a él y ninguna que salga de él (opcion out)
            else if(NodoFinal){

                foreach (Transform child in nodoAux.transform)
                {
                    foreach (Transform child2 in child)
                    {
                        // Reached only when the node has incoming arcs but no outgoing ones.
                        child2.GetComponent<Text>().text = "" + auxval + " Fi";
                        nodoAux.GetComponent<Nodo>().EsNodoInicial = false;
                        nodoAux.GetComponent<Nodo>().EsNodoFinal = true;

                    }
                }

            }
            else{

                foreach (Transform child in nodoAux.transform)
                {
                    foreach (Transform child2 in child)
                    {
                        // Node with both incoming and outgoing arcs: an inner node of the graph,
                        // plain label.
                        child2.GetComponent<Text>().text = "" + auxval;
                        nodoAux.GetComponent<Nodo>().EsNodoInicial = false;
                        nodoAux.GetComponent<Nodo>().EsNodoFinal = false;

                    }
                }

            }

        }


    }


    /// <summary>
    /// Despite the parameter name, NumArco is compared with each arc's start node number, so this
    /// answers whether the node has an outgoing arc. Arcs flagged EsdeRetorno never count, and an
    /// empty list gives false.
    /// </summary>
    public bool TieneAlmenosUnArcoQueSaleDeEl(int NumArco)
    {
        bool Result = false;
        List<GameObject> LinesVariable = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                LinesVariable = lines;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                LinesVariable = ListaLineasAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                LinesVariable = ListaLineasTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            LinesVariable = ListaLineasRETOS;
        }

        foreach (GameObject lineAux in LinesVariable)
        {
            // Stops at the first match, since one is enough.
            if (lineAux.GetComponent<Linea>().NodoInicioNum == NumArco && lineAux.GetComponent<Linea>().EsdeRetorno == false)
            {
                Result = true;
                break;
            }
        }

        return Result;
    }


    /// <summary>
    /// Same search as above, but it compares the arc's end node number, so it answers whether the
    /// node has an incoming arc. Arcs flagged EsdeRetorno are ignored.
    /// </summary>
    public bool TieneAlmenosUnArcoQueEntraAEl(int NumArco)
    {
        bool Result = false;

        List<GameObject> LinesVariable = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                LinesVariable = lines;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                LinesVariable = ListaLineasAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                LinesVariable = ListaLineasTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            LinesVariable = ListaLineasRETOS;
        }

        foreach (GameObject lineAux in LinesVariable)
        {
            if (lineAux.GetComponent<Linea>().NodoFinalNum == NumArco && lineAux.GetComponent<Linea>().EsdeRetorno == false)
            {
                Result = true;
                break;
            }
        }

        return Result;
    }

    /// <summary>
    /// Asks Main to delete the first arc in the active list that is flagged EsdeRetorno; any later
    /// ones stay.
    /// </summary>
    public void EliminarArcoRetorno()
    {

        List<GameObject> LinesVariableTemp = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                LinesVariableTemp = lines;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                LinesVariableTemp = ListaLineasAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                LinesVariableTemp = ListaLineasTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            LinesVariableTemp = ListaLineasRETOS;
        }

        foreach (GameObject lineAux in LinesVariableTemp)
        {
            if (lineAux.GetComponent<Linea>().EsdeRetorno == true)
            {
                // The break follows this call at once, so enumeration never resumes over the list
                // if EliminarArcoDadoGOLinea changes it; a List<T> enumerator throws on the next
                // step after its list is modified.
                MainInButtom.GetComponent<Main>().EliminarArcoDadoGOLinea(lineAux);
                break;
            }
        }

    }


    /// <summary>
    /// Returns the first arc in the active list flagged EsdeRetorno, or null when there is none.
    /// </summary>
    public GameObject buscarArcoRetorno()
    {
        GameObject Result = null;
        List<GameObject> LinesVariableTemp = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                LinesVariableTemp = lines;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                LinesVariableTemp = ListaLineasAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                LinesVariableTemp = ListaLineasTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            LinesVariableTemp = ListaLineasRETOS;
        }

        foreach (GameObject lineAux in LinesVariableTemp)
        {
            if (lineAux.GetComponent<Linea>().EsdeRetorno == true)
            {
                Result = lineAux;
                break;
            }
        }

        return Result;
    }


    /// <summary>
    /// Builds a return arc from NodoInicial to NodoFinal after deleting any earlier one through
    /// EliminarArcoRetorno. Note that the parameters come end first. The arc is flagged EsdeRetorno
    /// with Capacidad 999, added to the active list, and sent to Main as a short row of arc number
    /// and node numbers. Both node numbers must exist, because the node lookups are dereferenced
    /// without checks.
    /// </summary>
    public void CrearArcoRetorno(int NodoFinal, int NodoInicial)
    {
        EliminarArcoRetorno();
        // A fresh GameObject replaces goLines, so the field afterwards refers to the return arc,
        // not to any arc drawn earlier.
        goLines = new GameObject();
        goLines.AddComponent<Linea>();
        goLines.GetComponent<Linea>().MainInLinea = MainInButtom;
        lineRenderer = goLines.AddComponent<LineRenderer>();

        // The arc object is scaled down so its centre sprite and collider stay small.
        goLines.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);

        // The Rigidbody is kinematic with gravity off, so physics never moves the arc object.
        goLines.AddComponent<SphereCollider>();
        goLines.AddComponent<Rigidbody>();
        goLines.GetComponent<Rigidbody>().useGravity = false;
        goLines.GetComponent<Rigidbody>().isKinematic = true;
        goLines.AddComponent<SpriteRenderer>();
        goLines.GetComponent<SpriteRenderer>().sprite = CentroArcoSprite;
        // Two vertices, start and end. Width tapers from 0.006 at the start node to 0.4 at the end
        // node, which shows the direction.
        lineRenderer.SetVertexCount(2);
        lineRenderer.material = MaterialLinea;
        lineRenderer.SetWidth(0.006f, 0.4f);
        lineRenderer.SetColors(Color.yellow, Color.yellow);

        // Para asignarle el numero al arco primero obtenemos el maximo numero de arco en la lista
        int numeroArco = MaximoNumeroArcoEnLista();

        // Se buscan ambos nodos segun su numero
        GameObject Nodo1Encontrado = BuscarNodo(NodoInicial);
        // These locals hide the fields of the same names, so the interactive drawing state in
        // Nodo1Encontrado and Nodo2Encontrado is left untouched.
        GameObject Nodo2Encontrado = BuscarNodo(NodoFinal);

        // Obtenemos la posicion de ambos nodos
        Vector3 posInicioPInicial = new Vector3(Nodo1Encontrado.transform.position.x, Nodo1Encontrado.transform.position.y, -2.0f);
        // Stored end points use z = -2 like the rendered line.
        Vector3 posInicioPFinal = new Vector3(Nodo2Encontrado.transform.position.x, Nodo2Encontrado.transform.position.y, -2.0f);

        // Esto es para que la linea se posicione entre ambos nodos para borrar borde
        lineRenderer.SetPosition(0, new Vector3(Nodo1Encontrado.transform.position.x, Nodo1Encontrado.transform.position.y, -2));
        lineRenderer.SetPosition(1, new Vector3(Nodo2Encontrado.transform.position.x, Nodo2Encontrado.transform.position.y, -2));

        goLines.GetComponent<Linea>().NodoInicio = Nodo1Encontrado;
        goLines.GetComponent<Linea>().NodoFinal = Nodo2Encontrado;

        goLines.GetComponent<Linea>().NodoInicioNum = NodoInicial;
        goLines.GetComponent<Linea>().NodoFinalNum = NodoFinal;

        goLines.GetComponent<Linea>().PosPuntoInicial = posInicioPInicial;
        goLines.GetComponent<Linea>().PosPuntoFinal = posInicioPFinal;

        goLines.GetComponent<Linea>().NumArco = numeroArco;

        // The flag keeps this arc out of the In/Fi checks and lets buscarArcoRetorno and
        // EliminarArcoRetorno find it.
        goLines.GetComponent<Linea>().EsdeRetorno = true;

        goLines.GetComponent<Linea>().Capacidad = 999;

        // Aumentar el acceso por los numeros de arco
        goLines.GetComponent<Linea>().tagCod = "Linea " + numeroArco;

        // Una vez creado el arco lo añado a la lista
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            // In the challenge mode the arc is also reparented under the current challenge object.
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                lines.Add(goLines);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                ListaLineasAgenteVIAJERO.Add(goLines);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                ListaLineasTRANSPORTE.Add(goLines);
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            ListaLineasRETOS.Add(goLines);
            goLines.transform.parent = MainInButtom.GetComponent<RetosCode>().retoActualRespaldo.GetComponent<retoActual>().retoActualObj.transform;
        }
        

        // The short row form is used here, with no capacity, cost or flow columns.
        MainInButtom.GetComponent<Main>().IngresarInfoArcoEnScrollLIST(goLines.GetComponent<Linea>().NumArco,
                                                                       goLines.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum,
                                                                       goLines.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum);
    }

    // Crea un Arco dado que se conocen ambos nodos
    public void CrearArcoDadoLosNodosInicioYFinal(int NodoFinal, int NodoInicial)
    {
        // Builds an arc from NodoInicial to NodoFinal (parameters come end first) with constant
        // width 0.4 and Capacidad 25, and flags it EsdeRetorno, so the In/Fi checks ignore it.
        // After adding it to the active list, it posts a row whose form depends on the mode. Both
        // node numbers must exist in the active list.
        goLines = new GameObject();
        goLines.AddComponent<Linea>();
        goLines.GetComponent<Linea>().MainInLinea = MainInButtom;
        lineRenderer = goLines.AddComponent<LineRenderer>();

        goLines.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);

        goLines.AddComponent<SphereCollider>();
        goLines.AddComponent<Rigidbody>();
        goLines.GetComponent<Rigidbody>().useGravity = false;
        goLines.GetComponent<Rigidbody>().isKinematic = true;
        goLines.AddComponent<SpriteRenderer>();
        goLines.GetComponent<SpriteRenderer>().sprite = CentroArcoSprite;
        lineRenderer.SetVertexCount(2);
        lineRenderer.material = MaterialLinea;
        lineRenderer.SetWidth(0.4f, 0.4f);
        lineRenderer.SetColors(Color.yellow, Color.yellow);

        // Para asignarle el numero al arco primero obtenemos el maximo numero de arco en la lista
        int numeroArco = MaximoNumeroArcoEnLista();

        // Se buscan ambos nodos segun su numero
        GameObject Nodo1Encontrado = BuscarNodo(NodoInicial);
        // BuscarNodo returns null for an unknown number, and the position reads below would then
        // throw.
        GameObject Nodo2Encontrado = BuscarNodo(NodoFinal);

        // Obtenemos la posicion de ambos nodos
        Vector3 posInicioPInicial = new Vector3(Nodo1Encontrado.transform.position.x, Nodo1Encontrado.transform.position.y, -2.0f);
        Vector3 posInicioPFinal = new Vector3(Nodo2Encontrado.transform.position.x, Nodo2Encontrado.transform.position.y, -2.0f);

        // Esto es para que la linea se posicione entre ambos nodos para borrar borde
        lineRenderer.SetPosition(0, new Vector3(Nodo1Encontrado.transform.position.x, Nodo1Encontrado.transform.position.y, -2));
        lineRenderer.SetPosition(1, new Vector3(Nodo2Encontrado.transform.position.x, Nodo2Encontrado.transform.position.y, -2));

        goLines.GetComponent<Linea>().NodoInicio = Nodo1Encontrado;
        goLines.GetComponent<Linea>().NodoFinal = Nodo2Encontrado;

        goLines.GetComponent<Linea>().NodoInicioNum = NodoInicial;
        goLines.GetComponent<Linea>().NodoFinalNum = NodoFinal;

        goLines.GetComponent<Linea>().PosPuntoInicial = posInicioPInicial;
        goLines.GetComponent<Linea>().PosPuntoFinal = posInicioPFinal;

        goLines.GetComponent<Linea>().NumArco = numeroArco;

        goLines.GetComponent<Linea>().EsdeRetorno = true;

        goLines.GetComponent<Linea>().Capacidad = 25;

        goLines.GetComponent<Linea>().tagCod = "Linea " + numeroArco;

        // Una vez creado el arco lo añado a la lista
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            // Calculator option 1 gets the full row with capacity, lower bound, cost and flow.
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                lines.Add(goLines);

                MainInButtom.GetComponent<Main>().IngresarInfoCOMPLETAArcoEnScrollLIST(goLines.GetComponent<Linea>().NumArco,
                                                                            goLines.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum,
                                                                            goLines.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum,
                                                                            goLines.GetComponent<Linea>().Capacidad,
                                                                            goLines.GetComponent<Linea>().CotaInferior,
                                                                            goLines.GetComponent<Linea>().Costo,
                                                                            goLines.GetComponent<Linea>().Flujo);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                // With more than four nodes, the new arc and every existing arc of this mode are
                // deactivated. Example: after a fifth node is added, Count is 5, so all arcs are
                // hidden while they stay in the list.
                if (ListaNodosAgenteVIAJERO.Count > 4)
                {
                    goLines.SetActive(false);

                    foreach (GameObject entry in ListaLineasAgenteVIAJERO)
                    {
                        entry.SetActive(false);
                    }
                }

                ListaLineasAgenteVIAJERO.Add(goLines);

                // Any stored path is cleared because the arc set has changed; the row sent
                // afterwards carries only number, end points and cost.
                MainInButtom.GetComponent<AgenteViajeroCalculadora>().ListaArcosCamino.Clear();

                MainInButtom.GetComponent<Main>().IngresarInfoArcoEnScrollLIStAGENTEviajero(goLines.GetComponent<Linea>().NumArco,
                                                                                            goLines.GetComponent<Linea>().NodoInicioNum,
                                                                                            goLines.GetComponent<Linea>().NodoFinalNum,
                                                                                            goLines.GetComponent<Linea>().Costo);
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                ListaLineasTRANSPORTE.Add(goLines);

                MainInButtom.GetComponent<Main>().IngresarInfoCOMPLETAArcoEnScrollLIST(goLines.GetComponent<Linea>().NumArco,
                                                                           goLines.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum,
                                                                           goLines.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum,
                                                                           goLines.GetComponent<Linea>().Capacidad,
                                                                           goLines.GetComponent<Linea>().CotaInferior,
                                                                           goLines.GetComponent<Linea>().Costo,
                                                                           goLines.GetComponent<Linea>().Flujo);
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            // The challenge mode reparents the arc under the current challenge object and posts a
            // full row.
            ListaLineasRETOS.Add(goLines);
            goLines.transform.parent = MainInButtom.GetComponent<RetosCode>().retoActualRespaldo.GetComponent<retoActual>().retoActualObj.transform;


            MainInButtom.GetComponent<Main>().IngresarInfoCOMPLETAArcoEnScrollLIST(goLines.GetComponent<Linea>().NumArco,
                                                                           goLines.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum,
                                                                           goLines.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum,
                                                                           goLines.GetComponent<Linea>().Capacidad,
                                                                           goLines.GetComponent<Linea>().CotaInferior,
                                                                           goLines.GetComponent<Linea>().Costo,
                                                                           goLines.GetComponent<Linea>().Flujo);
        }
        
    }


    /// <summary>
    /// Linear search of the active node list by NodoNum. It returns the first match, or null when
    /// no node has that number.
    /// </summary>
    public GameObject BuscarNodo(int numeroNodo)
    {
        GameObject Res = null;

        List<GameObject> NodosVariable = null;
        if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                NodosVariable = gos;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                NodosVariable = ListaNodosAgenteVIAJERO;
            }
            else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                NodosVariable = ListaNodosTRANSPORTE;
            }
        }
        else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            NodosVariable = ListaNodosRETOS;
        }

        foreach (GameObject nodoAux in NodosVariable)
        {
            if (numeroNodo == nodoAux.GetComponent<Nodo>().NodoNum)
            {
                Res = nodoAux;
                break;
            }
        }

        return Res;
    }

    /// <summary>
    /// Starts moving the end of an existing arc. Flags are set as if the start point were already
    /// placed and the mouse already inside a node, so OnGUI skips the start search, the loose end
    /// follows the mouse at once, and the next valid right-button event reattaches it.
    /// </summary>
    public void IniciarBusquedaNodo2CambiarArco( GameObject Arco )
    { // Se llama desde el boton cambiar nodo2 del arco

        goLines = Arco;
        // Makes OnGUI keep the arc's number and tag when the change finishes.
        NoEsReubicarcion = false;

        // OnGUI moves this renderer's end vertex, so it must be the edited arc's own renderer.
        lineRenderer = goLines.GetComponent<LineRenderer>();

        // Para tener nodo1 para asegurar que la linea tenga segmentos conectados entre devuelta los dos nodos nodos
        Nodo1Encontrado = Arco.GetComponent<Linea>().NodoInicio;

        // Nodo1Encontrado is the arc's fixed start, so the finish check can refuse an end on the
        // same node.
        BuscandoNodo1 = false;
        BuscandoNodo2 = true;
        EstaDentroDelNodo1 = false;
        // Already true, so the end follows the mouse without first waiting for the mouse to enter
        // a node.
        EstaDentroDelNodo2 = true;

        Punto1CreadoTest = true;
        Punto2CreadoTest = false;
        Punto3CreadoTest = true;

        // Until another node is found, the current end node counts as the found one; the finish
        // check requires a node whose tagCod differs from the start's.
        Nodo2Encontrado = Arco.GetComponent<Linea>().NodoFinal;

        // Blocks OnClickNewLine until this change finishes.
        NohayOtraLineaSiendoCreadoOMovida = false;

    }


    /// <summary>
    /// For a newly placed node, calls CrearArcoDadoLosNodosInicioYFinal once for every other node
    /// in the active list. Because that method takes the end first, each arc runs from the existing
    /// node to the new node. Example: with three nodes including the new one, two arcs are made.
    /// </summary>
    public void CrearArcosDobleDireccionEntreNodoCreadoYNodosExistentesAGENTE_VIAJERO( GameObject NodoCreado ) // Esto solo en CalculadoraViajeroSelected
    {

       List<GameObject> Nodos = null;
       if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
       {
        if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
        {
           Nodos = gos;
        }
        else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3) 
        {
           Nodos = ListaNodosAgenteVIAJERO;
        }
        else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
        {
          Nodos = ListaNodosTRANSPORTE;
        }
       }
       else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
       {
        Nodos = ListaNodosRETOS;
       }
       

        // Nothing is built unless the list holds at least one node besides the new one.
        if (Nodos != null && Nodos.Count > 1)
        {
            foreach (GameObject nodoAux in Nodos)
            {
                // Nodes are told apart by NodoNum, so the new node itself is skipped.
                if (nodoAux.GetComponent<Nodo>().NodoNum != NodoCreado.GetComponent<Nodo>().NodoNum)
                {
                    CrearArcoDadoLosNodosInicioYFinal(NodoCreado.GetComponent<Nodo>().NodoNum, nodoAux.GetComponent<Nodo>().NodoNum);
                }
            }
        }
    }

    // OnGui is called for rendering and handling GUI events.
    void OnGUI()
    {

        // Si el boton presionado es el derecho(nueva linea/puntos)
        if (BuscandoNodo1)
        {
            // OnGUI runs once for each GUI event, so these checks repeat several times a frame.
            // The states run in order: start search, first right-button event on a node, end
            // search, the loose end following the mouse, then a right-button event on a different
            // node finishes. EstaDentroDelNodo1 stays true once set until the line starts or
            // OnClickNewLine resets it.
            if (BuscandoNodoDondeElMouseEstaAdentro())
            {
                EstaDentroDelNodo1 = true;
            }
        }

        // Presiona por primera vez el clic derecho cuando no se a creado el punto 1
        if (Event.current.button == 1 && !Punto1CreadoTest && Punto3CreadoTest)
        {
            // Only Event.current.button is tested, so any GUI event that carries the right button
            // can start the line.
            if (EstaDentroDelNodo1)
            {
                Punto1CreadoTest = true;

                MousePosAuxPunto2 = Event.current.mousePosition;

                // The mouse world point is taken at z 0 and then set to z 0 again; the line itself
                // is drawn at z -2.
                Vector3 Press = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));


                Press.Set(Press.x, Press.y, 0);

                // Built the same way as the arcs in the Crear methods, except that no number is
                // assigned yet; that happens on finish.
                goLines = new GameObject();
                goLines.AddComponent<Linea>();
                goLines.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);

                goLines.AddComponent<SphereCollider>();
                goLines.AddComponent<Rigidbody>();
                goLines.GetComponent<Rigidbody>().useGravity = false;
                goLines.GetComponent<Rigidbody>().isKinematic = true;
                goLines.AddComponent<SpriteRenderer>();
                goLines.GetComponent<SpriteRenderer>().sprite = CentroArcoSprite;

                goLines.GetComponent<Linea>().MainInLinea = MainInButtom;

                lineRenderer = goLines.AddComponent<LineRenderer>();
                lineRenderer.SetVertexCount(2);
                lineRenderer.material = MaterialLinea;
                // Tapered width from 0.006 at the start node to 0.4 at the loose end.
                lineRenderer.SetWidth(0.006f, 0.4f);
                lineRenderer.SetColors(Color.yellow, Color.yellow);
                // The start snaps to the node centre, while the end starts at the mouse point.
                lineRenderer.SetPosition(0, new Vector3(Nodo1Encontrado.transform.position.x, Nodo1Encontrado.transform.position.y, -2));
                lineRenderer.SetPosition(1, new Vector3(Press.x, Press.y, -2));
                goLines.GetComponent<Linea>().NodoInicio = Nodo1Encontrado;
                goLines.GetComponent<Linea>().PosPuntoInicial = new Vector3(Nodo1Encontrado.transform.position.x, Nodo1Encontrado.transform.position.y, -2);

                // The start search ends here, so later events look only for the end node.
                BuscandoNodo2 = true;
                BuscandoNodo1 = false;
                EstaDentroDelNodo1 = false;
            }
        }

        // Cuando se busque un nodo2 (nodo final)
        if (BuscandoNodo2)
        {
            // Once a node has been found under the mouse, this stays true until the arc finishes.
            if (BuscandoNodoDondeElMouseEstaAdentro())
            {
                EstaDentroDelNodo2 = true;
            }
        }

        // Es para que mientras se mueva la linea luego de creado un punto1 se vaya cambiando hasta la pos del mouse 
        if (Punto1CreadoTest && !Punto2CreadoTest && Punto3CreadoTest && EstaDentroDelNodo2)
        {

            // Recomputed on each event, so the loose end tracks the mouse until the end is fixed.
            Vector3 Press = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -2.0f));


            Press.Set(Press.x, Press.y, -2);

            MousePosAuxPunto2 = Event.current.mousePosition;

            lineRenderer.SetPosition(1, new Vector3(Press.x, Press.y, -2));

        }

        // Crea un arco entre el nodo1 y nodo2
        if (Event.current.button == 1 && !Punto2CreadoTest && Punto3CreadoTest && Punto1CreadoTest 
            && EstaDentroDelNodo2 && ( !Nodo1Encontrado.GetComponent<Nodo>().tagCod.Equals(Nodo2Encontrado.GetComponent<Nodo>().tagCod) ) )
        {

                // Posiciona la linea entre los nodos
                lineRenderer.SetPosition(1, new Vector3(Nodo2Encontrado.transform.position.x, Nodo2Encontrado.transform.position.y, -2));

                // Punto 2 se ha creado

                Punto2CreadoTest = true;
                // This branch requires a right-button event, an active drawing with its start
                // placed and end not yet fixed, a found end node, and a tagCod different from the
                // start's, so an arc cannot end on its own start node. The end vertex has just
                // been snapped to the end node's centre.
                EstaDentroDelNodo2 = false;
                BuscandoNodo2 = false;

                // New arcs take the next arc number; an edited arc keeps its own.
                if (NoEsReubicarcion)
                { // Es decir es un arco nuevo no uno nodo2 cambiado

                    int nume = MaximoNumeroArcoEnLista();
                    goLines.GetComponent<Linea>().tagCod = "Linea " + nume;
                    goLines.GetComponent<Linea>().NumArco = nume;
                }

                // Una vez creado el arco lo añado a la lista
                if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
                {
                // Only calculator options 1 and 2 and the challenge mode add the finished arc to a
                // list in this branch.
                if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
                 {
                  lines.Add(goLines);
                 }
                 else if (MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
                 {
                  ListaLineasTRANSPORTE.Add(goLines);
                 }
                }
                else if (MainInButtom.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
                {
                    ListaLineasRETOS.Add(goLines);
                    goLines.transform.parent = MainInButtom.GetComponent<RetosCode>().retoActualRespaldo.GetComponent<retoActual>().retoActualObj.transform;
                }
           

                // Start and end objects are set before the found-node fields are cleared, since
                // the fields are the only source.
                goLines.GetComponent<Linea>().NodoFinal = Nodo2Encontrado;
                goLines.GetComponent<Linea>().PosPuntoFinal = new Vector3(Nodo2Encontrado.transform.position.x, Nodo2Encontrado.transform.position.y, -2);

                // Cleared so the next drawing cannot pick up these nodes by accident.
                Nodo2Encontrado = null;
                Nodo1Encontrado = null;

                // Finished arcs get capacity 25, and their node numbers are copied from the
                // connected nodes.
                goLines.GetComponent<Linea>().Capacidad = 25;
                goLines.GetComponent<Linea>().NodoInicioNum = goLines.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum;
                goLines.GetComponent<Linea>().NodoFinalNum = goLines.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum;




                // The full scroll row is posted after every field it reads has been set.
                MainInButtom.GetComponent<Main>().IngresarInfoCOMPLETAArcoEnScrollLIST(goLines.GetComponent<Linea>().NumArco,
                                                                                       goLines.GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().NodoNum,
                                                                                       goLines.GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().NodoNum,
                                                                                       goLines.GetComponent<Linea>().Capacidad,
                                                                                       goLines.GetComponent<Linea>().CotaInferior,
                                                                                       goLines.GetComponent<Linea>().Costo,
                                                                                       goLines.GetComponent<Linea>().Flujo);

                // Moves the arc object, which holds the centre sprite and collider, to the
                // midpoint of its two ends.
                goLines.GetComponent<Linea>().UbicarGameObjectEnElCentroDelArco();

                // Relabels In/Fi nodes, since the new arc changes incoming and outgoing counts.
                VerificarNodoInicialYFinales();

                MainInButtom.GetComponent<Main>().ActualizarPosArcosConMovimientoDeNodos();

                // Both guards are reset last, so the next drawing starts as a new arc and
                // OnClickNewLine works again.
                NoEsReubicarcion = true;

                NohayOtraLineaSiendoCreadoOMovida = true;

           }

        // Crear Nodo
        if (BotonNodoClicked)
        {
            // The pending node follows the mouse at z -3.
            Vector3 Press = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -3.0f)); // posicion de mouse en vez de de la camara
            Press.Set(Press.x, Press.y, -3);

            go.transform.position = Press;


            // The node is dropped on any GUI event carrying the right button, at the position set
            // just above.
            if (Event.current.button == 1)
            {

                // Each dropped node gets a kinematic Rigidbody with gravity off, so physics never
                // moves it.
                go.AddComponent<Rigidbody>();
                Rigidbody goC = go.GetComponent<Rigidbody>();
                goC.useGravity = false;
                goC.isKinematic = true;

                // Cleared before the auto-arcs are built, so later events stop moving the node.
                BotonNodoClicked = false;

                // Si es el tipo de calculadora Agente Viajero debe crear arcos autimaticamente 2 direcciones a ambos nodos existentes
                if ( MainInButtom.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3 ){
                    // Only CaluladoraOpcionSeleccionada is checked here, so value 3 builds arcs
                    // from every other node to the new one whatever GeneralOpcionSeleccionada
                    // holds.
                    CrearArcosDobleDireccionEntreNodoCreadoYNodosExistentesAGENTE_VIAJERO( go );

                }
            }
        }



    }
}
