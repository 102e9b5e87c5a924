/*
 * Solves a flow problem on arcs read from scene lines. It balances flow at the nodes, removes
 * bound violations one arc at a time, then cancels negative-cost cycles in a residual network, and
 * finally writes the flows back to the lines. In that network the sink-to-source return arc is
 * priced below minus the sum of the other costs. IniciarResolucionProblemaDeFlujos runs these
 * phases in order; they copy ArcosMatConPyS into working lists and copy flows back by arc ends.
 * Paths and cycles come from Dantzig matrices that EncontrarNodosFinalEInicial sizes first.
 * Snapshots in ListaPasos let NEXTStep and PrevStep replay each stage.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CalcularFlujoFactible : MonoBehaviour
{
    /// <summary>
    /// Shown together with textError whenever a check or phase fails; Start and AceptarError hide
    /// it again.
    /// </summary>
    public Transform panelError;
    public Text textError;

    /// <summary>
    /// Its Main component supplies CaluladoraOpcionSeleccionada and GeneralOpcionSeleccionada,
    /// which decide which buttom list of lines and nodes each method reads.
    /// </summary>
    public GameObject MainInFlujoFactible;
    /// <summary>
    /// Its buttom component holds the lists of line and node GameObjects and is asked for the
    /// return arc through buscarArcoRetorno and CrearArcoRetorno.
    /// </summary>
    public GameObject ButtomInFlujoFactible;

    /// <summary>
    /// Set by EncontrarNodosFinalEInicial to the size of the node list. It sizes every matrix, and
    /// node numbers serve directly as matrix and array indices, so they are expected to run from 0
    /// to NumeroNodos - 1.
    /// </summary>
    public int NumeroNodos;
    public int NodoFinal;
    public int NodoInicial;

    /// <summary>
    /// Direct arc cost for each ordered pair of node numbers, 200000 where no arc exists, refilled
    /// by llenarMatrizDistenciasInicial before each ResolverDanzig run.
    /// </summary>
    public double[,] MatrizDistanciasInicial;
    /// <summary>
    /// Shortest distances left by ResolverDanzig. When every arc costs 1, as in the conservation
    /// phase, an entry is the fewest arcs between two nodes.
    /// </summary>
    public double[,] MatrizDistanciasMinimas;

    /// <summary>
    /// For each pair, a two-arc list naming where the best path splits, written by Minimo1, Minimo2
    /// and Minimo3 and expanded into real arcs by HacerCamino.
    /// </summary>
    public ListaArcos[,] MatrizAntecesores;

    /// <summary>
    /// Text form of the same splits, read only by MostrarAntecesores for printing.
    /// </summary>
    public string[,] Antecesores;

    /// <summary>
    /// ResolverDanzig writes into its ends the pair of nodes whose round trip came out negative;
    /// FlujoCostoMinimo builds the cycle from those two ends. A fresh Arco is assigned before each
    /// run that may find a cycle.
    /// </summary>
    public Arco ArcoAbsorvente;

    /// <summary>
    /// Read by flujoFactible as the list whose total violation decides whether a round improved on
    /// indicOri.
    /// </summary>
    ListaArcos ArcosAuxFlujoFactible;

    /// <summary>
    /// Arc list scanned by EncontrarArcosQueSalenDelNodoI and EncontrarArcosQueENTRANAlNodoI.
    /// </summary>
    ListaArcos ArcosAuxVerificarConservacion;

    /// <summary>
    /// Working copy of ArcosMatConPyS for the feasible-flow phase. Its bounds are widened to the
    /// current flows, and during each round the auxiliary arc sits at its head.
    /// </summary>
    ListaArcos RedFicticiaFlujoFactible;

    /// <summary>
    /// Predecessor records of the latest labelling: each newly labelled node paired with the arc
    /// that labelled it, read back to trace the augmenting path.
    /// </summary>
    public ListaAntecesores AntecesoresArcos;

    /// <summary>
    /// Amount pushed along the traced path, set by MARCAR or MARCAR2 to the label of the end node,
    /// or left 0 when labelling stops short.
    /// </summary>
    int epsilonAuxFF;

    /// <summary>
    /// Labels of the current labelling: for each labelled node, the smallest residual met on the
    /// way to it, kept as an int.
    /// </summary>
    ListaLandas Landa;

    /// <summary>
    /// Total violation at the start of flujoFactible or flujoFactible2; flujoFactible compares each
    /// later total with it.
    /// </summary>
    int indicOri;

    /// <summary>
    /// For each labelled arc, the summed cost of the labelling path up to it;
    /// ListaAntecesores.BuscarAntecesor reads it to choose among records.
    /// </summary>
    ListaCostos LCostos;

    //Para verificar conservatividad.
    ListaArcos RedFicticiaFlujoCONSERVATIVO;

    Arco ArcoRetornoConservativo;
    /// <summary>
    /// Outflow recorded by NoEsConservativa for the last node scanned that has counted outgoing
    /// arcs and was not repaired.
    /// </summary>
    double SumSalenNodoS;
    /// <summary>
    /// Inflow recorded by NoEsConservativa for a node with no counted outgoing arc;
    /// VerificarFlujoConservativo gives this amount to the return arc.
    /// </summary>
    double SumEntranNodoP;
    bool HacerFlujoFactible;

    /// <summary>
    /// Working copy of ArcosMatConPyS for the minimum-cost phase; cycle pushes change its flows,
    /// and its final flows go back to ArcosMatConPyS.
    /// </summary>
    ListaArcos RedFicticiaCOSTOMINIMO;
    /// <summary>
    /// Residual network rebuilt from RedFicticiaCOSTOMINIMO on each pass of FlujoCostoMinimo and
    /// read by Dantzig, EncontrarEpsilon2 and CostoResidual.
    /// </summary>
    ListaArcos RedFicticiaCostMinMOFIFICADA;
    /// <summary>
    /// Main arc list: filled from the lines, updated by every phase and by step replay, and written
    /// back to the lines by LlevarArcosMatConPySaLINES.
    /// </summary>
    ListaArcos ArcosMatConPyS = new ListaArcos();

    /// <summary>
    /// Cost of the minimum-cost network as computed by CalcularCostoTotal, shown on the Main cost
    /// panel after each pass.
    /// </summary>
    double CostoTotal;
    //Pasos Variables:
    List<ListaArcos> ListaPasos;
    /// <summary>
    /// Index of the snapshot on show, -1 before the first NEXTStep; ListaPasos and
    /// Main.PasosListTexts share this index.
    /// </summary>
    int StepActual = -1;


    /// <summary>
    /// Writes the flows in ArcosMatConPyS onto the matching line GameObjects, colours each line by
    /// whether it carries flow, and refreshes the Main scroll list. Only
    /// CaluladoraOpcionSeleccionada 1 and 2 select a list of lines here.
    /// </summary>
    private void LlevarArcosMatConPySaLINES()
    {
        List<GameObject> TotalARCOS = null;
        //Buscar opcion seleccionada cual de los tres algoritmos aceptados es:
        if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1) //MODELO ESTÁNDAR!
        {
            TotalARCOS = ButtomInFlujoFactible.GetComponent<buttom>().lines; //Lines por que es modelo estandar
        }
        else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
        {

            TotalARCOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaLineasTRANSPORTE;
        }

        //Luego Usar llevar arcos Actualizados.
        Arco ArcoEncontrado = new Arco();
        foreach (GameObject linea in TotalARCOS)
        {
            // Lines are matched to arcs by their two end nodes, so two lines with the same ends
            // both take the flow of the first matching arc in the list.
            ArcoEncontrado = ArcosMatConPyS.buscarArco(linea.GetComponent<Linea>().NodoInicioNum, linea.GetComponent<Linea>().NodoFinalNum);
            if (ArcoEncontrado != null)
            {
                double flujito = ArcoEncontrado.getFlujo();
                linea.GetComponent<Linea>().Flujo = ArcoEncontrado.getFlujo();
                if (flujito != 0)
                {
                    linea.GetComponent<LineRenderer>().SetColors(Color.green, Color.blue);
                }
                else
                {
                    linea.GetComponent<LineRenderer>().SetColors(Color.yellow, Color.yellow);
                }
                // Arcs leaving NodoFinal, the return arc among them, also get their cost copied
                // back, since ModificarRedFicticiaCostoMin rewrites the return arc's cost in
                // ArcosMatConPyS.
                if (ArcoEncontrado.getInicio() == NodoFinal)
                {
                    linea.GetComponent<Linea>().Costo = ArcoEncontrado.getCosto();
                }
            }
            else
            {
                print("ERROR!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
        }

        ////Actualizar lista scrol LNES del Main.

        MainInFlujoFactible.GetComponent<Main>().DeLinesToScrollLIST();


    }

    /// <summary>
    /// Builds ArcosMatConPyS from the Linea components of the selected lines, one Arco per line.
    /// InsertarArco puts each at the head, so the list runs in reverse line order. It adds to
    /// whatever the list already holds, so InicializarTodo runs first to empty it.
    /// </summary>
    private void LlevarListaArcos() //Lineas a ListaAcros, inicializar datos
    {
        List<GameObject> Total = null;
        if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1) //MODELO ESTÁNDAR!
        {
            Total = ButtomInFlujoFactible.GetComponent<buttom>().lines; //Lines por que es modelo estandar transporte.
        }
        else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
        {
            Total = ButtomInFlujoFactible.GetComponent<buttom>().ListaLineasTRANSPORTE;
        }


        foreach (GameObject linea in Total)
        {
            double costo = linea.GetComponent<Linea>().Costo;
            double CotaInferior = linea.GetComponent<Linea>().CotaInferior;
            double Capacidad = linea.GetComponent<Linea>().Capacidad;
            double flujo = linea.GetComponent<Linea>().Flujo;
            int Inicio = linea.GetComponent<Linea>().NodoInicioNum;
            int Final = linea.GetComponent<Linea>().NodoFinalNum;
            int NumArco = linea.GetComponent<Linea>().NumArco;

            // The 7-argument constructor takes the cost before the lower bound and capacity, and
            // is the only one that keeps NumArco.
            ArcosMatConPyS.InsertarArco(new Arco(NumArco, Inicio, Final, costo, CotaInferior, Capacidad, flujo));
        }


        print("FIN inicializacion de datos.");
    }





    // Use this for initialization
    void Start()
    {
        // The error panel starts hidden, and ListaPasos must exist before AgregarListaAPaso is
        // first called.
        panelError.gameObject.SetActive(false);
        ListaPasos = new List<ListaArcos>(); //INICIALIZACION DE LA LISTA DE PASOS
        CostoTotal = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }



    #region ALGORITMO_FLUJO_FACTIBLE_NUEVO!!!!!

    /// <summary>
    /// Sums every arc's bound violation: flow above capacity adds the excess, and flow below the
    /// lower bound adds the shortfall. An arc with flow 7 and capacity 5 plus one with flow 1 and
    /// lower bound 3 give 2 + 2 = 4. An empty list, or one where every flow fits, gives 0, and
    /// callers cast the sum to int.
    /// </summary>
    private double CalcularIndic(ListaArcos l) //Calcula el indicador, se la suma de todas las violaciones.
    {
        double indic = 0;
        for (NodoArcos aux = l.getCabeza(); aux != null ; aux = aux.getProx())
        {
            if (aux.getArc().getFlujo() > aux.getArc().getCapacidad()  )
            {
                indic += ( aux.getArc().getFlujo()) - (aux.getArc().getCapacidad()  );
            }
            else if ((aux.getArc().getFlujo()) < (aux.getArc().getCotaInferior()))
            {
                indic += (aux.getArc().getCotaInferior()) - (aux.getArc().getFlujo());
            }
        }
        return indic;
    }

    /// <summary>
    /// Returns the arc whose flow exceeds its capacity by the most, or null when none does. The
    /// best excess so far is kept as a truncated int and must be beaten strictly, so excesses 3 and
    /// 5 return the arc with 5, and of equal excesses the first in the list wins.
    /// </summary>
    public Arco BuscarArcoConViolacionSuperior(ListaArcos Arc) //BUSCA, PERO POR EL MAYOR, NO EL PRIMERO.
    {
        Arco ArcoBuscado = null;
        NodoArcos auxArc = new NodoArcos();
        int Indicador = 0;

        for (NodoArcos aux = Arc.getCabeza(); aux!=null; aux= aux.getProx())
        {
            if ((aux.getArc().getFlujo()) > aux.getArc().getCapacidad() && (aux.getArc().getFlujo()) - aux.getArc().getCapacidad() > Indicador)
            {
                ArcoBuscado = aux.getArc();
                Indicador = (int)(aux.getArc().getFlujo() - aux.getArc().getCapacidad());

            }
        }
        return ArcoBuscado; 
    }

    /// <summary>
    /// Same scan for flow below the lower bound, keeping the largest shortfall: lower bound 4 with
    /// flow 1, a shortfall of 3, beats lower bound 2 with flow 0, a shortfall of 2.
    /// </summary>
    public Arco BuscarArcoConViolacionInferior(ListaArcos Arc) //BUSCA, PERO POR EL MAYOR, NO EL PRIMERO.
    {
        Arco ArcoBuscado = null;
        NodoArcos auxArc = new NodoArcos();
        int Indicador = 0;
        for (NodoArcos aux = Arc.getCabeza(); aux != null; aux = aux.getProx())
        {
            if ((aux.getArc().getCotaInferior()) > (aux.getArc().getFlujo()) &&  (aux.getArc().getCotaInferior()) - (aux.getArc().getFlujo()) > Indicador)
            {
                ArcoBuscado = aux.getArc();
                Indicador = (int)((aux.getArc().getCotaInferior()) - (aux.getArc().getFlujo()));
            }
        }
        return ArcoBuscado;
    }

    /// <summary>
    /// Larger of two ints; callers cast doubles before calling, so any fractional part is already
    /// dropped.
    /// </summary>
    public int Maximo(int a, int b)
    {
        if(a>b)
        {
            return a;
        }
        return b;
    }

    /// <summary>
    /// Feasible-flow loop that runs FordAndFulkerson from NodoInicial. Each round replaces the
    /// largest violator in RedFicticiaFlujoFactible with an auxiliary arc and widens the other
    /// arcs' bounds. After the push, flows are copied to ArcosMatConPyS only when the total
    /// violation read from ArcosAuxFlujoFactible fell below indicOri.
    /// </summary>
    void flujoFactible(ListaArcos l)
    {
        LlenarListasdeArcos(ArcosAuxFlujoFactible, ArcosMatConPyS); //LLenamos la lista auxiliar.
        int M = 0;
        bool Arranquemos = true;
        int indicador = (int)CalcularIndic(ArcosMatConPyS);
        // indicOri keeps the starting total so each round is judged against it.
        indicOri = indicador;

        while (indicador != 0 && Arranquemos)
        {
            Arco AuxArcoEliminado;
            if (BuscarArcoConViolacionSuperior(ArcosMatConPyS) != null) //Busca si hay arcos con violacion superior 
            {
                Arco VioladorSuperior = BuscarArcoConViolacionSuperior(ArcosMatConPyS); //Si es igual a nulo esque no encontro nada sino devuelve a aquel que viola.
                AuxArcoEliminado = new Arco(VioladorSuperior.getTerminal(), VioladorSuperior.getInicio(), VioladorSuperior.getCosto(), VioladorSuperior.getCotaInferior(), VioladorSuperior.getFlujo() - VioladorSuperior.getCapacidad(), VioladorSuperior.getFlujo());
                RedFicticiaFlujoFactible.EliminarNodo(VioladorSuperior.getInicio(), VioladorSuperior.getTerminal());
                RedFicticiaFlujoFactible.InsertarArco(AuxArcoEliminado);
                M = 1;
            }
            else
            {
                Arco VioladorInferior = BuscarArcoConViolacionInferior(ArcosMatConPyS);
                AuxArcoEliminado = new Arco(VioladorInferior.getInicio(), VioladorInferior.getTerminal(), VioladorInferior.getCosto(), VioladorInferior.getCotaInferior(), VioladorInferior.getCotaInferior() - VioladorInferior.getFlujo(), VioladorInferior.getFlujo());
                RedFicticiaFlujoFactible.EliminarNodo(VioladorInferior.getInicio(), VioladorInferior.getTerminal());
                RedFicticiaFlujoFactible.InsertarArco(AuxArcoEliminado);
                M = -1;
            }

            // Each remaining arc's bounds are widened to contain its current flow, so only the
            // auxiliary arc can be out of bounds: capacity 5 with flow 7 becomes capacity 7.
            for (NodoArcos aux = RedFicticiaFlujoFactible.getCabeza(); aux != null;aux = aux.getProx())
            {
                aux.getArc().setCotaInferior(Minimo((int)aux.getArc().getCotaInferior(), (int)aux.getArc().getFlujo()));
                aux.getArc().setCapacidad(Maximo((int)aux.getArc().getCapacidad(), (int)aux.getArc().getFlujo()));
            }//RED FICTICIA LISTA PARA USARSE

            AuxArcoEliminado.setFlujo(0);
            AuxArcoEliminado.setCotaInferior(0);


            FordAndFulkerson(AuxArcoEliminado);

            //Verificaciones ultimas del Flujo Factible:
            indicador = (int)CalcularIndic(ArcosAuxFlujoFactible); //CALCULAR SI MEJORAMOS



            // A round that did not bring the total below the starting one stops the loop without
            // copying its flows back.
            if (indicOri > indicador)
            {
                PasarFicticioAOriginal();
                indicador = (int)CalcularIndic(ArcosMatConPyS);
            }
            else
            {
                Arranquemos = false;
            }
        }
    }

    /// <summary>
    /// Copies each relaxed arc's flow, truncated to int, onto the first arc with the same ends in
    /// ArcosMatConPyS; relaxed arcs with no match there change nothing.
    /// </summary>
    public void PasarFicticioAOriginal()
    {
        for (NodoArcos aux = RedFicticiaFlujoFactible.getCabeza(); aux != null;aux = aux.getProx())
        {
            ArcosMatConPyS.ModificarFlujos(aux.getArc().getInicio(), aux.getArc().getTerminal(), (int)aux.getArc().getFlujo());
        }
    }

    /// <summary>
    /// Finds an arc that can extend the labelling forward: it starts at a labelled node, ends at an
    /// unlabelled one, and carries less than its capacity. The scan never stops early, so of
    /// several candidates the last in the list is returned, and null when none qualifies.
    /// </summary>
    public Arco ExisteArcoConXenY(ListaArcos Arc, ListaNodos Y)
    {
        Arco ArcoEncontrado = null;

        for (NodoArcos aux = Arc.getCabeza(); aux != null; aux = aux.getProx())
        {
            if (Y.Esta(new NodoFlujo(aux.getArc().getInicio())) && Y.Esta(new NodoFlujo(aux.getArc().getTerminal())) == false && aux.getArc().getCapacidad() > aux.getArc().getFlujo())
            {
                ArcoEncontrado = aux.getArc();
            }
        }
        return ArcoEncontrado;
    }

    /// <summary>
    /// Backward counterpart: an arc from an unlabelled node into a labelled one whose flow is above
    /// its lower bound, so pushing against it lowers its flow. The last match in the list is
    /// returned, or null.
    /// </summary>
    public Arco ExisteArcoConYenY (ListaArcos Arc, ListaNodos  Y)
    {
        Arco ArcoEncontrado = null;
        for (NodoArcos aux = Arc.getCabeza(); aux != null; aux = aux.getProx())
        {
            if (Y.Esta(new NodoFlujo(aux.getArc().getTerminal())) && Y.Esta(new NodoFlujo(aux.getArc().getInicio())) == false && aux.getArc().getCotaInferior() < aux.getArc().getFlujo())
            {
                ArcoEncontrado = aux.getArc();
            }
        }
        return ArcoEncontrado;
    }

    /// <summary>
    /// Smaller of two ints; used for labels and bound widening, where the inputs are already
    /// truncated doubles.
    /// </summary>
    public int Minimo(int a, int b)
    {
        if(a<b)
        {
            return a;
        }
        return b;
    }

    /// <summary>
    /// Labels from NodoInicial, starting with eR's free room, until NodoFinal is labelled or no arc
    /// qualifies. A forward arc passes on the smaller of its parent's label and its room; a
    /// backward arc passes on the smaller of that label and flow minus lower bound. A parent label
    /// of 5 across an arc with room 3 gives 3. epsilonAuxFF becomes NodoFinal's label only if it
    /// was reached, and stays 0 when eR has no room.
    /// </summary>
    void MARCAR(ListaNodos Y, Arco eR )
    {
        Y.insertarFinal(new NodoFlujo(NodoInicial));
        bool Continuar = true;
        Landa = new ListaLandas();
        Landa.insertarFinal(NodoInicial, (int)(eR.getCapacidad() - eR.getFlujo()));
        LCostos = new ListaCostos();
        epsilonAuxFF = 0;

        if (Landa.buscarLanda(NodoInicial) > 0)
        {
            while (!Y.Esta(new NodoFlujo(NodoFinal)) && Continuar)
            {
                // Forward arcs are tried first; a backward arc is taken only when no forward arc
                // qualifies. Each new node joins Y once, so it gets one predecessor record.
                Arco AuxArc = ExisteArcoConXenY(ArcosMatConPyS, Y);
                if (AuxArc != null)
                {
                    Y.insertarFinal(new NodoFlujo(AuxArc.getTerminal()));
                    Landa.insertarFinal(AuxArc.getTerminal(), Minimo(Landa.buscarLanda(AuxArc.getInicio()), (int)(AuxArc.getCapacidad() - AuxArc.getFlujo())));
                    LCostos.insertarFinal(AuxArc, (int)(LCostos.BuscarCostoArcoAntecesor(AuxArc.getInicio()) + AuxArc.getCosto()));
                    AntecesoresArcos.insertarFinal(new NodoAntecesores(new NodoFlujo(AuxArc.getTerminal()), AuxArc));
                }
                else
                {
                    Arco AuxArc2 = ExisteArcoConYenY(ArcosMatConPyS, Y);
                    if (AuxArc2 != null)
                    {

                        Y.insertarFinal(new NodoFlujo(AuxArc2.getInicio()));
                        Landa.insertarFinal(AuxArc2.getInicio(), Minimo(Landa.buscarLanda(AuxArc2.getTerminal()), (int)(AuxArc2.getFlujo() - AuxArc2.getCotaInferior())));
                        LCostos.insertarFinal(AuxArc2, (int)(LCostos.BuscarCostoArcoAntecesor(AuxArc2.getInicio()) + AuxArc2.getCosto()));
                        AntecesoresArcos.insertarFinal(new NodoAntecesores(new NodoFlujo(AuxArc2.getInicio()), AuxArc2));
                    }
                    else
                    {
                        Continuar = false;
                    }
                }
            }
            if (Continuar)
            {
                epsilonAuxFF = Landa.buscarLanda(NodoFinal);
            }
        }
    }
 

    /// <summary>
    /// Repeats MARCAR and, whenever NodoFinal is labelled with epsilon below 1000, walks the
    /// predecessor records back from NodoFinal to NodoInicial and shifts epsilon onto the matching
    /// arcs of RedFicticiaFlujoFactible. Y is created once here, before the loop.
    /// </summary>
    void FordAndFulkerson(Arco eR)
    {
        bool end = false;
        bool aux = true;
        ListaArcos AVectores = new ListaArcos();
        ListaArcos Caminito = new ListaArcos();
        ListaArcos Caminon = new ListaArcos();
        AntecesoresArcos = new ListaAntecesores();
        ListaNodos Y = new ListaNodos();
        NodoFlujo AuxNodoFlujo1 = new NodoFlujo();

        while (!(Y.Esta(new NodoFlujo(NodoFinal))) || epsilonAuxFF >= 1000)
        {
            MARCAR(Y, eR);

            if (Y.Esta(new NodoFlujo(NodoFinal)) && epsilonAuxFF < 1000)
            {
                // The walk list opens with an ends-only arc from NodoFinal to NodoInicial, which
                // closes the path into a cycle.
                Caminito.insertarFinal(new Arco(NodoFinal, NodoInicial));
                end = true;
                AuxNodoFlujo1 = new NodoFlujo(NodoFinal);

                Arco AuxArcoencontradoCAMINITO = new Arco();
                while (AuxNodoFlujo1.getNumeroNodo() != NodoInicial)
                {
                    AuxArcoencontradoCAMINITO = AntecesoresArcos.BuscarAntecesor(AuxNodoFlujo1, LCostos);
                    // A record whose arc ends at the current node was a forward step: the walk
                    // moves to that arc's inicio and the arc gains epsilon. Otherwise the arc was
                    // used backward: the walk moves to its terminal and the arc loses epsilon.
                    if (AuxNodoFlujo1.getNumeroNodo() == AuxArcoencontradoCAMINITO.getTerminal()) //Ojo cuidado, distincion de arcos.
                    {
                        Caminito.insertarFinal(AuxArcoencontradoCAMINITO);
                        AuxNodoFlujo1 = new NodoFlujo(AuxArcoencontradoCAMINITO.getInicio());
                    }
                    else
                    {
                        Caminon.insertarFinal(AuxArcoencontradoCAMINITO);
                        AuxNodoFlujo1 = new NodoFlujo(AuxArcoencontradoCAMINITO.getTerminal());
                    }
                }


                //Modificando du grafo
                NodoArcos nodo;
                Arco aRC;
                for ( nodo = Caminito.getCabeza(); nodo  != null ; nodo= nodo.getProx())
                {
                    aRC = RedFicticiaFlujoFactible.buscarArco(nodo.getArc().getInicio(), nodo.getArc().getTerminal());
                    aRC.setFlujo(aRC.getFlujo() + epsilonAuxFF);
                }
                for (NodoArcos nodo2 = Caminon.getCabeza(); nodo2 != null; nodo2 = nodo2.getProx())
                {
                    aRC = RedFicticiaFlujoFactible.buscarArco(nodo2.getArc().getInicio(), nodo2.getArc().getTerminal());
                    aRC.setFlujo(aRC.getFlujo() - epsilonAuxFF); 
                        
                }
            }
        }
    }

    #endregion ALGORITMO_FLUJO_FACTIBLE_NUEVO!!!!!



    #region ------------------------------ Conservatividad --------------------------------------
    /// <summary>
    /// Negated sum of the costs of all arcs that do not leave NodoFinal, each cost cut to int:
    /// costs 3, 4 and 2 plus the return arc give -9.
    /// </summary>
    int CalcularcostoArcoRetorno (ListaArcos l)
    {   //CalcularCostoArcoRetorno
        int Total = 0;
        for (NodoArcos aux = l.getCabeza(); aux !=null; aux = aux.getProx())
        {
            if ( aux.getArc().getInicio() != NodoFinal)
            {
                Total += (int)aux.getArc().getCosto();
            }
        }
        return Total*-1;
    }

    /// <summary>
    /// Prices the return arc one below CalcularcostoArcoRetorno in both RedFicticiaCOSTOMINIMO and
    /// ArcosMatConPyS, then appends the residual arcs of RedFicticiaCOSTOMINIMO to
    /// RedFicticiaCostMinMOFIFICADA, which callers empty first. Both lists need an arc from
    /// NodoFinal to NodoInicial for buscarArco to find.
    /// </summary>
    public void ModificarRedFicticiaCostoMin()
    {
        NodoArcos aux = RedFicticiaCOSTOMINIMO.getCabeza();
        int Res1MAS1 = CalcularcostoArcoRetorno(RedFicticiaCOSTOMINIMO);
        // With non-negative whole costs, a path from NodoInicial to NodoFinal using each arc at
        // most once costs at most their sum. Closing it with the return arc therefore costs at
        // most -1: costs 3, 4 and 2 give a return cost of -10, and a path over all three gives 9 -
        // 10 = -1.
        RedFicticiaCOSTOMINIMO.buscarArco(NodoFinal, NodoInicial).setCosto(Res1MAS1 - 1);
        ArcosMatConPyS.buscarArco(NodoFinal, NodoInicial).setCosto(Res1MAS1 - 1);


        for (;aux != null;aux = aux.getProx())
        {
            // An arc with room gets a forward residual arc at its own cost: an arc from 1 to 2
            // with capacity 5, flow 3 and cost 4 gives a residual arc from 1 to 2 at cost 4.
            if (aux.getArc().getCapacidad() > aux.getArc().getFlujo())
            {
                // The 8-argument constructor takes capacity, lower bound and cost in that order.
                // This differs from the 7-argument constructor, which takes cost first. Each
                // residual arc keeps the ends of the arc it comes from in its last two arguments.
                RedFicticiaCostMinMOFIFICADA.insertarFinal(new Arco(aux.getArc().getInicio(), aux.getArc().getTerminal(), aux.getArc().getCapacidad(), aux.getArc().getCotaInferior(), aux.getArc().getCosto(), aux.getArc().getFlujo(), aux.getArc().getInicio(), aux.getArc().getTerminal()));
            }
            // An arc above its lower bound also gets a reversed residual arc at the negated cost,
            // so the same arc with lower bound 0 adds an arc from 2 to 1 at cost -4. An arc
            // strictly inside its bounds yields both kinds.
            if (aux.getArc().getCotaInferior() < aux.getArc().getFlujo())
            {
                double Costo = (aux.getArc().getCosto()) * -1;
                RedFicticiaCostMinMOFIFICADA.insertarFinal(new Arco(aux.getArc().getTerminal(), aux.getArc().getInicio(), aux.getArc().getCapacidad(), aux.getArc().getCotaInferior(), Costo, aux.getArc().getFlujo(), aux.getArc().getInicio(), aux.getArc().getTerminal()));
            }
        }       
    }

    /// <summary>
    /// Largest amount the cycle can carry: the smallest residual room over its arcs, capacity minus
    /// flow on forward residual arcs and flow minus lower bound on reversed ones. Rooms of 4 and 2
    /// plus a reversed arc with flow 5 and lower bound 1 give 2. An empty list returns the starting
    /// 600000.
    /// </summary>
    public double EncontrarEpsilon2(ListaArcos Arcs)
    {
        NodoArcos aux = Arcs.getCabeza();
        double Min = 600000;
        for (;aux!=null;aux = aux.getProx())
        {
            // The residual arc is the cheapest with these ends, the one the distance matrix used.
            // Its arc is found by the ends it keeps, and it is a reversed one when they differ.
            Arco Residual = RedFicticiaCostMinMOFIFICADA.buscarArcoMenorCosto(aux.getArc().getInicio(), aux.getArc().getTerminal());
            Arco ARCS = RedFicticiaCOSTOMINIMO.buscarArco(Residual.getRFCMOriginalInicio(), Residual.getRFCMOriginalFinal());
            bool normal = ARCS.getInicio() == Residual.getInicio();
           
            if (normal)
            {
                if((ARCS.getCapacidad() - ARCS.getFlujo() < Min))
                {
                    Min = ARCS.getCapacidad() - ARCS.getFlujo();
                }
            }
            else
            {
                if ((ARCS.flujo - ARCS.getCotaInferior() < Min))
                {
                    Min = ARCS.flujo - ARCS.getCotaInferior();
                }
            }
        }
        return Min;
    }

    /// <summary>
    /// Adds Epsilon to the flow of every arc in the list, whatever the direction the arc has in a
    /// cycle.
    /// </summary>
    public void SaturarConEpsilon2(ListaArcos Arcs, double Epsilon)
    {
        for (NodoArcos aux = Arcs.getCabeza(); aux != null;aux=aux.getProx())
        {
            aux.getArc().setFlujo(aux.getArc().getFlujo() + Epsilon);
        }
    }

    /// <summary>
    /// Cycle-cancelling loop on RedFicticiaCOSTOMINIMO. Each pass rebuilds the residual network,
    /// runs Dantzig on it, and on a negative cycle joins the path between ArcoAbsorvente's ends
    /// with the path back. The joined walk is cut to a simple negative cycle, and the cycle's
    /// smallest residual room is shifted around it. Each pass stores a step and updates the cost
    /// panel; the last pass, which finds no cycle, stores unchanged flows.
    /// </summary>
    void FlujoCostoMinimo()
    {
        RedFicticiaCostMinMOFIFICADA = new ListaArcos();
        RedFicticiaCOSTOMINIMO = new ListaArcos();

        LlenarListasdeArcos(RedFicticiaCOSTOMINIMO, ArcosMatConPyS);
        ArcoAbsorvente = new Arco();
        bool HayCircuitoAbsorvente = false;

        int M = 0;
        do
        {
            // The residual network is rebuilt from nothing on each pass, since
            // ModificarRedFicticiaCostoMin only appends and the flows it is built from have
            // changed.
            RedFicticiaCostMinMOFIFICADA = new ListaArcos();
            ModificarRedFicticiaCostoMin();
            ArcoAbsorvente = new Arco();
            HayCircuitoAbsorvente = IniciarDantzigEncontrarCamino3(); //Hay un circuito absorbente si devuelve TRUE.
            if (HayCircuitoAbsorvente) //Si esta marcada la existencia de un circuito absorvente entonces:
            {
                ListaArcos ListaIda = HacerCamino2(ArcoAbsorvente.getInicio(), ArcoAbsorvente.getTerminal(), RedFicticiaCostMinMOFIFICADA);
                ListaArcos ListaVuelta = HacerCamino2(ArcoAbsorvente.getTerminal(), ArcoAbsorvente.getInicio(), RedFicticiaCostMinMOFIFICADA);
           
                // Walks to the last node of ListaIda so ListaVuelta can be linked after it; the
                // nodes of ListaVuelta are shared, not copied, and ListaIda needs at least one
                // arc.
                NodoArcos auxNODO = ListaIda.getCabeza();
                for (; auxNODO.getProx() != null; auxNODO = auxNODO.getProx()) 
                {
                }
                auxNODO.setProx(ListaVuelta.getCabeza());
                //Aca termina la parte de unir las listas que encontro los 2 caminos! entno en esta lisa se encuentra.
                // The two paths can share arcs, and epsilon would then be pushed twice through one
                // arc, so the cycle is cut down to a simple one first.
                ListaIda = ReducirACicloSimpleNegativo(ListaIda);

                double EpsilonEncontrado = EncontrarEpsilon2(ListaIda);


                NodoArcos AuxListaCaminoEncontrado = ListaIda.getCabeza();
                int S = +1;
                for (; AuxListaCaminoEncontrado != null; AuxListaCaminoEncontrado = AuxListaCaminoEncontrado.getProx())
                {
                    S = +1;
                    // S = +1 means the residual arc runs as the arc it comes from, so its flow
                    // increases. S = -1 means it is a reversed residual arc, so the flow of the
                    // real arc decreases. For example, with epsilon 2, an arc carrying 5 drops to
                    // 3. The residual arc is the one the distance matrix used, as in
                    // EncontrarEpsilon2.
                    Arco Residual = RedFicticiaCostMinMOFIFICADA.buscarArcoMenorCosto(AuxListaCaminoEncontrado.getArc().getInicio(), AuxListaCaminoEncontrado.getArc().getTerminal());
                    Arco ArcoBuscadoEnGrafoOriginal = RedFicticiaCOSTOMINIMO.buscarArco(Residual.getRFCMOriginalInicio(), Residual.getRFCMOriginalFinal());
                   if (ArcoBuscadoEnGrafoOriginal.getInicio() != Residual.getInicio())
                    {
                        S = -1;
                    }
                    
                    // The new flow is cut to int here, and ModificarFlujos takes an int as well.
                    int Flujo = (int)(ArcoBuscadoEnGrafoOriginal.getFlujo() + ((S) * EpsilonEncontrado));
                    RedFicticiaCOSTOMINIMO.ModificarFlujos(ArcoBuscadoEnGrafoOriginal.getInicio(), ArcoBuscadoEnGrafoOriginal.getTerminal(), Flujo);
                }


            }
            // M numbers the step captions from 0, one per pass.
            AgregarListaAPaso(RedFicticiaCOSTOMINIMO, "Flujo Maximo Costo Minimo, Paso Num: " + (M++));

            // Main is read from this component's own GameObject here, not through
            // MainInFlujoFactible.
            GetComponent<Main>().PanelInfoCostoTotal.gameObject.SetActive(true);
            GetComponent<Main>().CostoTotalText.gameObject.SetActive(true);
            CostoTotal = CalcularCostoTotal(RedFicticiaCOSTOMINIMO);
            GetComponent<Main>().CostoTotalText.text = "Costo Total = " + CostoTotal;

        } while (HayCircuitoAbsorvente); //Mientras iban encontrando caminos se estaria en este bucle
        // Only flows go back here; the return arc's new cost was already written to ArcosMatConPyS
        // by ModificarRedFicticiaCostoMin.
        for (NodoArcos copyNodo = RedFicticiaCOSTOMINIMO.getCabeza(); copyNodo != null; copyNodo = copyNodo.getProx())
        {
            ArcosMatConPyS.ModificarFlujos(copyNodo.getArc().getInicio(), copyNodo.getArc().getTerminal(), (int)(copyNodo.getArc().getFlujo()));
        }
    }
    #endregion

    #region -----------------MinimoCambiado!
    //-------------------------------- METODO CONSERVATIVIDAD NUEVO!!! -------------------------------------------

    public double[,] EncontrarPasosDeCadaNodoAlNodoInicioYNodoFinalCONSERVATIVIDAD()
    {
        // Builds the matrix of step counts between nodes. It picks the lines for the current
        // screen and model, sizes the matrices through EncontrarNodosFinalEInicial, gives every
        // arc cost 1, and runs Dantzig, after which MatrizDistanciasMinimas[i, j] holds the fewest
        // arcs from i to j. GeneralOpcionSeleccionada 3 reads the RETOS lines from camera1's
        // buttom.
        List<GameObject> TotalARCOS = null;
        if (MainInFlujoFactible.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            //Buscar opcion seleccionada cual de los tres algoritmos aceptados es:
            if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1) //MODELO ESTÁNDAR!
            {
                TotalARCOS = ButtomInFlujoFactible.GetComponent<buttom>().lines; //Lines por que es modelo estandar
            }
            else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {
                TotalARCOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaLineasTRANSPORTE;
            }
            else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {
                TotalARCOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaLineasAgenteVIAJERO;
            }
        }
        else if (MainInFlujoFactible.GetComponent<Main>().GeneralOpcionSeleccionada == 3 )
        {
            TotalARCOS = MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaLineasRETOS;
        }


        // Must come before the Dantzig run, since it allocates the matrices at the current node
        // count and sets NodoInicial and NodoFinal.
        EncontrarNodosFinalEInicial();



        ListaArcos ConLineasPasadasAArcosTRANSPORTES = new ListaArcos();

        foreach (GameObject linea1 in TotalARCOS)// Convierto las lineas dentro de la lista a arcos para meterlos dentro de la lista de arcos.
        {
            // Every arc costs 1, so distances count arcs and the cheapest path is the one with the
            // fewest arcs.
            double cost = 1; // CONSERVATIVIDAD TAN SOLO IMPORTA LOS TERMINALES E INICIO
            double CotaInferior = linea1.GetComponent<Linea>().CotaInferior;
            double Capacidad = linea1.GetComponent<Linea>().Capacidad;
            double Flujo = linea1.GetComponent<Linea>().Flujo;
            int Inicio = linea1.GetComponent<Linea>().NodoInicioNum;
            int Final = linea1.GetComponent<Linea>().NodoFinalNum;
            int NumArc = linea1.GetComponent<Linea>().NumArco;

            ConLineasPasadasAArcosTRANSPORTES.InsertarArco(new Arco(NumArc, Inicio, Final, cost, CotaInferior, Capacidad, Flujo));
        }

        // The path it returns between NodoInicial and NodoFinal is not kept; only the matrix left
        // behind is returned.
        IniciarDantzigEncontrarCaminoCONSERVATIVIDAD(ConLineasPasadasAArcosTRANSPORTES, NodoInicial, NodoFinal);

        return MatrizDistanciasMinimas;
    }



    #endregion


    #region ---------------RETOS!!!!!!!!!!!!

    /// <summary>
    /// Gives camera1's buttom new, empty RETOS lists of lines and nodes.
    /// </summary>
    public void InicializarListasNodosYArcosRETOS()
    {
        MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaLineasRETOS = new List<GameObject>();
        MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaNodosRETOS = new List<GameObject>();

    }

    /// <summary>
    /// Checks whether the flows drawn on the RETOS lines already have minimum cost: they are loaded
    /// into a fresh ArcosMatConPyS, the residual network is built once, and the result is true when
    /// Dantzig finds no negative cycle. No flow changes, but the return arc's cost is rewritten in
    /// ArcosMatConPyS and RedFicticiaCOSTOMINIMO.
    /// </summary>
    public bool VerificarFlujoCostoMinimoRETOS()
    {
        List<GameObject> TotalARCOS = MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaLineasRETOS;
        ArcosMatConPyS = new ListaArcos();
        //Copio listalineasRETOS en el grafo


        EncontrarNodosFinalEInicial();

        foreach (GameObject linea1 in TotalARCOS)
        {
            double cost = linea1.GetComponent<Linea>().Costo;
            double CotaInferior = linea1.GetComponent<Linea>().CotaInferior;
            double Capacidad = linea1.GetComponent<Linea>().Capacidad;
            double Flujo = linea1.GetComponent<Linea>().Flujo;
            int Inicio = linea1.GetComponent<Linea>().NodoInicioNum;
            int Final = linea1.GetComponent<Linea>().NodoFinalNum;
            int NumArc = linea1.GetComponent<Linea>().NumArco;

            ArcosMatConPyS.InsertarArco(new Arco(NumArc, Inicio, Final, cost, CotaInferior, Capacidad, Flujo));
        }

        RedFicticiaCostMinMOFIFICADA = new ListaArcos();
        RedFicticiaCOSTOMINIMO = new ListaArcos();

        LlenarListasdeArcos(RedFicticiaCOSTOMINIMO, ArcosMatConPyS);

        ArcoAbsorvente = new Arco();
        bool HayCircuitoAbsorvente = false;
        //Fin copia listaLienasRetos en el grafo
            RedFicticiaCostMinMOFIFICADA = new ListaArcos();
            ModificarRedFicticiaCostoMin();
            ArcoAbsorvente = new Arco();

        HayCircuitoAbsorvente = IniciarDantzigEncontrarCamino3(); //Hay un circuito absorbente si devuelve TRUE.

        return !HayCircuitoAbsorvente;

    }

    /// <summary>
    /// True when every RETOS line's flow lies between its lower bound and capacity, both included;
    /// an empty list counts as feasible.
    /// </summary>
    public bool VerificarFactibilidadRETOS()
    {
        List<GameObject> TotalARCOS = MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaLineasRETOS;

        bool FLujoFactible = true;

        foreach (GameObject linea in TotalARCOS)
        {
            if (linea.GetComponent<Linea>().Flujo > linea.GetComponent<Linea>().Capacidad || linea.GetComponent<Linea>().Flujo < linea.GetComponent<Linea>().CotaInferior)
            {
                FLujoFactible = false;
            }
        }

        return FLujoFactible;
    }



    /// <summary>
    /// Counts start and end flags over all RETOS nodes together, a node with both counting twice,
    /// and is true when exactly two flags are set in all.
    /// </summary>
    public bool VerificarUnSoloNodoInicioYFinalRETOS()
    {
        List<GameObject> TotalNODOSRETOS = MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaNodosRETOS;

        int ContadorInicioYFinal = 0;
        foreach (GameObject nodo in TotalNODOSRETOS)
        {
            if (nodo.GetComponent<Nodo>().EsNodoFinal)
            {
                ContadorInicioYFinal++;
            }
            if (nodo.GetComponent<Nodo>().EsNodoInicial)
            {
                ContadorInicioYFinal++;
            }
        }

        if (ContadorInicioYFinal == 2)
        {
            return true;
        }
        else { return false; }

    }


    /// <summary>
    /// Checks that at every RETOS node the flow leaving equals the flow entering. No node is
    /// exempt, so source and sink balance only when some arc carries the flow from sink back to
    /// source. A self-loop counts only as leaving, and the comparison is exact on doubles.
    /// </summary>
    public bool VerificarConvervatividadRETOS()
    {
        List<GameObject> TotalNODOSRETOS = MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaNodosRETOS;
        List<GameObject> TotalARCOSRETOS = MainInFlujoFactible.GetComponent<Main>().camera1.GetComponent<buttom>().ListaLineasRETOS;

        ListaArcos ARCOSRETOSS = new ListaArcos();
        foreach (GameObject linea1 in TotalARCOSRETOS)
        {
            ARCOSRETOSS.InsertarArco(new Arco(linea1.GetComponent<Linea>().NumArco, linea1.GetComponent<Linea>().NodoInicioNum, linea1.GetComponent<Linea>().NodoFinalNum, linea1.GetComponent<Linea>().Costo, linea1.GetComponent<Linea>().CotaInferior, linea1.GetComponent<Linea>().Capacidad, linea1.GetComponent<Linea>().Flujo));
        }

        bool Conservativo = true;
        foreach (GameObject nodo in TotalNODOSRETOS)
        {
            int Nume = nodo.GetComponent<Nodo>().NodoNum;

            double S = 0;
            double P = 0;

            for (NodoArcos aux = ARCOSRETOSS.getCabeza(); aux != null; aux = aux.getProx())
            {
                if (aux.getArc().Inicio == Nume)
                {
                    double flujo = aux.getArc().flujo;
                    S += flujo;
                }
                else if (aux.getArc().Terminal == Nume)
                {
                    P += aux.getArc().flujo;
                }

            }
            Conservativo = (Conservativo && S == P);

        }

        return Conservativo;
    }

    /// <summary>
    /// Runs NoEsConservativa2TEST on a copy of ArcosMatConPyS until it finds no unbalanced node,
    /// and is true when that took fewer than 4500 rounds.
    /// </summary>
    public bool VerificarConservatividadMetodoArregladoTEST()
    {
        ListaNodos Y = null;

        //En el main se realizan varias verificaciones antes de que se reaalize este metodo, como la capacidad y cota mayora a 0
        //Tmb el camino maximo debe encontrarse  con una cota mayor a cero, de lo contrario el maximo seria infinito.


        RedFicticiaFlujoCONSERVATIVO = new ListaArcos();
        LlenarListasdeArcos(RedFicticiaFlujoCONSERVATIVO, ArcosMatConPyS);

        int M = 0;
        while ((NoEsConservativa2TEST(RedFicticiaFlujoCONSERVATIVO)!= null  && M < 4500)) //El M era para que no se quedara en bucle infinito.
        {
            M++;
        }

        if (M < 4500)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finds the first node, in the order of the node GameObjects, whose counted inflow and outflow
    /// differ, and repairs it along a Dantzig path in RedFicticiaConver. It returns that node, or
    /// null when every node with both kinds of counted arcs balances. Arcs leaving NodoFinal and
    /// arcs entering NodoInicial are left out of the sums.
    /// </summary>
    public NodoListaNodos NoEsConservativa2TEST (ListaArcos RedFicticiaConver)
    {
        NodoListaNodos Nodo = null;
        ListaArcos Entran;
        ListaArcos Salen;

        List<GameObject> TotalNODOSRETOS = null;
        if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
        {
            TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().gos; //Lines por que es modelo estandar
        }
        else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
        {

            TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaNodosAgenteVIAJERO;
        }
        else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
        {

            TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaNodosTRANSPORTE;
        }


        foreach (GameObject nodo in TotalNODOSRETOS)
        {
            Entran = new ListaArcos();
            Salen = new ListaArcos();
            int Num = nodo.GetComponent<Nodo>().NodoNum;

            //Encontrar todos los arcos que entran al Nodo i
            NodoArcos nodoAux = RedFicticiaConver.getCabeza();
            double SumatoriaEntran = 0;
            double SumatoriaSalen = 0;
            for (; nodoAux != null; nodoAux = nodoAux.getProx())
            {
                if (nodoAux.getArc().getInicio() == Num) //Si el inicio del arco es el nodo
                {
                    if (nodoAux.getArc().getInicio() != NodoFinal)
                    {
                        Salen.InsertarArco(nodoAux.getArc());
                        SumatoriaSalen += nodoAux.getArc().getFlujo();
                    }

                }
                else if (nodoAux.getArc().getTerminal() == Num) //Si el final del arco es el nodo
                {
                    if (nodoAux.getArc().getTerminal() != NodoInicial)
                    {
                        Entran.InsertarArco(nodoAux.getArc());
                        SumatoriaEntran += nodoAux.getArc().getFlujo();
                    }

                }
            }
            // Nodes with only outgoing or only incoming counted arcs are never repaired here, so
            // the source and sink are passed over.
            if (Salen.getCabeza() != null && Entran.getCabeza() != null && SumatoriaEntran != SumatoriaSalen) //Que no se cumpla la propiedad conservativa
            {
                Nodo = new NodoListaNodos(new NodoFlujo(Num));
                if (SumatoriaEntran > SumatoriaSalen) //SumFlujoAuxEntran es menor
                {
                    int Epsilon = (int)(SumatoriaEntran - SumatoriaSalen);
                    // Salen was filled by InsertarArco at its head, so its head is the last arc
                    // leaving this node in RedFicticiaConver; the path runs from that arc's
                    // terminal back to this node.
                    int Inicio = Salen.getCabeza().getArc().getTerminal();
                    int Fin = Salen.getCabeza().getArc().getInicio();

                    ListaArcos ListaConCaminoMinimo = IniciarDantzigEncontrarCaminoCONSERVATIVIDAD(RedFicticiaConver,Inicio, Fin);

                    // Salen holds the network's own Arco objects, so this raises the flow inside
                    // RedFicticiaConver itself.
                    Salen.getCabeza().getArc().setFlujo(Salen.getCabeza().getArc().getFlujo() + Epsilon);

                    for (NodoArcos AUX2 = ListaConCaminoMinimo.getCabeza(); AUX2 != null; AUX2 = AUX2.getProx())
                    {
                        // Path arcs that enter this node are skipped.
                        if (AUX2.getArc().Terminal != Fin)
                        {
                            RedFicticiaConver.ModificarFlujos(AUX2.getArc().getInicio(), AUX2.getArc().getTerminal(), (int)(AUX2.getArc().getFlujo() + Epsilon));
                        }
                    }

                }
                else //Si es mayor
                {
                    int Epsilon = (int)(SumatoriaSalen - SumatoriaEntran);
                    int Inicio = Salen.getCabeza().getArc().getTerminal();
                    int Fin = Salen.getCabeza().getArc().getInicio();

                    ListaArcos ListaConCaminoMinimo = IniciarDantzigEncontrarCaminoCONSERVATIVIDAD(RedFicticiaConver, Inicio, Fin);

                    for (NodoArcos AUX2 = ListaConCaminoMinimo.getCabeza(); AUX2 != null; AUX2 = AUX2.getProx())
                    {
                        RedFicticiaConver.ModificarFlujos(AUX2.getArc().getInicio(), AUX2.getArc().getTerminal(), (int)(AUX2.getArc().getFlujo() + Epsilon));
                    }
                }
                break;
            }

        }
        return Nodo;
    }

    #endregion

    #region -------------Metodo conservativo anterior, malo ------------

    //CONSERVATIVIDAD---------------------------------------------------
    public NodoArcos EncontrarMejorCaminoCONSERVATIVIDAD(ListaArcos LArcos, double[,] MatrizPasos, bool BuscandoNodoFinal) //Busca arco con menor pasito, segun corresponda con arco y la conservatividad que sume.
    {
        // Picks from LArcos the arc to receive an imbalance. With BuscandoNodoFinal it takes the
        // arc whose terminal has the fewest steps to NodoFinal, otherwise the arc whose inicio has
        // the fewest steps from NodoInicial. Only a strictly smaller count replaces the current
        // pick, so ties keep the earlier arc: arcs to nodes 3 and 5, with 2 and 1 steps left, give
        // the arc to 5. LArcos must not be empty.
        NodoArcos ArcoMarcado = null;
        double[] PasitoMinimo = new double[NumeroNodos];
        if (BuscandoNodoFinal == true)
        {
            for (int k = 0; k < MatrizPasos.GetLength(0); k++)
            {
                PasitoMinimo[k] = MatrizPasos[k, NodoFinal];
            }

            double menor = PasitoMinimo[LArcos.getCabeza().getArc().getTerminal()];
            ArcoMarcado = LArcos.getCabeza();
            NodoArcos aux = LArcos.getCabeza();
            for (; aux != null; aux = aux.getProx())
            {
                if (PasitoMinimo[aux.getArc().getTerminal()] < menor)
                {
                    menor = PasitoMinimo[aux.getArc().getTerminal()];
                    ArcoMarcado = aux;
                }
            }
        }//Si No busca Nodo Inicial
        else //
        {
            for (int k = 0; k < MatrizPasos.GetLength(0); k++) //Fila del nodo inicial
            {
                PasitoMinimo[k] = MatrizPasos[NodoInicial, k];
            }


            double menor = PasitoMinimo[LArcos.getCabeza().getArc().getInicio()];

            ArcoMarcado = LArcos.getCabeza();
            NodoArcos aux = LArcos.getCabeza();

            for (; aux != null; aux = aux.getProx())
            {
                if (PasitoMinimo[aux.getArc().getInicio()] < menor)
                {
                    menor = PasitoMinimo[aux.getArc().getInicio()];
                    ArcoMarcado = aux;
                }
            }
        }
         return ArcoMarcado;
    }

    /// <summary>
    /// Scans the nodes with the same counting as NoEsConservativa2TEST but repairs a node by
    /// raising one arc, chosen through EncontrarMejorCaminoCONSERVATIVIDAD and MatrizPasosConv. It
    /// stops at the first unbalanced node and returns it, or null once every node with both kinds
    /// of counted arcs balances.
    /// </summary>
    public NodoListaNodos NoEsConservativa(ListaArcos RedFicticiaConver, double[,] MatrizPasosConv)
    {
        NodoListaNodos Nodo = null;
        ListaArcos Entran;
        ListaArcos Salen;

        List<GameObject> TotalNODOSRETOS = null;
        if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
        {
            TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().gos; //Lines por que es modelo estandar
        }
        else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
        {

            TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaNodosAgenteVIAJERO;
        }
        else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
        {

            TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaNodosTRANSPORTE;
        }


        foreach (GameObject nodo in TotalNODOSRETOS)
        {
            Entran = new ListaArcos();
            Salen = new ListaArcos();
            int Num = nodo.GetComponent<Nodo>().NodoNum;

            //Encontrar todos los arcos que entran al Nodo i
            NodoArcos nodoAux = RedFicticiaConver.getCabeza();
            double SumatoriaEntran = 0;
            double SumatoriaSalen = 0;
            for(; nodoAux != null; nodoAux = nodoAux.getProx())
            {
                if (nodoAux.getArc().getInicio() == Num) //Si el inicio del arco es el nodo
                {
                    if (nodoAux.getArc().getInicio() != NodoFinal)
                    {
                        Salen.InsertarArco(nodoAux.getArc());
                        SumatoriaSalen += nodoAux.getArc().getFlujo();
                    }

                }
                else   if (nodoAux.getArc().getTerminal() == Num) //Si el final del arco es el nodo
                {
                    if (nodoAux.getArc().getTerminal() != NodoInicial)
                    {
                        Entran.InsertarArco(nodoAux.getArc());
                        SumatoriaEntran += nodoAux.getArc().getFlujo();
                    }

                }
            }
            if (Salen.getCabeza() !=null && Entran.getCabeza()!=null && SumatoriaEntran != SumatoriaSalen) //Que no se cumpla la propiedad conservativa
            {
                Nodo = new NodoListaNodos(new NodoFlujo(Num));
                if (SumatoriaEntran > SumatoriaSalen) //SumFlujoAuxEntran es menor
                {   //Encontrar el camino maximo de el nodo en que se encontro

                    // Inflow 7 and outflow 4 give Epsilon 3, so the chosen outgoing arc carries 3
                    // more and the node balances; the gap is cut to int.
                    int Epsilon = (int)(SumatoriaEntran - SumatoriaSalen);
 
                   // The arc with the fewest steps toward the sink is chosen and takes the surplus
                   // on top of its own flow.
                   Arco ArcoElegido = EncontrarMejorCaminoCONSERVATIVIDAD(Salen, MatrizPasosConv, true).getArc();
                   ArcoElegido.setFlujo(ArcoElegido.getFlujo() + Epsilon);
                }
                else //Si es mayor
                {
                    int Epsilon = (int)(SumatoriaSalen - SumatoriaEntran);

                    // A shortfall goes on the incoming arc whose inicio is fewest steps from
                    // NodoInicial: inflow 2 and outflow 5 raise that arc by 3.
                    Arco ArcoElegido = EncontrarMejorCaminoCONSERVATIVIDAD(Entran, MatrizPasosConv, false).getArc();
                    ArcoElegido.setFlujo(ArcoElegido.getFlujo() + Epsilon);
                }
                break;
            }
            else if(Salen.getCabeza()!=null)
            {
                // Reached by balanced nodes as well as by nodes with only outgoing counted arcs,
                // so SumSalenNodoS ends with the last such node scanned.
                int SumatoriaFlujo = 0;
                for (NodoArcos aux = Salen.getCabeza(); aux != null; aux = aux.getProx())
                {
                    SumatoriaFlujo += (int)aux.getArc().getFlujo();
                }
                SumSalenNodoS = SumatoriaFlujo;
            }
            else if (Entran.getCabeza() != null)
            {
                // Reached only by nodes with no counted outgoing arc. NodoFinal is one, because
                // its outgoing arcs are skipped, so SumEntranNodoP holds its inflow when it is the
                // last such node scanned.
                int SumatoriaFlujo = 0;
                for (NodoArcos aux = Entran.getCabeza(); aux != null; aux = aux.getProx())
                {
                    SumatoriaFlujo += (int)aux.getArc().getFlujo();
                }
                SumEntranNodoP = SumatoriaFlujo;
            }

        }
        return Nodo;
    }

    /// <summary>
    /// Balances flow node by node on RedFicticiaFlujoCONSERVATIVO, a copy of ArcosMatConPyS, and
    /// stores a step after each repair. It returns true when fewer than 4500 repairs sufficed. The
    /// step matrix is built first because NoEsConservativa reads it, and building it also
    /// reallocates the matrices and resets NodoInicial and NodoFinal.
    /// </summary>
    public bool VerificarFlujoConservativo()
    {
        SumSalenNodoS = 0;
        SumEntranNodoP = 0;
        double[,] MatrizCONSERVATIVIDAD = EncontrarPasosDeCadaNodoAlNodoInicioYNodoFinalCONSERVATIVIDAD();
        ListaNodos Y = null;

        //En el main se realizan varias verificaciones antes de que se reaalize este metodo, como la capacidad y cota mayora a 0
        //Tmb el camino maximo debe encontrarse  con una cota mayor a cero, de lo contrario el maximo seria infinito.


        RedFicticiaFlujoCONSERVATIVO = new ListaArcos();
        LlenarListasdeArcos(RedFicticiaFlujoCONSERVATIVO, ArcosMatConPyS);

        int M = 0;
        //Hacer camino maximo segun la conservatividad, andaria agregando en el medio sus respectivos itineranciones.
        while ((NoEsConservativa(RedFicticiaFlujoCONSERVATIVO, MatrizCONSERVATIVIDAD) != null) && M < 4500) //El M era para que no se quedara en bucle infinito.
        {
            M++;
            string strListilla = "Algoritmo Conservativo, Paso Num: " + (M);
            AgregarListaAPaso(RedFicticiaFlujoCONSERVATIVO, strListilla);
        }
        if (M < 4500)
        {
            // The return arc is left out of every node sum, so it is set last, to the recorded
            // SumEntranNodoP: a sink receiving 6 gives the return arc 6.
            RedFicticiaFlujoCONSERVATIVO.ModificarFlujos(NodoFinal, NodoInicial, (int)SumEntranNodoP);

        }
        return (M < 4500);
    }
    //CONSERVATIVIDAD---------------------------------------------------
    #endregion

    public void AceptarError()
    {
        panelError.gameObject.SetActive(false);
    }


    /// <summary>
    /// Runs the whole solution for the current calculator model in this order: node check, return
    /// arc, loading, bounds check, conservation, feasibility and minimum cost, each followed by a
    /// stored step. It ends with the flows on the lines. A failed check shows its message on
    /// panelError and stops, and the steps stored so far stay available.
    /// </summary>
    public void IniciarResolucionProblemaDeFlujos() //Aca metodo de aceptar valores y realizar calculo maximo
    {
        //Re init
        StepActual = -1;
        // ListaPasos and Main.PasosListTexts are reset together so that a snapshot and its caption
        // keep the same index.
        ListaPasos = new List<ListaArcos>(); //Reinicia la lista publica de pasos, para cada vez que se aprieta el botón.
        GetComponent<Main>().PasosListTexts = new List<string>();
        CostoTotal = 0;

        InicializarTodo();//Primer ajuste de datos.

        bool HayInicioYFinal = EncontrarNodosFinalEInicial();
        if (HayInicioYFinal == true)
        {
            // A missing return arc, or one whose ends differ from NodoFinal to NodoInicial, leads
            // to a CrearArcoRetorno call before the lines are read.
            GameObject ArcoRetornoencontrado = ButtomInFlujoFactible.GetComponent<buttom>().buscarArcoRetorno();

            if (ArcoRetornoencontrado == null) //No existe el arco de retorno
            {
                ButtomInFlujoFactible.GetComponent<buttom>().CrearArcoRetorno(NodoInicial, NodoFinal);//Con las capacidades infinitas

            } //Existe el arco de retorno.
            else if (ArcoRetornoencontrado.GetComponent<Linea>().NodoInicioNum != NodoFinal || ArcoRetornoencontrado.GetComponent<Linea>().NodoFinalNum != NodoInicial)
            { //Si el arco de retorno tienen una numeracion de inicio y final que no corresponden: Se elimina el anterior y se crea el nuevo arco de retorno.
                ButtomInFlujoFactible.GetComponent<buttom>().CrearArcoRetorno(NodoInicial, NodoFinal);
            }

            LlevarListaArcos();// Llevar los datos
            // Bounds are checked on the loaded arcs before any phase changes a flow.
            bool CapacidadesYCotasValidas = verificarCapacidadesYcostasArcos();
            if (CapacidadesYCotasValidas)
            {
                // The first step shows the flows as loaded from the lines.
                AgregarListaAPaso(ArcosMatConPyS, "Inicio");

                bool ConservativoSiONo = VerificarFlujoConservativo();
                if (ConservativoSiONo)
                {
                    // Only flows move from the conservation copy; ArcosMatConPyS keeps its own
                    // bounds and costs.
                    for (NodoArcos aux = RedFicticiaFlujoCONSERVATIVO.getCabeza(); aux != null; aux = aux.getProx())
                    {
                        ArcosMatConPyS.ModificarFlujos(aux.getArc().getInicio(), aux.getArc().getTerminal(), (int)aux.getArc().getFlujo());
                    }
                    AgregarListaAPaso(ArcosMatConPyS, "Final Algoritmo Conservativo");

                    // flujoFactible2 works on ArcosMatConPyS and is false when a violation could
                    // not be removed.
                    bool FlujoFactible = flujoFactible2(ArcosMatConPyS);

                    if (FlujoFactible)
                    {
                        AgregarListaAPaso(ArcosMatConPyS, "Final Flujo Factible");
                        //Resolvamos el flujoidealpara costominimo
                        FlujoCostoMinimo();
                        AgregarListaAPaso(ArcosMatConPyS, "Final Flujo Maximo de costo Minimo");
                        // StepActual is still -1 here, so the next NEXTStep shows the first stored
                        // step.
                        LlevarArcosMatConPySaLINES();
                    }
                    else
                    {
                        print("El flujo no es factible ERROR....");
                        panelError.gameObject.SetActive(true);
                        textError.text = "Error el flujo no pudo ser convertido a un flujo factible.";
                    }
                }
                else
                {
                    print("NO ES CONSERVATIVO!!! ERROR!!!!!! CUIDADO!!!!!");
                    panelError.gameObject.SetActive(true);
                    textError.text = "Error el flujo no pudo ser convertido a un flujo conservativo.";
                }
            }
            else
            {
                panelError.gameObject.SetActive(true);
                textError.text = "Error: Todos los arcos deben cumplir que: Su capacidad sea mayor a su cota y que tanto su cota como su capacidad sean mayores a 0.";
            }
        }
        else
        {
            panelError.gameObject.SetActive(true);
            textError.text = "Error: La red debe tener un solo nodo final y uno solo inicial.";
        }
    }

    /// <summary>
    /// False at the first arc whose capacity is below its lower bound or that has a negative bound;
    /// a capacity equal to the lower bound, and zeros, pass. An empty list passes.
    /// </summary>
    bool verificarCapacidadesYcostasArcos()
    {
        bool res = true;
        for (NodoArcos auxxc = ArcosMatConPyS.getCabeza(); auxxc != null; auxxc = auxxc.getProx())
        {
            if (auxxc.getArc().getCapacidad() < auxxc.getArc().getCotaInferior() || auxxc.getArc().getCapacidad() < 0 || auxxc.getArc().getCotaInferior() < 0)
            {
                res = false;
                break;
            }
        }

        return res;
    }

    /// <summary>
    /// Sum of flow times cost, leaving out arcs that leave NodoFinal or enter NodoInicial, so the
    /// return arc's large negative cost is not counted. Flows 2 and 3 at costs 4 and 1 give 11.
    /// </summary>
    public double CalcularCostoTotal(ListaArcos Larcos)
    {
        double Sum = 0;
        for (NodoArcos aux = Larcos.getCabeza(); aux != null; aux = aux.getProx())
        {
            if ((aux.getArc().getInicio() != NodoFinal) && (aux.getArc().getTerminal() != NodoInicial))
            {
                Sum += (aux.getArc().getFlujo()) * (aux.getArc().getCosto());
            }
        }
        return Sum;
    }



    /// <summary>
    /// Stores a copy of Actual as the next step, with its caption added to Main.PasosListTexts at
    /// the same index. New Arco objects are made because later phases keep changing the arcs of
    /// Actual. The copy keeps ends, bounds, cost, flow and original ends, in list order.
    /// </summary>
    public void AgregarListaAPaso (ListaArcos Actual, string textoPaso)
    {
        ListaArcos CopiaPaso = new ListaArcos();
        ListaPasos.Add(CopiaPaso);
        //At iteration create new list, CopiaPaso.
        for (NodoArcos aux = Actual.getCabeza(); aux != null; aux= aux.getProx())
        {
            CopiaPaso.insertarFinal(new Arco(aux.getArc().getInicio(), aux.getArc().getTerminal(), aux.getArc().getCapacidad(), aux.getArc().getCotaInferior(), aux.getArc().getCosto(), aux.getArc().getFlujo(), aux.getArc().getRFCMOriginalInicio(), aux.getArc().getRFCMOriginalFinal()));
        }

        GetComponent<Main>().PasosListTexts.Add(textoPaso);
    }



    #region Acciones de los botones de pasos.
    /// <summary>
    /// Going back one step works by lowering StepActual by two and letting NEXTStep raise it by
    /// one, so from step 3 it shows step 2. Nothing moves at step 0, and the button hides at 0 or
    /// below.
    /// </summary>
    public void PrevStep()
    {
        if (StepActual > 0)
        {
            StepActual -= 2;
            NEXTStep();
        }
        if (StepActual <= 0)
        {
            GetComponent<Main>().PrevStepBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the next stored step: its flows are replayed into ArcosMatConPyS and onto the lines,
    /// and its caption goes to the info panel. Past the last step the increment is undone, so
    /// further presses change nothing.
    /// </summary>
    public void NEXTStep()
    {
        StepActual++;
        int CantidadPasos = ListaPasos.Count;
        if (StepActual < CantidadPasos)
        {
            PASOSActualizarFlujos(StepActual);
            LlevarArcosMatConPySaLINES();
            string StringDescriptor = string.Empty;
            StringDescriptor = GetComponent<Main>().PasosListTexts[StepActual];
            GetComponent<Main>().PanelInfoPasos.gameObject.SetActive(true);
            GetComponent<Main>().PasosInfoText.text = StringDescriptor;
        }
        else
        {
            StepActual--;
        }
        if (StepActual <= 0)
        {
            GetComponent<Main>().PrevStepBtn.gameObject.SetActive(false);
        }
        else
            GetComponent<Main>().PrevStepBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Replays step iPaso by copying its flows into the first arc with the same ends in
    /// ArcosMatConPyS, cut to int; bounds and costs stay as they are.
    /// </summary>
    public void PASOSActualizarFlujos(int iPaso)
    {
        for (NodoArcos PasosCopy = ListaPasos[iPaso].getCabeza(); PasosCopy != null; PasosCopy = PasosCopy.getProx())
        {
            ArcosMatConPyS.ModificarFlujos(PasosCopy.getArc().getInicio(), PasosCopy.getArc().getTerminal(), (int)PasosCopy.getArc().getFlujo());
        }
    }
    #endregion











    /// <summary>
    /// Makes the flow feasible one violator at a time. Each round takes the worst violation, excess
    /// before shortfall, and builds an auxiliary arc whose capacity is that violation.
    /// FordAndFulkerson2 then sends flow around cycles through the auxiliary arc. If the arc fills,
    /// the violator is corrected in ArcosMatConPyS and a step is stored. The result is true when
    /// the total violation reaches 0, or was 0 from the start, and false as soon as an auxiliary
    /// arc cannot be filled.
    /// </summary>
    public bool flujoFactible2(ListaArcos l)
    {
        LlenarListasdeArcos(RedFicticiaFlujoFactible, ArcosMatConPyS); //LLenamos la lista auxiliar.

        int M = 0;
        bool Arranquemos = true;
        int indicador = (int)CalcularIndic(ArcosMatConPyS);
        indicOri = indicador;
        // Counts rounds for the step captions and is raised before the round's outcome is known.
        int ContadorPasosScroll = 0;
        Arco AuxArcoEliminado;
        Arco ArcoViolador;
        while (indicador != 0 && Arranquemos)
        {
            if (BuscarArcoConViolacionSuperior(ArcosMatConPyS) != null) //Busca si hay arcos con violacion superior 
            {
                Arco VioladorSuperior = BuscarArcoConViolacionSuperior(ArcosMatConPyS); //Si es igual a nulo esque no encontro nada sino devuelve a aquel que viola.
                // For an excess, the auxiliary arc runs against the violator: an arc from 1 to 3
                // with capacity 5 and flow 8 gives an arc from 3 to 1 with capacity 3, and
                // labelling looks for another way from 1 to 3.
                AuxArcoEliminado = new Arco(VioladorSuperior.getTerminal(), VioladorSuperior.getInicio(), VioladorSuperior.getFlujo() - VioladorSuperior.getCapacidad(), VioladorSuperior.getCotaInferior(), VioladorSuperior.getCosto(), VioladorSuperior.getFlujo());
                RedFicticiaFlujoFactible.EliminarNodo(VioladorSuperior.getInicio(), VioladorSuperior.getTerminal());
                ArcoViolador = VioladorSuperior;
                // M gives the sign of the final correction: 1 lowers the violator's flow, -1
                // raises it.
                M = 1;

            }
            else
            {
                Arco VioladorInferior = BuscarArcoConViolacionInferior(ArcosMatConPyS);
                ArcoViolador = VioladorInferior;
                // For a shortfall, the auxiliary arc runs along the violator: lower bound 4 with
                // flow 1 gives capacity 3, and labelling looks for a way back from the violator's
                // terminal to its inicio.
                AuxArcoEliminado = new Arco(VioladorInferior.getInicio(), VioladorInferior.getTerminal(), VioladorInferior.getCotaInferior() - VioladorInferior.getFlujo(), VioladorInferior.getCotaInferior(), VioladorInferior.getCosto(), VioladorInferior.getFlujo());
                RedFicticiaFlujoFactible.EliminarNodo(VioladorInferior.getInicio(), VioladorInferior.getTerminal());
                M = -1;
            }

            // As in flujoFactible, every remaining arc's bounds stretch to hold its flow: lower
            // bound 3 with flow 1 becomes 1.
            for (NodoArcos aux = RedFicticiaFlujoFactible.getCabeza(); aux != null; aux = aux.getProx())
            {
                aux.getArc().setCotaInferior(Minimo((int)aux.getArc().getCotaInferior(), (int)aux.getArc().getFlujo()));
                aux.getArc().setCapacidad(Maximo((int)aux.getArc().getCapacidad(), (int)aux.getArc().getFlujo()));
            }//RED FICTICIA LISTA PARA USARSE

            // The auxiliary arc starts empty, so its free room equals the violation, which MARCAR2
            // takes as the first label.
            AuxArcoEliminado.setFlujo(0);
            AuxArcoEliminado.setCotaInferior(0);

            // Inserted at the head, where FordAndFulkerson2 expects to find it.
            RedFicticiaFlujoFactible.InsertarArco(AuxArcoEliminado);
            FordAndFulkerson2(AuxArcoEliminado);
            ContadorPasosScroll++;
            //Verificaciones ultimas del Flujo Factible:
            if (AuxArcoEliminado.getFlujo() == AuxArcoEliminado.getCapacidad()) //Aqui si que si, quitar el Arco Dual de la red que entran en eliminar nodo.
            {
                Arco ArcCorrecto = ArcosMatConPyS.buscarArco(ArcoViolador.getInicio(), ArcoViolador.getTerminal());
                // A full auxiliary arc means the whole violation moved: with M = 1, flow 8 drops
                // by 3 to the capacity 5; with M = -1, flow 1 rises by 3 to the lower bound 4.
                ArcCorrecto.setFlujo(ArcCorrecto.getFlujo() - M * AuxArcoEliminado.getFlujo());

                //Eliminar la resta que hiciste del camino auxiliar.
                RedFicticiaFlujoFactible.EliminarNodo(AuxArcoEliminado.getInicio(), AuxArcoEliminado.getTerminal());
                // The corrected arc goes back into the relaxed network, because the paths of later
                // rounds may run through it.
                RedFicticiaFlujoFactible.InsertarArco(new Arco(ArcCorrecto.getNumeroArco(), ArcCorrecto.getInicio(), ArcCorrecto.getTerminal(), ArcCorrecto.getCosto(), ArcCorrecto.getCotaInferior(), ArcCorrecto.getCapacidad(), ArcCorrecto.getFlujo()));
                for (NodoArcos CopyNodo = RedFicticiaFlujoFactible.getCabeza(); CopyNodo != null; CopyNodo = CopyNodo.getProx())
                {
                    ArcosMatConPyS.ModificarFlujos(CopyNodo.getArc().getInicio(), CopyNodo.getArc().getTerminal(), (int)CopyNodo.getArc().getFlujo());
                }
                // The step is stored from the main list once the violator is corrected: the
                // relaxed network holds the auxiliary arc instead, which replay would match by
                // its ends.
                AgregarListaAPaso(ArcosMatConPyS, "Flujo Factible, Paso Num: "+ContadorPasosScroll);
            }
            else
            {

                // An auxiliary arc left partly filled ends the phase and makes the result false.
                Arranquemos = false;
            }

            // Recomputed from ArcosMatConPyS, which now holds the corrected violator.
            indicador = (int)CalcularIndic(ArcosMatConPyS); //CALCULAR SI MEJORAMOS
        }
        return Arranquemos;
    }

    /// <summary>
    /// Labelling for one auxiliary arc eR. It starts at eR's terminal with eR's free room and stops
    /// once eR's inicio is labelled or nothing qualifies, so the path found and eR together form a
    /// cycle. Arcs are read from ArcosMatConPyS, with the forward-before-backward rules of MARCAR.
    /// </summary>
    void MARCAR2(ListaNodos Y, Arco eR)
    {
        Y.insertarFinal(new NodoFlujo(eR.getTerminal()));
        bool Continuar = true;
        Landa = new ListaLandas();
        Landa.insertarFinal(eR.getTerminal(), (int)(eR.getCapacidad() - eR.getFlujo()));
        LCostos = new ListaCostos();
        epsilonAuxFF = 0;

        // A full eR, with room 0, skips labelling and leaves epsilonAuxFF at 0, which ends
        // FordAndFulkerson2.
        if (Landa.buscarLanda(eR.getTerminal()) > 0)
        {
            while (!Y.Esta(new NodoFlujo(eR.getInicio())) && Continuar)
            {
                Arco AuxArc = ExisteArcoConXenY(ArcosMatConPyS, Y);
                if (AuxArc != null)
                {
                    Y.insertarFinal(new NodoFlujo(AuxArc.getTerminal()));
                    Landa.insertarFinal(AuxArc.getTerminal(), Minimo(Landa.buscarLanda(AuxArc.getInicio()), (int)(AuxArc.getCapacidad() - AuxArc.getFlujo())));
                    LCostos.insertarFinal(AuxArc, (int)(LCostos.BuscarCostoArcoAntecesor(AuxArc.getInicio()) + AuxArc.getCosto()));
                    AntecesoresArcos.insertarFinal(new NodoAntecesores(new NodoFlujo(AuxArc.getTerminal()), AuxArc));
                }
                else
                {
                    Arco AuxArc2 = ExisteArcoConYenY(ArcosMatConPyS, Y);
                    if (AuxArc2 != null)
                    {

                        Y.insertarFinal(new NodoFlujo(AuxArc2.getInicio()));
                        Landa.insertarFinal(AuxArc2.getInicio(), Minimo(Landa.buscarLanda(AuxArc2.getTerminal()), (int)(AuxArc2.getFlujo() - AuxArc2.getCotaInferior())));
                        LCostos.insertarFinal(AuxArc2, (int)(LCostos.BuscarCostoArcoAntecesor(AuxArc2.getInicio()) + AuxArc2.getCosto()));
                        AntecesoresArcos.insertarFinal(new NodoAntecesores(new NodoFlujo(AuxArc2.getInicio()), AuxArc2));
                    }
                    else
                    {
                        Continuar = false;
                    }
                }
            }
            if (Continuar)
            {
                // Epsilon is the label that reached eR's inicio, the smallest residual along the
                // path.
                epsilonAuxFF = Landa.buscarLanda(eR.getInicio());
            }
        }
    }


    /// <summary>
    /// Repeats labelling and augmenting while labelling reaches eR's inicio with epsilon from 1 to
    /// 999. An epsilon of 0, from a residual below 1, or of 1000 or more ends the loop.
    /// </summary>
    void FordAndFulkerson2(Arco eR)
    {
        bool end = false;
        bool aux = true;
        ListaNodos Y = new ListaNodos();


        do
        {
            ListaArcos AVectores = new ListaArcos();
            ListaArcos Caminito = new ListaArcos();
            ListaArcos Caminon = new ListaArcos();
            AntecesoresArcos = new ListaAntecesores();

            // Y is emptied each round so nodes can be labelled again against the updated flows,
            // and AntecesoresArcos is made new for the same reason.
            Y.setCabeza(null);
            NodoFlujo AuxNodoFlujo1 = new NodoFlujo();
            MARCAR2(Y, eR);

            if (Y.Esta(new NodoFlujo(eR.getInicio())) && epsilonAuxFF > 0 && epsilonAuxFF < 1000)
            {
                // The walk list opens with eR itself, whose flow is updated directly rather than
                // looked up in the relaxed network.
                Caminito.insertarFinal(eR);
                end = true;
                AuxNodoFlujo1 = new NodoFlujo(eR.getInicio());

                Arco AuxArcoencontradoCAMINITO = new Arco();
                // The walk runs back from eR's inicio until it reaches eR's terminal, where
                // labelling began.
                while (AuxNodoFlujo1.getNumeroNodo() != eR.getTerminal())
                {
                    AuxArcoencontradoCAMINITO = AntecesoresArcos.BuscarAntecesor(AuxNodoFlujo1, LCostos);
                    if (AuxNodoFlujo1.getNumeroNodo() == AuxArcoencontradoCAMINITO.getTerminal()) //Ojo cuidado, distincion de arcos.
                    {
                        Caminito.insertarFinal(AuxArcoencontradoCAMINITO);
                        AuxNodoFlujo1 = new NodoFlujo(AuxArcoencontradoCAMINITO.getInicio());
                    }
                    else
                    {
                        Caminon.insertarFinal(AuxArcoencontradoCAMINITO);
                        AuxNodoFlujo1 = new NodoFlujo(AuxArcoencontradoCAMINITO.getTerminal());
                    }
                }


                //Modificando du grafo
                NodoArcos nodo;
                Arco aRC;
                // Arcs are matched by their ends in the relaxed network, past eR at its head,
                // which may share its ends with a path arc: the return arc does when the violator
                // runs from source to sink. A path arc absent from it would make buscarArco return
                // null here. The path's arcs come from the main list, which the labelling reads,
                // and take the same change there, so the next labelling sees only the room left.
                ListaArcos RedSinAuxiliar = new ListaArcos(RedFicticiaFlujoFactible.getCabeza().getProx());
                for (nodo = Caminito.getCabeza(); nodo != null; nodo = nodo.getProx())
                {
                    // Compared by reference, so only eR itself takes this branch, even when a path
                    // arc has the same ends.
                    if (nodo.getArc() == eR)
                    {
                        eR.setFlujo(eR.getFlujo() + epsilonAuxFF);
                    }
                    else
                    {
                        aRC = RedSinAuxiliar.buscarArco(nodo.getArc().getInicio(), nodo.getArc().getTerminal());
                        aRC.setFlujo(aRC.getFlujo() + epsilonAuxFF);
                        nodo.getArc().setFlujo(nodo.getArc().getFlujo() + epsilonAuxFF);
                    }
                }
                for (NodoArcos nodo2 = Caminon.getCabeza(); nodo2 != null; nodo2 = nodo2.getProx())
                {
                    aRC = RedSinAuxiliar.buscarArco(nodo2.getArc().getInicio(), nodo2.getArc().getTerminal());
                    aRC.setFlujo(aRC.getFlujo() - epsilonAuxFF);
                    nodo2.getArc().setFlujo(nodo2.getArc().getFlujo() - epsilonAuxFF);

                }
            }
            print("Aqui!");
        } while (Y.Esta(new NodoFlujo(eR.getInicio())) && epsilonAuxFF > 0 && epsilonAuxFF < 1000);
    }

    /// <summary>
    /// Adds a new copy of every arc of ListaFuente to ListaDestino, each at its head, so the copy
    /// runs in reverse order; the original ends of the copies stay 0.
    /// </summary>
    private void LlenarListasdeArcos(ListaArcos ListaDestino, ListaArcos ListaFuente)
    {
        for (NodoArcos copy = ListaFuente.getCabeza(); copy != null; copy = copy.getProx())
        {
            Arco Arc = copy.getArc();
            ListaDestino.InsertarArco(new Arco(Arc.getNumeroArco(), Arc.getInicio(), Arc.getTerminal(), Arc.getCosto(), Arc.getCotaInferior(), Arc.getCapacidad(), Arc.getFlujo()));
        }
    }

    /// <summary>
    /// Fills MatrizDistanciasInicial for node numbers 0 to numeroNodos - 1 from Arcos. The diagonal
    /// is never written here, so it keeps the 0 it was allocated with.
    /// </summary>
    public void llenarMatrizDistenciasInicial(int numeroNodos, ListaArcos Arcos)
    {
        for (int i = 0; i < numeroNodos; i++)
            for (int j = 0; j < numeroNodos; j++)
            {
                if (i != j)
                {
                    // Of several arcs with the same ends the cheapest is seen: in a residual
                    // network the reversed arc of one arc can share its ends with another arc.
                    Arco ArcoEncontrado = Arcos.buscarArcoMenorCosto(i, j);
                    if (ArcoEncontrado != null)
                    {
                        MatrizDistanciasInicial[i, j] = ArcoEncontrado.getCosto();
                    }
                    else
                    {
                        MatrizDistanciasInicial[i, j] = 200000; //EL 200000 ES INDICADOR QUE NO EXISTE UN ARCO.
                    }
                }
            }
    }
    /// <summary>
    /// Dantzig's method grows the solved matrix by one node per round. Round k computes distances
    /// between the new node k + 1 and each earlier node i, and flags a negative cycle when the two
    /// add up below 0. It then lets every earlier pair route through k + 1. It returns true at the
    /// first round with a cycle, after that round's loop over i ends, so ArcoAbsorvente holds the
    /// last pair flagged in it.
    /// </summary>
    public bool ResolverDanzig()
    {
        bool termino = false;
        int k = 0;
        // Node 0 starts alone at distance 0 from itself; each round without a cycle sets the new
        // node's own distance to 0.
        MatrizDistanciasMinimas[0, 0] = 0;

        while (k < NumeroNodos - 1 && !termino)
        {
            for (int i = 0; i <= k; i++)
            {
                double min1 = Minimo1(k, i);
                double min2 = Minimo2(k, i);
                if (min1 == 55) { print("Minimo1!!!!!"); }
                if (min2 == 55) { print("Minimo2!!!!");}
                MatrizDistanciasMinimas[k + 1, i] = Minimo1(k, i);
                MatrizDistanciasMinimas[i, k + 1] = Minimo2(k, i);
                //Verificacion circulo absorvente

                if ((MatrizDistanciasMinimas[k + 1, i] + MatrizDistanciasMinimas[i, k + 1]) < 0)
                {
                    // Example: costs 3 from 0 to 1 and -5 from 1 to 0 give -5 and 3 in round 0,
                    // summing to -2, so ArcoAbsorvente gets ends 0 and 1.
                    termino = true;
                    print("!!!!!!!! CUIDADO HAY UN CIRCUITO ABSORVENTE  !!!!!!!!!!!! Entre los nodos: " + (i + 1) + " y el nodo " + (k + 2));
                    ArcoAbsorvente.setInicio(i);
                    ArcoAbsorvente.setTerminal(k + 1);
                }
                else
                {
                    MatrizDistanciasMinimas[k + 1, k + 1] = 0;
                }
            }
            // After a cycle the through-k + 1 update is skipped, and the while condition ends the
            // loop.
            if (!termino)
            {
                for (int i = 0; i <= k; i++)
                {
                    for (int j = 0; j <= k; j++)
                    {

                        double min3 = Minimo3(k, i, j);
                        if (min3 == 55) { print("Minimo3!!"); }
                        MatrizDistanciasMinimas[i, j] = min3;
                    }
                }
            }
            k++;
        }
        return termino;
    }
    /// <summary>
    /// Distance from i to j with k + 1 allowed as a stopover. The current value stays unless going
    /// through k + 1 is strictly cheaper; in that case MatrizAntecesores[i, j] records the split
    /// from i to k + 1 and from k + 1 to j. For example 7 against 2 + 3 gives 5.
    /// </summary>
    public double Minimo3(int k, int i, int j)
    {
        int x = 0;
        //Sacar el nodo intermedio
        if (MatrizDistanciasMinimas[i, j] <= (MatrizDistanciasMinimas[i, k + 1] + MatrizDistanciasMinimas[k + 1, j]))
        {//Devolver valor original
            Antecesores[j, j] = "(" + i + "," + j + ")";
            NodoArcos ArcP1 = new NodoArcos(new Arco(i, j));
            MatrizAntecesores[j, j] = new ListaArcos(ArcP1);
            return MatrizDistanciasMinimas[i, j];
        }
        else
        {//Ver si deveulve la suma de los caminitos o el caminito
            Antecesores[i, j] = "(" + i + "," + (k + 1) + ")" + "->" + "(" + (k + 1) + "," + j + ")";
            NodoArcos NuevoArco = new NodoArcos(new Arco(i, k + 1));
            NuevoArco.setProx(new NodoArcos(new Arco(k + 1, j)));
            MatrizAntecesores[i, j] = new ListaArcos(NuevoArco);
            return MatrizDistanciasMinimas[i, k + 1] + MatrizDistanciasMinimas[k + 1, j];
        }
    }

    /// <summary>
    /// Shortest distance from the new node k + 1 to an earlier node i: the best direct arc from k +
    /// 1 to some earlier j plus the known distance from j to i, with the split stored in
    /// MatrizAntecesores[k + 1, i]. With the distance from i to itself at 0, the j = i term is the
    /// direct cost, so the result never exceeds the direct entry.
    /// </summary>
    public double Minimo1(int k, int i)
    {
        double min = 500000, aux = 0;
        for (int j = 0; j <= k; j++)
        {
            aux = MatrizDistanciasInicial[k + 1, j] + MatrizDistanciasMinimas[j, i];
            if (aux < min)
            {
                min = aux;
                Antecesores[k + 1, i] = "(" + (k + 1) + "," + (j) + ")" + "->" + "(" + (j) + "," + (i) + ")";
                NodoArcos NuevoArco = new NodoArcos(new Arco(k + 1, j));
                NuevoArco.setProx(new NodoArcos(new Arco(j, i)));
                MatrizAntecesores[k + 1, i] = new ListaArcos(NuevoArco);
            }

        }
        return min;
    }

    /// <summary>
    /// Mirror of Minimo1 toward k + 1: the known distance from i to an earlier j plus the direct
    /// arc from j to k + 1, with the split stored in MatrizAntecesores[i, k + 1].
    /// </summary>
    public double Minimo2(int k, int i)
    {
        double min = 500000, aux = 0;
        for (int j = 0; j <= k; j++)
        {
            aux = MatrizDistanciasMinimas[i, j] + MatrizDistanciasInicial[j, (k + 1)];
            if (aux < min)
            {
                min = aux;
                Antecesores[i, k + 1] = "(" + i + "," + j + ")" + "->" + "(" + (j) + "," + (k + 1) + ")";
                NodoArcos NuevoArco = new NodoArcos(new Arco(i, j));
                NuevoArco.setProx(new NodoArcos(new Arco(j, (k + 1))));
                MatrizAntecesores[i, k + 1] = new ListaArcos(NuevoArco);
            }
        }
        return min;
    }

    /// <summary>
    /// Cost times flow of the first arc in ArcosMatConPyS with arc's ends, or 0 when none matches.
    /// </summary>
    public double buscarCostoTotalArco(Arco arc)
    {
        double Costo = 0;
        double Flujo = 0;
        for (NodoArcos aux = ArcosMatConPyS.getCabeza(); aux != null; aux = aux.getProx())
        {
            if (aux.getArc().Inicio == arc.Inicio && aux.getArc().Terminal == arc.Terminal)
            {
                Costo = aux.getArc().costo;
                Flujo = aux.getArc().flujo;
                break;
            }
        }
        return Costo * Flujo;
    }

    /// <summary>
    /// Flow times cost over every arc of ArcosMatConPyS, the return arc included, unlike
    /// CalcularCostoTotal.
    /// </summary>
    public double CalcularCosto()
    {
        double SumT = 0;
        for (NodoArcos aux = ArcosMatConPyS.getCabeza(); aux != null; aux = aux.getProx())
        {
            SumT += (aux.getArc().getFlujo() * aux.getArc().getCosto());
        }
        return SumT;
    }

    /// <summary>
    /// Adds buscarCostoTotalArco for each path arc, so it sums cost times current flow of the
    /// matching arcs in ArcosMatConPyS.
    /// </summary>
    public double CalcularCostoDelCamino(ListaArcos b)
    {

        double Sum = 0;
        for (NodoArcos aux = b.getCabeza(); aux != null; aux = aux.getProx())
        {
            Sum = Sum + buscarCostoTotalArco(aux.getArc());
        }
        return Sum;

    }

    public void HacerCamino(int I, int T, ListaArcos Original, ListaArcos camino)
    {
        int Inicio = I;
        int Terminal = T;
        ListaArcos Aux = MatrizAntecesores[I, T];
        if (Aux != null) //Si el al menos un camino existe
        {
            Inicio = Aux.getCabeza().getArc().getInicio();
            Terminal = Aux.getCabeza().getArc().getTerminal();
            if (Original.buscarArco(Aux.getCabeza().getArc().getInicio(), Aux.getCabeza().getArc().getTerminal()) != null) //Estan en el grafo original
            {
                camino.insertarFinal(Aux.getCabeza().getArc());
            }
            else if (Inicio != Terminal)
            {
                HacerCamino(Inicio, Terminal, Original, camino);
            }

            // The second half is handled the same way after the first, which keeps the arcs in
            // path order.
            Inicio = Aux.getCabeza().getProx().getArc().getInicio();
            Terminal = Aux.getCabeza().getProx().getArc().getTerminal();
            if (Original.buscarArco(Aux.getCabeza().getProx().getArc().getInicio(), Aux.getCabeza().getProx().getArc().getTerminal()) != null)
            {
                camino.insertarFinal(Aux.getCabeza().getProx().getArc());
            }
            else if (Inicio != Terminal)
            {
                HacerCamino(Inicio, Terminal, Original, camino);
            }
            return;
        }
        else { camino = null; }
    }

    /// <summary>
    /// Runs HacerCamino into a new list; a pair with no stored split gives an empty list.
    /// </summary>
    public ListaArcos HacerCamino2(int I, int T, ListaArcos Original) //Aqui agrego el dato de la lista en la cual encontrar los arcos.
    {
        ListaArcos AUX = new ListaArcos();
        HacerCamino(I, T, Original, AUX);
        return AUX;
    }

    /// <summary>
    /// Cuts a closed walk of the residual network at a node it passes twice into two closed
    /// walks, keeps one whose residual cost is negative, and repeats until no node repeats. The
    /// costs add up, so a negative walk always leaves a negative part. A walk that is not negative
    /// is returned as it is.
    /// </summary>
    ListaArcos ReducirACicloSimpleNegativo(ListaArcos Recorrido)
    {
        List<Arco> Ciclo = new List<Arco>();
        for (NodoArcos aux = Recorrido.getCabeza(); aux != null; aux = aux.getProx())
        {
            Ciclo.Add(aux.getArc());
        }
        if (CostoResidual(Ciclo) >= 0)
        {
            return Recorrido;
        }
        for (int i = 0; i < Ciclo.Count; i++)
        {
            // Looks ahead for the next arc leaving the same node as arc i; arcs i to j - 1 then
            // form a closed walk from that node back to it. FindIndex gives -1 when there is none,
            // and a found index is at least 1.
            int j = Ciclo.FindIndex(i + 1, a => a.getInicio() == Ciclo[i].getInicio());
            if (j > 0)
            {
                // Example: the walk 1→2, 2→1, 1→3, 3→1 at i = 0 gives j = 2; the part is 1→2, 2→1
                // and the rest 1→3, 3→1, still closed. The part is kept when negative, the rest
                // otherwise.
                List<Arco> Parte = Ciclo.GetRange(i, j - i);
                Ciclo.RemoveRange(i, j - i);
                if (CostoResidual(Parte) < 0)
                {
                    Ciclo = Parte;
                }
                // The scan restarts from the first arc of the kept walk, since the loop adds 1 to
                // -1.
                i = -1;
            }
        }
        ListaArcos Resultado = new ListaArcos();
        foreach (Arco a in Ciclo)
        {
            Resultado.insertarFinal(a);
        }
        return Resultado;
    }

    /// <summary>
    /// Sum of the costs the distance matrix saw for these residual arcs.
    /// </summary>
    double CostoResidual(List<Arco> Arcos)
    {
        double Costo = 0;
        foreach (Arco a in Arcos)
        {
            Costo += RedFicticiaCostMinMOFIFICADA.buscarArcoMenorCosto(a.getInicio(), a.getTerminal()).getCosto();
        }
        return Costo;
    }

    /// <summary>
    /// Smallest capacity minus flow over the list, 600000 for an empty list; unlike
    /// EncontrarEpsilon2 it treats every arc as forward.
    /// </summary>
    public double EncontrarEpsilon(ListaArcos Arcs)
    {
        NodoArcos aux = Arcs.getCabeza();
        double Min = 600000;
        for (; aux != null; aux = aux.getProx())
        {
            if ((aux.getArc().getCapacidad() - aux.getArc().getFlujo()) < Min)
            {
                Min = aux.getArc().getCapacidad() - aux.getArc().getFlujo();
            }
        }
        return Min;
    }

    public void SaturarConEpsilon(ListaArcos Arcs, double Epsilon)
    {
        for (NodoArcos aux = Arcs.getCabeza(); aux != null; aux = aux.getProx())
        {
            aux.getArc().setFlujo(aux.getArc().getFlujo() + Epsilon);
        }
    }


    //NODOCONSERVATIVO
    public ListaArcos IniciarDantzigEncontrarCaminoCONSERVATIVIDAD(ListaArcos LArcos,int Inicio ,int terminal)
    {
        // Runs Dantzig on LArcos over node numbers 0 to NumeroNodos - 1, prints both matrices, and
        // returns the path from Inicio to terminal, empty when no split is stored. The matrices
        // stay behind for the caller to read.
        int numNodos = NumeroNodos;
        llenarMatrizDistenciasInicial(numNodos, LArcos);
        MostrarMatrizDistanciasInicial();
        ResolverDanzig();

        // Passing numNodos - 2 prints all rows, since MostrarMatrixDistanciasMinimas prints k + 2
        // of them.
        MostrarMatrixDistanciasMinimas(numNodos - 2);
        return HacerCamino2(Inicio, terminal, LArcos);
    }


    public ListaArcos IniciarDantzigEncontrarCamino(ListaArcos LArcos, int Inicio, int terminal)
    {
        // The matrix size here is the number of arcs in LArcos, as counted by contar.
        int numNodos1 = LArcos.contar();
        llenarMatrizDistenciasInicial(numNodos1, LArcos);
        MostrarMatrizDistanciasInicial();
        ResolverDanzig();

        MostrarMatrixDistanciasMinimas(numNodos1 - 2);
        return HacerCamino2(Inicio, terminal, LArcos);
    }

    /// <summary>
    /// Empties the two lists that LlevarListaArcos and flujoFactible2 add to, so it runs before
    /// each solve.
    /// </summary>
    public void InicializarTodo()
    {
        ArcosMatConPyS = new ListaArcos();
        RedFicticiaFlujoFactible = new ListaArcos();
    }

    public void VerListaArcos()
    {
        print(ArcosMatConPyS.MostrarFlujos());
    }

    public void VerLines()
    {
        List<GameObject> Lineas = ButtomInFlujoFactible.GetComponent<buttom>().lines;
        foreach (GameObject li in Lineas)
        {
            print("NumArco: " + li.GetComponent<Linea>().NumArco + " Inicio: " + li.GetComponent<Linea>().NodoInicioNum + " Final: " + li.GetComponent<Linea>().NodoFinalNum + " Costo: " + li.GetComponent<Linea>().Costo);
        }
    }

    /// <summary>
    /// Prints the cheapest path from NodoInicial to NodoFinal by arc cost, along with the sum of
    /// cost times current flow over its arcs. CrearArcoRetorno is called before the lines are read.
    /// </summary>
    public void IniciarDantzigEncontrarCamino2()
    {
        InicializarTodo();
        bool HayInicioYFinal = EncontrarNodosFinalEInicial();

        if (HayInicioYFinal == true)
        {
            ButtomInFlujoFactible.GetComponent<buttom>().CrearArcoRetorno(NodoInicial, NodoFinal);
            LlevarListaArcos();
            int numNodos = NumeroNodos;
            llenarMatrizDistenciasInicial(numNodos, ArcosMatConPyS);
            ResolverDanzig();
            ListaArcos CaminoMINI = HacerCamino2(NodoInicial, NodoFinal, ArcosMatConPyS);

            print("Tiene un costo de: " + CalcularCostoDelCamino(CaminoMINI));
            CaminoMINI.MostrarCamino();
        }
        else
        {
            print("Eror!!!");
        }

    }

    /// <summary>
    /// Runs Dantzig on RedFicticiaCostMinMOFIFICADA, which must be rebuilt first; true means a
    /// negative cycle, with its pair of ends in ArcoAbsorvente.
    /// </summary>
    public bool IniciarDantzigEncontrarCamino3()
    {

        int numNodos = NumeroNodos;
        llenarMatrizDistenciasInicial(numNodos, RedFicticiaCostMinMOFIFICADA);
        return ResolverDanzig();
    }

    /// <summary>
    /// Same run on any arc list, with NumeroNodos1 bounding the node numbers read.
    /// </summary>
    public bool IniciarDantzig(ListaArcos LArcos, int NumeroNodos1)
    {
        int numNodos = NumeroNodos1;
        llenarMatrizDistenciasInicial(numNodos, LArcos);
        return ResolverDanzig();
    }

    /// <summary>
    /// Builds a path from the splits of the last Dantzig run without running it again.
    /// </summary>
    public ListaArcos EncontrarCamino(ListaArcos LArcos, int Inicio, int terminal)
    {
        return HacerCamino2(Inicio, terminal, LArcos);
    }

    public void MostrarAntecesores()
    {
        for (int i = 0; i < NumeroNodos; i++)
        {
            for (int j = 0; j < NumeroNodos; j++)
            {
                print(Antecesores[i, j] + "---> (" + i + "," + j + ")");
            }
        }
    }

    /// <summary>
    /// Prints the top-left k + 2 rows and columns of MatrizDistanciasMinimas, one print per row.
    /// </summary>
    public void MostrarMatrixDistanciasMinimas(int k)
    {
        string Matrizparamostrar = string.Empty;
        for (int i = 0; i < k + 2; i++)
        {
            Matrizparamostrar = string.Empty;
            for (int j = 0; j < k + 2; j++)
            {
                Matrizparamostrar += "   " + MatrizDistanciasMinimas[i, j];
            }

            print(Matrizparamostrar);
        }
    }

    public void MostrarMatrizDistanciasInicial()
    {
        string Mparamostrar = string.Empty;
        for (int i = 0; i < NumeroNodos; i++)
        {
            Mparamostrar = string.Empty;
            for (int j = 0; j < NumeroNodos; j++)
            {
                Mparamostrar += "   " + MatrizDistanciasInicial[i, j];
            }
            print(Mparamostrar);
        }
    }

    /// <summary>
    /// Collects the arcs of ArcosAuxVerificarConservacion that leave node i, sharing the same Arco
    /// objects, in reverse order.
    /// </summary>
    public ListaArcos EncontrarArcosQueSalenDelNodoI(int i)
    {
        ListaArcos ListaArcosSalenDeI = new ListaArcos();
        for (NodoArcos aux = ArcosAuxVerificarConservacion.getCabeza(); aux != null; aux = aux.getProx())
        {
            if (aux.getArc().getInicio() == i)
            {
                ListaArcosSalenDeI.InsertarArco(aux.getArc());
            }
        }
        return ListaArcosSalenDeI;
    }

    /// <summary>
    /// Collects the arcs entering node i, the same way.
    /// </summary>
    public ListaArcos EncontrarArcosQueENTRANAlNodoI(int i)
    {
        ListaArcos ListaArcosSalenDeI = new ListaArcos();
        for (NodoArcos aux = ArcosAuxVerificarConservacion.getCabeza(); aux != null; aux = aux.getProx())
        {
            if (aux.getArc().getTerminal() == i)
            {
                ListaArcosSalenDeI.InsertarArco(aux.getArc());
            }
        }
        return ListaArcosSalenDeI;
    }

    /// <summary>
    /// Reads the node list for the current screen and model and records the start node, the end
    /// node and the node count. It then allocates the four matrices at that size, discarding
    /// earlier results. A node flagged as both counts only as a start, and of several starts the
    /// last in the list is kept.
    /// </summary>
    public bool EncontrarNodosFinalEInicial()
    {
        List<GameObject> TotalNODOSRETOS = null;
        if (MainInFlujoFactible.GetComponent<Main>().GeneralOpcionSeleccionada == 2)
        {
            if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1)
            {
                TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().gos; //Lines por que es modelo estandar
            }
            else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3)
            {

                TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaNodosAgenteVIAJERO;
            }
            else if (MainInFlujoFactible.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2)
            {

                TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaNodosTRANSPORTE;
            }
        }
        else if (MainInFlujoFactible.GetComponent<Main>().GeneralOpcionSeleccionada == 3)
        {
            TotalNODOSRETOS = ButtomInFlujoFactible.GetComponent<buttom>().ListaNodosRETOS;

        }

        int CantidadNodosInicial = 0;
        int CantidadNodosFinal = 0;

        foreach (GameObject nodo in TotalNODOSRETOS)
        {
            if (nodo.GetComponent<Nodo>().EsNodoInicial)
            {
                NodoInicial = nodo.GetComponent<Nodo>().NodoNum;
                CantidadNodosInicial++;
            }
            else if (nodo.GetComponent<Nodo>().EsNodoFinal)
            {
                NodoFinal = nodo.GetComponent<Nodo>().NodoNum;
                CantidadNodosFinal++;
            }
        }


        // The node count, not the highest node number, sizes the matrices, so node numbers must
        // stay below it.
        NumeroNodos = TotalNODOSRETOS.Count;

        //Inicializacion de matrices:
        MatrizDistanciasInicial = new double[NumeroNodos, NumeroNodos];
        MatrizDistanciasMinimas = new double[NumeroNodos, NumeroNodos];
        MatrizAntecesores = new ListaArcos[NumeroNodos, NumeroNodos];
        Antecesores = new string[NumeroNodos, NumeroNodos];

        // Two start nodes and no end node would leave NodoFinal stale and the path searches
        // without an end, so one of each is required.
        if (CantidadNodosInicial == 1 && CantidadNodosFinal == 1)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    public void FlujoFactible()
    {

    }













    private void OnGUI()
    {
    }
    /*************************************************************/
    //   -----LISTA LANDAS-------
   public class NodoLandas
    {
        /// <summary>
        /// A node number and its label, chained through prox.
        /// </summary>
        private int Nodo;
        private int Landa;
        private NodoLandas prox;

        public NodoLandas()
        {
        }

        public NodoLandas(int Nodo, int Landa)
        {
            this.Nodo = Nodo;
            this.Landa = Landa;
        }

        public int getNodo()
        {
            return Nodo;
        }

        public void setNodo(int Nodo)
        {
            this.Nodo = Nodo;
        }

        public int getLanda()
        {
            return Landa;
        }

        public void setLanda(int Landa)
        {
            this.Landa = Landa;
        }

        public NodoLandas getProx()
        {
            return prox;
        }

        public void setProx(NodoLandas prox)
        {
            this.prox = prox;
        }


    }
    /// <summary>
    /// Singly linked list of labels in labelling order; nothing stops a node from appearing twice,
    /// and lookups return the first entry.
    /// </summary>
    public class ListaLandas
    {
        private NodoLandas cabeza;

        public ListaLandas()
        {
        }

        public NodoLandas getCabeza()
        {
            return cabeza;
        }

        public void setCabeza(NodoLandas cabeza)
        {
            this.cabeza = cabeza;

        }

        /// <summary>
        /// Walks to the tail on every append; the one-element case links the same way as the
        /// general one.
        /// </summary>
        public void insertarFinal(int Nodo, int Landa)
        {
            NodoLandas nuevo = new NodoLandas(Nodo, Landa);
            NodoLandas temp = this.cabeza;

            if (this.cabeza == null)
            {
                this.cabeza = nuevo;
            }
            else if (this.cabeza.getProx() == null)
            {
                this.cabeza.setProx(nuevo);
            }
            else
            {
                while (temp.getProx() != null)
                {
                    temp = temp.getProx();
                }
                temp.setProx(nuevo);
            }
        }
        /// <summary>
        /// Label of the first entry for Nodo, or 0 when the list is empty or lacks it, so callers
        /// cannot tell a missing label from a 0 label.
        /// </summary>
        public int buscarLanda(int Nodo)
        {
            NodoLandas aux = cabeza;
            int Aux2 = 0;
            bool Encontre = false;
            if (aux == null)
            {
                return 0;
            }
            while (!Encontre && aux != null)
            {

                if (aux.getNodo() == Nodo)
                {
                    Aux2 = aux.getLanda();
                    Encontre = true;
                }
                aux = aux.getProx();
            }
            if (Encontre)
            {
                return Aux2;
            }
            else
            {
                return 0;
            }

        }
    }

    // --------Cierre lista Landas

    //-----LISTA COSTO--------
    public class NodoCostos
    {
        /// <summary>
        /// The arc this entry is for and the cumulative cost recorded with it.
        /// </summary>
        private Arco e;
        private int costo;
        private NodoCostos prox;

        public NodoCostos(Arco e, int costo)
        {
            this.e = e;
            this.costo = costo;
        }

        public NodoCostos()
        {
        }

        public Arco getE()
        {
            return e;
        }

        public void setE(Arco e)
        {
            this.e = e;
        }

        public int getCosto()
        {
            return costo;
        }

        public void setCosto(int costo)
        {
            this.costo = costo;
        }

        public NodoCostos getProx()
        {
            return prox;
        }

        public void setProx(NodoCostos prox)
        {
            this.prox = prox;
        }


    }

    /// <summary>
    /// Cumulative path cost for each labelled arc, in labelling order.
    /// </summary>
    public class ListaCostos
    {
        private NodoCostos cabeza;

        public ListaCostos()
        {
        }

        public NodoCostos getCabeza()
        {
            return cabeza;
        }

        public void setCabeza(NodoCostos cabeza)
        {
            this.cabeza = cabeza;
        }
        public void insertarFinal(Arco e, int Costo)
        {
            NodoCostos nuevo = new NodoCostos(e, Costo);
            NodoCostos temp = this.cabeza;

            if (this.cabeza == null)
            {
                this.cabeza = nuevo;
            }
            else if (this.cabeza.getProx() == null)
            {
                this.cabeza.setProx(nuevo);
            }
            else
            {
                while (temp.getProx() != null)
                {
                    temp = temp.getProx();
                }
                temp.setProx(nuevo);
            }
        }

        /// <summary>
        /// Cost stored for the last arc ending at the parameter NodoFinal, not the field of the
        /// same name. Arcs ending at node 0 never match, so node 0 always gets 0, as does a node
        /// with no entry. Entries ending at 2 with costs 5 and then 7 give 7.
        /// </summary>
        public int BuscarCostoArcoAntecesor(int NodoFinal)
        {
            NodoCostos Aux2 = cabeza;
            int Costo = 0;

            while (Aux2 != null)
            {
                if (Aux2.getE().getTerminal() == NodoFinal && Aux2.getE().getTerminal() != 0)
                {
                    Costo = Aux2.getCosto();
                }
                Aux2 = Aux2.getProx();
            }
            return Costo;
        }

        /// <summary>
        /// Cost stored for the last entry whose arc has the same ends as arc, or 0.
        /// </summary>
        public int BuscarCostoArco(Arco arc)
        {
            NodoCostos Aux2 = cabeza;
            int Costo = 0;

            while (Aux2 != null)
            {
                if (Aux2.getE().getInicio() == arc.getInicio() && Aux2.getE().getTerminal() == arc.getTerminal())
                {
                    Costo = Aux2.getCosto();
                }
                Aux2 = Aux2.getProx();
            }

            return Costo;
        }

    }

    //---------------CIERRE LISTA COSTO

    //---LISTA ANTECESORES
    public class NodoAntecesores
    {
        /// <summary>
        /// A labelled node and the arc that labelled it.
        /// </summary>
        private NodoFlujo Antecedido;
        private Arco Antecesor;
        private NodoAntecesores prox;

        public NodoAntecesores()
        {
        }

        public NodoAntecesores(NodoFlujo Antecedido, Arco Antecesor)
        {
            this.Antecedido = Antecedido;
            this.Antecesor = Antecesor;
        }

        public NodoFlujo getAntecedido()
        {
            return Antecedido;
        }

        public void setAntecedido(NodoFlujo Antecedido)
        {
            this.Antecedido = Antecedido;
        }

        public Arco getAntecesor()
        {
            return Antecesor;
        }

        public void setAntecesor(Arco Antecesor)
        {
            this.Antecesor = Antecesor;
        }

        public NodoAntecesores getProx()
        {
            return prox;
        }

        public void setProx(NodoAntecesores prox)
        {
            this.prox = prox;
        }


    }

    //NODO FLUJO CONSERVATIVO
    public class NodoFlujo
    {
        /// <summary>
        /// Wraps only a node number; lists compare entries by this number, not by object.
        /// </summary>
        private int NumeroNodo;

        public NodoFlujo()
        {
        }

        public NodoFlujo(int NumeroNodo)
        {
            this.NumeroNodo = NumeroNodo;
        }

        public int getNumeroNodo()
        {
            return NumeroNodo;
        }

        public void setNumeroNodo(int NumeroNodo)
        {
            this.NumeroNodo = NumeroNodo;
        }


    }

    public class NodoListaNodos
    {

        private NodoFlujo nodo;
        private NodoListaNodos prox;

        public NodoListaNodos()
        {
        }

        public NodoListaNodos(NodoFlujo nodo)
        {
            this.nodo = nodo;
        }
        public NodoFlujo getNodo()
        {
            return nodo;
        }

        public void setNodo(NodoFlujo nodo)
        {
            this.nodo = nodo;
        }

        public NodoListaNodos getProx()
        {
            return prox;
        }

        public void setProx(NodoListaNodos prox)
        {
            this.prox = prox;
        }


    }

    //Lista flujoConservativo
    public class ListaNodos
    {
        /// <summary>
        /// Head of the chain of labelled nodes; setCabeza(null) empties it.
        /// </summary>
        NodoListaNodos cabeza;

        public ListaNodos()
        {
        }

        public NodoListaNodos getCabeza()
        {
            return cabeza;
        }
        /// <summary>
        /// True when any entry has a's number; the scan runs to the end even after a match.
        /// </summary>
        public bool Esta(NodoFlujo a) { 
            bool resp = false;
            for(NodoListaNodos aux = cabeza; aux != null; aux = aux.getProx())
            {
                if (aux.getNodo().getNumeroNodo() == (a.getNumeroNodo()))
                {
                    resp = true;
                }
            }
            return resp;
        }

        public void setCabeza(NodoListaNodos cabeza)
        {
            this.cabeza = cabeza;
        }
        public void insertarFinal(NodoFlujo nuevoN)
        {
            NodoListaNodos nuevo = new NodoListaNodos(nuevoN);
            NodoListaNodos temp = this.cabeza;

            if (this.cabeza == null)
            {
                this.cabeza = nuevo;
            }
            else if (this.cabeza.getProx() == null)
            {
                this.cabeza.setProx(nuevo);
            }
            else
            {
                while (temp.getProx() != null)
                {
                    temp = temp.getProx();
                }
                temp.setProx(nuevo);
            }
        }
    }
    //Fin Lista flujoConervativo

    //CIERRE NODO FLUJO CONSERVATIVO

    public class ListaAntecesores
    {
        private NodoAntecesores cabeza;

        public ListaAntecesores()
        {
        }

        public NodoAntecesores getCabeza()
        {
            return cabeza;
        }

        public void setCabeza(NodoAntecesores Cabeza)
        {
            this.cabeza = Cabeza;
        }

        /// <summary>
        /// Among the records for antecedido, returns the arc with the lowest cost in Costos,
        /// strictly below 10000, keeping the earlier of equal costs; null when there is none.
        /// </summary>
        public Arco BuscarAntecesor(NodoFlujo antecedido, ListaCostos Costos)
        {
            Arco ArcoAntecesor = null;
            int CostoMINS = 10000;
            NodoAntecesores AUXlista = cabeza;
            while (AUXlista != null)
            {

                if (AUXlista.getAntecedido().getNumeroNodo() == antecedido.getNumeroNodo() && Costos.BuscarCostoArco(AUXlista.getAntecesor()) < CostoMINS)
                {
                    ArcoAntecesor = AUXlista.getAntecesor();
                    CostoMINS = Costos.BuscarCostoArco(AUXlista.getAntecesor());
                }
                AUXlista = AUXlista.getProx();
            }
            return ArcoAntecesor;
        }

        /// <summary>
        /// Links nuevoN itself at the tail, without copying it.
        /// </summary>
        public void insertarFinal(NodoAntecesores nuevoN)
        {
            NodoAntecesores temp = cabeza;

            if (cabeza == null)
            {
                cabeza = nuevoN;
            }
            else if (cabeza.getProx() == null)
            {
                cabeza.setProx(nuevoN);
            }
            else
            {
                while (temp.getProx() != null)
                {
                    temp = temp.getProx();
                }
                temp.setProx(nuevoN);
            }
        }

    }

    //---CIERRE LISTA ANTECESORES---    
    public class Arco
    {
        public int Inicio;
        public int Terminal;
        public int NumeroArco;
        public double costo;
        public double cotaInferior;
        public double capacidad;
        public double flujo;
        /// <summary>
        /// Ends of the real arc that a residual arc comes from; only the 8-argument constructor
        /// sets them, so arcs built otherwise keep 0.
        /// </summary>
        public int RFCMOriginalInicio;
        public int RFCMOriginalFinal;

        public Arco(int Inicio, int Terminal, double capac, double cotainferi, double cost, double fluj, int OriInicio, int OriFinal)
        {
            this.Inicio = Inicio;
            this.Terminal = Terminal;
            capacidad = capac;
            cotaInferior = cotainferi;
            costo = cost;
            flujo = fluj;
            RFCMOriginalFinal = OriFinal;
            RFCMOriginalInicio = OriInicio;
        }

        public Arco()
        {
        }

        /// <summary>
        /// The only constructor that sets NumeroArco.
        /// </summary>
        public Arco(int numeroarco, int inicio, int terminal, double costos, double cotainferior, double capacidadd, double flujos)
        {
            this.Inicio = inicio;
            this.Terminal = terminal;
            this.costo = costos;
            this.cotaInferior = cotainferior;
            this.capacidad = capacidadd;
            this.flujo = flujos;
            this.NumeroArco = numeroarco;
        }

        /// <summary>
        /// Ends only, with bounds, cost and flow at 0; the path splits of Minimo1, Minimo2 and
        /// Minimo3 are built from it.
        /// </summary>
        public Arco(int Inicio, int Terminal)
        {
            this.Inicio = Inicio;
            this.Terminal = Terminal;
        }

        /// <summary>
        /// Same argument order as the 8-argument constructor without the original ends, which stay
        /// 0, as does NumeroArco.
        /// </summary>
        public Arco(int Inicio, int Terminal, double capac, double cotainferi, double cost, double fluj)
        {
            this.Inicio = Inicio;
            this.Terminal = Terminal;
            this.capacidad = capac;
            this.cotaInferior = cotainferi;
            this.costo = cost;
            this.flujo = fluj;
        }

        public int getRFCMOriginalInicio()
        {
            return RFCMOriginalInicio;

        }

        public void setRFCMOriginalInicio(int Inicio)
        {
            this.RFCMOriginalInicio = Inicio;
        }

        public int getRFCMOriginalFinal()
        {
            return RFCMOriginalFinal;

        }

        public void setRFCMOriginalFinal(int Terminal)
        {
            this.RFCMOriginalFinal = Terminal;
        }


        public int getNumeroArco()
        {
            return NumeroArco;
        }

        public void setNumeroArco(int NumeroArco)
        {
            this.NumeroArco = NumeroArco;
        }

        public int getInicio()
        {
            return Inicio;
        }

        public void setInicio(int Inicio)
        {
            this.Inicio = Inicio;
        }

        public int getTerminal()
        {
            return Terminal;
        }

        public void setTerminal(int Terminal)
        {
            this.Terminal = Terminal;
        }

        public double getCosto()
        {
            return costo;
        }

        public void setCosto(double costo)
        {
            this.costo = costo;
        }

        public double getCotaInferior()
        {
            return cotaInferior;
        }

        public void setCotaInferior(double cotaInferior)
        {
            this.cotaInferior = cotaInferior;
        }

        public double getCapacidad()
        {
            return capacidad;
        }

        public void setCapacidad(double capacidad)
        {
            this.capacidad = capacidad;
        }

        public double getFlujo()
        {
            return flujo;
        }

        public void setFlujo(double flujo)
        {
            this.flujo = flujo;
        }


    }

    /// <summary>
    /// One link of a ListaArcos chain; two lists can share links, as when a ListaArcos is built on
    /// an existing node.
    /// </summary>
    public class NodoArcos
    {

        private Arco Arc;
        private NodoArcos prox;

        public NodoArcos()
        {
            prox = null;
        }

        public NodoArcos(Arco Arc)
        {
            this.Arc = Arc;
            prox = null;
        }

        public Arco getArc()
        {
            return Arc;
        }

        public void setArc(Arco Arc)
        {
            this.Arc = Arc;
        }

        public NodoArcos getProx()
        {
            return prox;
        }

        public void setProx(NodoArcos prox)
        {
            this.prox = prox;
        }


    }

    /// <summary>
    /// Singly linked list of arcs searched by their ends; arcs with equal ends are allowed, and
    /// most lookups act on the first.
    /// </summary>
    public class ListaArcos
    {

        private NodoArcos cabeza;

        public ListaArcos()
        {
        }

        /// <summary>
        /// Wraps an existing chain without copying it, so a change made through either list shows
        /// in both.
        /// </summary>
        public ListaArcos(NodoArcos cabeza1)
        {
            this.cabeza = cabeza1;
        }

        public NodoArcos getCabeza()
        {
            return cabeza;
        }

        public void setCabeza(NodoArcos cabeza)
        {
            this.cabeza = cabeza;
        }

        /// <summary>
        /// Prepends, unlike insertarFinal, so a list filled with it runs in reverse order of
        /// insertion.
        /// </summary>
        public void InsertarArco(Arco Arc)
        {
            NodoArcos nuevo = new NodoArcos(Arc);
            NodoArcos temp = cabeza;

            if (temp == null)
            {
                cabeza = nuevo;
            }
            else
            {
                nuevo.setProx(temp);
                cabeza = nuevo;
            }
        }


        /// <summary>
        /// Unlinks only the first arc with ends i and j; nothing changes when the list is empty or
        /// has no match.
        /// </summary>
        public void EliminarNodo(int i, int j)
        {
            NodoArcos temp = cabeza;
            if (temp == null) { return; }

            if (temp.getArc().getInicio() == i && temp.getArc().getTerminal() == j)
            {
                cabeza = temp.getProx();

            }
            else
            {

                while (temp.getProx() != null)
                {
                    if (temp.getProx().getArc().getInicio() == i && temp.getProx().getArc().getTerminal() == j)
                    {
                        temp.setProx(temp.getProx().getProx());
                        break;
                    }
                    temp = temp.getProx();
                }
            }
        }

        public void insertarFinal(Arco Arc)
        {
            NodoArcos nuevo = new NodoArcos(Arc);
            NodoArcos temp = cabeza;

            if (cabeza == null)
            {
                cabeza = nuevo;
            }
            else if (cabeza.getProx() == null)
            {
                cabeza.setProx(nuevo);
            }
            else
            {
                while (temp.getProx() != null)
                {
                    temp = temp.getProx();
                }
                temp.setProx(nuevo);
            }
        }

        /// <summary>
        /// Cuts each flow to a whole number, toward 0.
        /// </summary>
        public void convertirAEntero()
        {
            NodoArcos aux = getCabeza();
            while (aux != null)
            {
                aux.getArc().setFlujo((int)aux.getArc().getFlujo());
                aux = aux.getProx();
            }
        }

        public void MostrarCamino()
        {
            NodoArcos aux = cabeza;
            while (aux != null)
            {
                print(" (" + aux.getArc().getInicio() + ") -> (" + aux.getArc().getTerminal() + ") -> ");
                aux = aux.getProx();
            }
        }

        public string MostrarFlujos()
        {
            string aux2 = string.Empty;
            NodoArcos aux = cabeza;
            while (aux != null)
            {
                aux2 += "(" + aux.getArc().getInicio() + " , " + aux.getArc().getTerminal() + ") -->  Cos:" + aux.getArc().getCosto() + "  CotaIn:" + aux.getArc().getCotaInferior() + "   Capac:" + aux.getArc().getCapacidad() + "  Flujo:" + aux.getArc().getFlujo() + "\n";
                aux = aux.getProx();
            }
            return aux2;
        }

        /// <summary>
        /// Returns the cheapest arc with these ends, the first of equal ones, or null.
        /// </summary>
        public Arco buscarArcoMenorCosto(int I, int T)
        {
            Arco Menor = null;
            for (NodoArcos aux = cabeza; aux != null; aux = aux.getProx())
            {
                if (aux.getArc().getInicio() == I && aux.getArc().getTerminal() == T && (Menor == null || aux.getArc().getCosto() < Menor.getCosto()))
                {
                    Menor = aux.getArc();
                }
            }
            return Menor;
        }

        public Arco buscarArco(int I, int T)
        {
            NodoArcos aux = cabeza;
            Arco Aux2 = new Arco();
            bool Encontre = false;

            if (aux == null)
            {
                return null;
            }

            while (!Encontre && aux != null)
            {

                if (aux.getArc().getInicio() == I && aux.getArc().getTerminal() == T)
                {
                    Aux2 = aux.getArc();
                    Encontre = true;
                }

                aux = aux.getProx();
            }

            if (Encontre)
            {
                return Aux2;
            }
            else
            {
                return null;
            }
        }

        public void ModificarFlujos(int I, int T, int NuevoFlujo)
        {
            NodoArcos aux = cabeza;
            bool Encontre = false;

            while (!Encontre && aux != null)
            {

                if (aux.getArc().getInicio() == I && aux.getArc().getTerminal() == T)
                {
                    aux.getArc().setFlujo(NuevoFlujo);
                    Encontre = true;
                }

                aux = aux.getProx();
            }
        }

        public int contar()
        {
            int i = 0;
            NodoArcos aux = cabeza;
            while (aux != null)
            {
                i++;
                aux = aux.getProx();
            }
            return i;
        }


    }





    //------ FIN LISTAS GENERICAS---------


}
