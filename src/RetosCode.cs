/*
 * Runs the challenge mode: numbered problems played in order, with a score and five badges kept in
 * PlayerPrefs. Start restores the level, score and badge images from the saved keys.
 * EmpezarEjercicios either re-shows the unsolved network or builds the Problema for
 * NumeroProblemaActual, finds the child of RETOS whose name carries that number, hands it to
 * retoActual and loads its nodes and arcs into the lists on Main's camera. VerificadorRespuesta
 * checks the answer stage by stage, scores it, stores the first failed stage in tipoDeError and
 * opens the review panel; ButRestosRevisionContinuar then advances the level only when
 * ProblemaResuelto is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RetosCode : MonoBehaviour
{

    /// <summary>
    /// Score held in memory; VerificadorRespuesta adds and subtracts without a floor, so it can go
    /// below zero, and writes it back to the Puntaje key after every check.
    /// </summary>
    int PuntajeInt;
    public Text puntajeText;
    public Transform RETOS;
    /// <summary>
    /// Network of the current problem, taken from retoActual by ObtenerRedProblemaX; null when no
    /// child of RETOS matched.
    /// </summary>
    Transform RetoActual;
    Problema ProblemaActual;
    public GameObject MainInRetos;
    public Transform arcosYnodosProblemaActualTEST;
    private Transform arcosYnodosProblemaActualTeamporal;
    public Transform retoActualRespaldo;
    public Transform TextEnunciadoProblema;
    public Transform ButtonCrearArco;
    public Transform ButtonCrearNodo;
    public Transform ButtonRevisar;
    public Transform PanelArcosRETOS;
    public Transform PanelInfoArcosCompletaRETOS;
    public Transform PanelRetosRevision;
    public Transform TextRestosRevision;
    /// <summary>
    /// Result of the last check: while it is false EmpezarEjercicios re-shows the same network, and
    /// ButRestosRevisionContinuar advances only when it is true.
    /// </summary>
    private bool ProblemaResuelto;
    /// <summary>
    /// Level to play; loaded from the Level key, reset to 1 by ReiniciarRetos and saved after each
    /// solved problem.
    /// </summary>
    private int NumeroProblemaActual;

    /// <summary>
    /// 0 means no failure; 1 to 4 name the first failed stage (resolvable, conservative, feasible,
    /// minimum cost). VerificadorRespuesta sets it only while it is 0, so it has to be reset, as
    /// IrATeoria and ButRestosRevisionContinuar do, before the next check counts.
    /// </summary>
    private int tipoDeError;
    private string stringTipoError;
    public Transform butRevisarTeoria;

    public Image insignia1;
    public Image insignia2;
    public Image insignia3;

    public Image insignia4;

    public Image insignia5;

    public Transform PanelOtorgarInsignia;
    public Text textOtrogarInsignia;
    public Image ImageOtorgarInsignia;

    /// <summary>
    /// Only shows a badge image; a number outside 1 to 5 does nothing, and no badge is hidden here.
    /// </summary>
    void AparecerInsignias(int numeroInsigniar)
    {
        switch(numeroInsigniar)
        {
            case 1:
                insignia1.gameObject.SetActive(true);
                break;
            case 2:
                insignia2.gameObject.SetActive(true);
                break;
            case 3:
                insignia3.gameObject.SetActive(true);
                break;
            case 4:
                insignia4.gameObject.SetActive(true);
                break;
            case 5:
                insignia5.gameObject.SetActive(true);
                break;
        }
    }

    
    void Start()
    {

        tipoDeError = 0;

        PuntajeInt = 0;
        int Nivel = 1;
        // GetInt returns 0 for a missing key, so a first run gives level 0, turned into 1, and
        // score 0.
        try
        {
            Nivel = PlayerPrefs.GetInt("Level");
            if(Nivel <= 0)
            {
                Nivel = 1;
            }
            PuntajeInt = PlayerPrefs.GetInt("Puntaje");
        }
        catch{
            Nivel = 1;
            PuntajeInt = 0;
        }
        puntajeText.text = "Puntaje: " + PuntajeInt;

        NumeroProblemaActual = Nivel;

        // Thresholds match OtorgarInsignia: badge 1 is announced when its counter is 6 and raised
        // to 7, so from then on the counter is above 6 and the badge shows at start. Badges 2, 3
        // and 5 work the same with 4, 9 and 13; badge 4 is a flag set to 1.
        if (PlayerPrefs.GetInt("Insignia1") > 6)
        {
            AparecerInsignias(1);
        }
        else
        {
            insignia1.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Insignia2") > 4)
        {
            AparecerInsignias(2);
        }
        else
        {
            insignia2.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Insignia3") > 9)
        {
            AparecerInsignias(3);
        }
        else
        {
            insignia3.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Insignia4") == 1)
        {
            AparecerInsignias(4);
        }
        else
        {
            insignia4.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Insignia5") > 13)
        {
            AparecerInsignias(5);
        }
        else
        {
            insignia5.gameObject.SetActive(false);
        }

    }



    /// <summary>
    /// Counters for badges 1, 2, 3 and 5 rise by one on every call; the panel opens only on the
    /// call that finds the counter at its threshold, so each badge is announced once. Example for
    /// badge 2: the fifth call finds 4, shows the panel and stores 5.
    /// </summary>
    public void OtorgarInsignia(int NumInsignia)
    {
        switch (NumInsignia)
        {
            case 1:
                //Insignia de Maestro del Flujo-Factible
                if (PlayerPrefs.GetInt("Insignia1") == 6)
                {
                    AparecerInsignias(1);
                    textOtrogarInsignia.text = "Felicitaciones. Obtuviste la insignia de Maestro del Flujo Factible.";
                    ImageOtorgarInsignia.sprite = insignia1.sprite;
                    PanelOtorgarInsignia.gameObject.SetActive(true);
                    PanelOtorgarInsignia.gameObject.SetActive(true);

                    int tempNumI1 = PlayerPrefs.GetInt("Insignia1");
                    tempNumI1 = tempNumI1 + 1;
                    PlayerPrefs.SetInt("Insignia1", tempNumI1);



                }
                else
                {
                    int tempNumI1 = PlayerPrefs.GetInt("Insignia1");
                    tempNumI1 = tempNumI1 + 1;
                    PlayerPrefs.SetInt("Insignia1", tempNumI1);

                }

                break;

            case 2:
                if (PlayerPrefs.GetInt("Insignia2") == 4)
                {
                    AparecerInsignias(2);
                    textOtrogarInsignia.text = "Felicitaciones. Obtuviste la insignia de Maestro del Flujo Conservativo.";
                    ImageOtorgarInsignia.sprite = insignia2.sprite;
                    PanelOtorgarInsignia.gameObject.SetActive(true);

                    int tempNumI2 = PlayerPrefs.GetInt("Insignia2");
                    tempNumI2 = tempNumI2 + 1;
                    PlayerPrefs.SetInt("Insignia2", tempNumI2);
                }
                else
                {
                    int tempNumI2 = PlayerPrefs.GetInt("Insignia2");
                    tempNumI2 = tempNumI2 + 1;
                    PlayerPrefs.SetInt("Insignia2", tempNumI2);
                }
                break;

            case 3:
                if (PlayerPrefs.GetInt("Insignia3") == 9)
                {
                    AparecerInsignias(3);
                    textOtrogarInsignia.text = "Felicitaciones. Obtuviste la insignia de Maestro del Flujo maximo de costo minimo.";
                    ImageOtorgarInsignia.sprite = insignia3.sprite;
                    PanelOtorgarInsignia.gameObject.SetActive(true);

                    int tempNumI3 = PlayerPrefs.GetInt("Insignia3");
                    tempNumI3 = tempNumI3 + 1;
                    PlayerPrefs.SetInt("Insignia3", tempNumI3);
                }
                else
                {
                    int tempNumI3 = PlayerPrefs.GetInt("Insignia3");
                    tempNumI3 = tempNumI3 + 1;
                    PlayerPrefs.SetInt("Insignia3", tempNumI3);
                }
                break;

            case 4:
                // Badge 4 is a one-time flag: the first call sets it and shows the panel, later
                // calls do nothing.
                if (PlayerPrefs.GetInt("Insignia4") == 1)
                {
                }
                else
                {
                    PlayerPrefs.SetInt("Insignia4", 1);
                    AparecerInsignias(4);
                    textOtrogarInsignia.text = "Felicitaciones. Obtuviste la insignia del curioso.";
                    ImageOtorgarInsignia.sprite = insignia4.sprite;
                    PanelOtorgarInsignia.gameObject.SetActive(true);
                }
                break;


            case 5:
                if (PlayerPrefs.GetInt("Insignia5") == 13)
                {
                    AparecerInsignias(5);
                    textOtrogarInsignia.text = "Felicitaciones. Obtuviste la insignia del Maestro de los flujos.";
                    ImageOtorgarInsignia.sprite = insignia5.sprite;
                    PanelOtorgarInsignia.gameObject.SetActive(true);

                    int tempNumI5 = PlayerPrefs.GetInt("Insignia5");
                    tempNumI5 = tempNumI5 + 1;
                    PlayerPrefs.SetInt("Insignia5", tempNumI5);



                }
                else
                {
                    int tempNumI5 = PlayerPrefs.GetInt("Insignia5");
                    tempNumI5++;
                    PlayerPrefs.SetInt("Insignia5", tempNumI5);

                }

                break;
        }
    }



    // Update is called once per frame
    void Update()
    {

    }





    /// <summary>
    /// Compares the second space-separated word of each child's name with the number, so a name
    /// like "X 3" matches 3; each child name needs a space, since index 1 is read. The first match
    /// goes to retoActual and RetoActual becomes its retoActualObj; with no match RetoActual keeps
    /// its value.
    /// </summary>
    void ObtenerRedProblemaX(int NumeroProblema)
    {
        foreach(Transform tr in RETOS)
        {
            if (tr.gameObject.name.Split(" ".ToCharArray())[1].Equals(string.Empty + NumeroProblema))
            {
                retoActualRespaldo.GetComponent<retoActual>().InicializarRetoActual(tr);
                RetoActual = retoActualRespaldo.GetComponent<retoActual>().retoActualObj.transform;
                break;
            }
        }
       
    }


    /// <summary>
    /// Clears all saved progress: level to 1, badge counters and score to 0, badge images hidden.
    /// After vaciarRetoActual, EmpezarEjercicios asks estaVacio; when that reports true, problem 1
    /// is built.
    /// </summary>
    public void ReiniciarRetos()
    {
        NumeroProblemaActual = 1;
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Insignia1", 0);
        PlayerPrefs.SetInt("Insignia2", 0);
        PlayerPrefs.SetInt("Insignia3", 0);
        PlayerPrefs.SetInt("Insignia4", 0);
        PlayerPrefs.SetInt("Insignia5", 0);

        insignia1.gameObject.SetActive(false);
        insignia2.gameObject.SetActive(false);
        insignia3.gameObject.SetActive(false);
        insignia4.gameObject.SetActive(false);
        insignia5.gameObject.SetActive(false);

        PlayerPrefs.SetInt("Puntaje", 0);
        PuntajeInt = 0;
        puntajeText.text = "Puntaje: 0";
        retoActualRespaldo.gameObject.GetComponent<retoActual>().vaciarRetoActual();
        EmpezarEjercicios();
    }

    /// <summary>
    /// Keeps level and score; empties the held network and restarts the current level through the
    /// same path.
    /// </summary>
    public void ReiniciarProblema()
    {
        retoActualRespaldo.GetComponent<retoActual>().vaciarRetoActual();
        EmpezarEjercicios();
    }


    /// <summary>
    /// When retoActual still holds a network and the last check did not pass, that network is shown
    /// again unchanged; otherwise the Problema for NumeroProblemaActual is built and loaded.
    /// </summary>
    public void EmpezarEjercicios()
    {
        PanelRetosRevision.gameObject.SetActive(false);
        bool temporal = retoActualRespaldo.GetComponent<retoActual>().estaVacio();
        if (!temporal && !ProblemaResuelto)
        {
            RetoActual.gameObject.SetActive(true);
        }
        else
        {
            ProblemaActual = SeleccionarSiguienteProblema(NumeroProblemaActual);
            CreadorDeEnundiados(ProblemaActual);
        }

       
    }

    /// <summary>
    /// Levels 1 to 20 each get a Problema with that number and all tools and checks on; from 11 on
    /// the statement is empty. Any other number, such as 21 after the last level, gives null, which
    /// CreadorDeEnundiados turns into the review panel.
    /// </summary>
    public Problema SeleccionarSiguienteProblema(int siguienteProblema)
    {
        Problema temporal;
        switch (siguienteProblema)
        {
            case 1:
                temporal = new Problema(1, "En base a la red planteada, donde se supone que el Nodo 1 es un intermediario y el Nodo 2 es el proveedor real, " +
                    "se les pide que decidan por cual via le resulta a la empresa mas economica contactar al proveedor. " +
                    "Se require una red Conservativa, Factible y de Flujo Maximo con costo Minimo.");
                break;
            // Problema de transbordo
            case 2:
                temporal = new Problema(2, "En base a la red planteada, que describe  un transbordo en el que hay dos productores, un intermediario y un cliente final (Recuere que los nodos Finales e Iniciales son Ficticios). Se desea que encuentre un Flujo Maximo de Costo Minimo.");
                break;
            //Problema de transporte
            case 3:
                temporal = new Problema(3, "En base a la red planteada, que representa un problema de Transporte donde existen 4 fuentes y 4 destinos. Se desea  que encuentre el Flujo Maximo de Costo Minimo. ");
                break;

            //Problema de flujos de redes de distribucion
            case 4:
                temporal = new Problema(4, "En base a la red planteada, que describe una red de distribucion que posee tres productores, dos clientes y una red de distribuidores se pide que obtengan el Flujo Maximo de Costo Minimo.");
                break;
      
            case 5:
                temporal = new Problema(5, "En base a la red planteada, que representa un problema de transporte. Se quiere que encuentre el Flujo Maximo de Costo Minimo.");
                break;
            //Problema de transbordo
            case 6:
                temporal = new Problema(6, "En base a la red planteada, que representa un problema de Transbordo se pide que la red final sea Conservativa, Factible y de Flujo Maximo de Costo Minimo.");
                break;

                case 7:
                temporal = new Problema(7, "En base a la red planteada, que describe un problema de transbordo, se pide que la red final sea conservatia, factible y de Flujo Maximo de Costo Minimo.");
                break;

                case 8:
                temporal = new Problema(8, "En base a la red planteada, que describe un problema de transbordo, se pide que la red final sea conservatia, factible y de Flujo Maximo de Costo Minimo.");
                break;

                //Problemad de Transporte
                case 9:
                temporal = new Problema(9, "En base a la red planteada que describe  un problema de Transporte, se pide que encuentre una red Factible y de Flujo Maximoo de Costo Minimo.");
                break;

                //Problema de Transbordo
                case 10:
                temporal = new Problema(10, "En base a la red planteada, que describe un problema de transbordo, se pide que la red final sea conservatia, factible y de Flujo Maximo de Costo Minimo.");
                break;

                case 11:
                temporal = new Problema(11,string.Empty);
                break;

                case 12:
                temporal = new Problema(12, string.Empty);
                break;

                case 13:
                temporal = new Problema(13, string.Empty);
                break;

                case 14:
                temporal = new Problema(14, string.Empty);
                break;

                case 15:
                temporal = new Problema(15, string.Empty);
                break;

                case 16:
                temporal = new Problema(16, string.Empty);
                break;

                case 17:
                temporal = new Problema(17, string.Empty);
                break;

                case 18:
                temporal = new Problema(18, string.Empty);
                break;

                case 19:
                temporal = new Problema(19, string.Empty);
                break;

                case 20:
                temporal = new Problema(20, string.Empty);
                break;
            default:
                temporal = null;
                break;

        }

        return temporal;
    }



    /// <summary>
    /// Button and panel visibility follow the Problema's flags; with the two-argument constructor
    /// all three are shown.
    /// </summary>
    void SetearHerramientasDisponibles(Problema p)
    {
        ButtonCrearArco.gameObject.SetActive(p.getCrearArcoDisponible());
        ButtonCrearNodo.gameObject.SetActive(p.getCrearNodoDisponible());
        PanelInfoArcosCompletaRETOS.gameObject.SetActive(p.getCambiarValoresArcosDiponible());
    }

    void SetearEnunciadoProblema(Problema p)
    {
        TextEnunciadoProblema.gameObject.GetComponent<Text>().text = p.getEnundiado();
    }



    void PasarArcosYNodosAlaLista()
    {
        // Main and CalcularFlujoFactible prepare their RETOS lists and scroll panel before any
        // element is added.
        MainInRetos.GetComponent<CalcularFlujoFactible>().InicializarListasNodosYArcosRETOS();
        MainInRetos.GetComponent<Main>().IniciarlizarScrollYPanelRETOS();
        // Without a network for the problem the lists and rows stay empty.
        if (RetoActual == null)
        {
            return;
        }
        List<GameObject> LocalListaNodosRETOS = MainInRetos.GetComponent<Main>().camera1.GetComponent<buttom>().ListaNodosRETOS;
        List<GameObject> LocalListaLineasRETOS = MainInRetos.GetComponent<Main>().camera1.GetComponent<buttom>().ListaLineasRETOS;

        // A child whose name contains Nodo is taken as a node; every other child is taken as an
        // arc and must carry a Linea component, whose values also fill a row of the arc scroll
        // list.
        foreach (Transform tr in RetoActual)
        {
            if (tr.gameObject.name.Contains("Nodo"))
            {
                LocalListaNodosRETOS.Add(tr.gameObject);
            }
            else
            {
                LocalListaLineasRETOS.Add(tr.gameObject);
               MainInRetos.GetComponent<Main>().IngresarInfoCOMPLETAArcoEnScrollLIST(tr.GetComponent<Linea>().NumArco,
                   tr.GetComponent<Linea>().NodoInicioNum,
                   tr.GetComponent<Linea>().NodoFinalNum,
                   tr.GetComponent<Linea>().Capacidad,
                   tr.GetComponent<Linea>().CotaInferior,
                   tr.GetComponent<Linea>().Costo,
                   tr.GetComponent<Linea>().Flujo);
            }
                   
        }

        // Runs after all nodes are collected, so each arc can be linked to its node objects by
        // NodoNum. Because of the else-if, an arc with equal start and end numbers gets only
        // NodoInicio; an unmatched number leaves that end null, and with duplicate numbers the
        // last match wins.
        foreach(GameObject li in MainInRetos.GetComponent<Main>().camera1.GetComponent<buttom>().ListaLineasRETOS)
        {
            int NumNodoInicial = li.GetComponent<Linea>().NodoInicioNum;
            int NumNodoFinal = li.GetComponent<Linea>().NodoFinalNum;
            GameObject finalnodo = null;
            GameObject inicionodo = null;
            foreach(GameObject lisNod in MainInRetos.GetComponent<Main>().camera1.GetComponent<buttom>().ListaNodosRETOS)
            {
                if (lisNod.GetComponent<Nodo>().NodoNum == NumNodoInicial)
                {
                    inicionodo = lisNod.gameObject;
                }
                else if (lisNod.GetComponent<Nodo>().NodoNum == NumNodoFinal)
                {
                    finalnodo = lisNod.gameObject;
                }
            }

            li.GetComponent<Linea>().NodoInicio = inicionodo;
            li.GetComponent<Linea>().NodoFinal = finalnodo;

        }
        
    }



    void CreadorDeEnundiados(Problema p)
    {

        if (p != null)
        {

            // The previous network is hidden and RetoActual cleared before the lookup, so when
            // nothing matches RetoActual is null: SetActive then throws, the catch prints a
            // message, and tools and statement are still set.
            if (RetoActual != null)
            {
                RetoActual.gameObject.SetActive(false);
            }
            RetoActual = null;
            ObtenerRedProblemaX(p.getNumeroProblema());

            try
            {
                RetoActual.gameObject.SetActive(true);
            }
            catch { print("Error no se encontro enunciado......."); };
            
            SetearHerramientasDisponibles(p);
            SetearEnunciadoProblema(p);
            
            PasarArcosYNodosAlaLista();
        }
        else
        {
            // A null Problema, as for a level beyond 20, opens the review panel with the
            // incorrect-answer text and no theory button.
            TextRestosRevision.GetComponent<Text>().text = " Respuesta Incorrecta, intentalo denuevo!";
            PanelRetosRevision.gameObject.SetActive(true);
            butRevisarTeoria.gameObject.SetActive(false);
        }





    }


    /// <summary>
    /// Sets stringTipoError from tipoDeError, e.g. 3 gives the not-feasible text, and returns false
    /// only for 0; VerificadorRespuesta calls it for the text alone.
    /// </summary>
    public bool HuboUnError()
    {
        bool esCorrecta = true;
        if(tipoDeError == 0)
        {
            esCorrecta = false;
            stringTipoError = " Perfecto.";
        }
        else if(tipoDeError == 1)
        {
            stringTipoError = " La red no es resolvible.";
        }
        else if (tipoDeError == 2)
        {
            stringTipoError = " La red no es conservativa.";
        }
        else if (tipoDeError == 3)
        {
            stringTipoError = " La red no es factible.";
        }
        else if (tipoDeError == 4)
        {
            stringTipoError = " La red no tiene un flujo maximo de costo minimo.";
        }
        else
        {
            stringTipoError = "Ocurrio un error desconocido.";
        }
        return esCorrecta;
    }

    /// <summary>
    /// Stages run in order: resolvable, conservative, feasible, minimum cost, each only when the
    /// Problema enables it; ProblemaActual must have been set by EmpezarEjercicios.
    /// </summary>
    public void VerificadorRespuesta()
    {

        bool esCorrecto = true;

            if (ProblemaActual.getRedResolvible())
            {
                // The && short-circuits, so once a stage fails the later Verificar methods are not
                // called, yet each later enabled stage still takes its penalty.
                esCorrecto = esCorrecto && MainInRetos.GetComponent<CalcularFlujoFactible>().VerificarUnSoloNodoInicioYFinalRETOS() ;
            }

        // Only the first failing stage is recorded, since each later assignment runs only while
        // tipoDeError is 0.
        if(esCorrecto == false && tipoDeError == 0)
        {
            tipoDeError = 1;
        }


            if (ProblemaActual.getFlujoConservativo())
            {

                // Example: conservation fails gives -2, then -3 and -4, 9 points lost with
                // tipoDeError 2; all stages passing gives 5 + 9 + 11 = 25 and raises the counters
                // of badges 2, 1, 3 and 5.
                esCorrecto = esCorrecto && MainInRetos.GetComponent<CalcularFlujoFactible>().VerificarConvervatividadRETOS();
                if (esCorrecto)
                {
                    OtorgarInsignia(2);
                    PuntajeInt = PuntajeInt + 5;
                }
                else
                {
                    PuntajeInt = PuntajeInt - 2;
                }
            }


        if (esCorrecto == false && tipoDeError == 0)
        {
            tipoDeError = 2;
        }


            if (ProblemaActual.getFlujoFactible())
            {

                esCorrecto = esCorrecto && MainInRetos.GetComponent<CalcularFlujoFactible>().VerificarFactibilidadRETOS();
                if (esCorrecto)
                {
                    OtorgarInsignia(1);
                    PuntajeInt = PuntajeInt + 9;
                }
                else
                {
                    PuntajeInt = PuntajeInt - 3;
                }
            }


        if (esCorrecto == false && tipoDeError == 0)
        {
            tipoDeError = 3;
        }


            if (ProblemaActual.getFlujoCostoMinimo())
            {

                esCorrecto = esCorrecto && MainInRetos.GetComponent<CalcularFlujoFactible>().VerificarFlujoCostoMinimoRETOS();
                if (esCorrecto)
                {
                    OtorgarInsignia(3);
                    PuntajeInt = PuntajeInt + 11;
                }
                else
                {
                    PuntajeInt = PuntajeInt - 4;
                }
            }
       

        if (esCorrecto == false && tipoDeError == 0)
        {
            tipoDeError = 4;
        }

        ProblemaResuelto = esCorrecto;
        HuboUnError();
        if (ProblemaResuelto)
        {
                TextRestosRevision.GetComponent<Text>().text = " Problema resuelto satisfactoriamente Salta al proximo nivel!";
                TextRestosRevision.GetComponent<Text>().text = TextRestosRevision.GetComponent<Text>().text + "\n Estatus: " + stringTipoError;
                // Only a solved problem raises the badge 5 counter.
                OtorgarInsignia(5);
            }
            else
            {
                TextRestosRevision.GetComponent<Text>().text = " Respuesta Incorrecta, intentalo denuevo!";
                TextRestosRevision.GetComponent<Text>().text = TextRestosRevision.GetComponent<Text>().text + "\n Estatus: " + stringTipoError;
        }

        // The score is saved on every check, passed or failed.
        puntajeText.text = "Puntaje: " + PuntajeInt;
        PlayerPrefs.SetInt("Puntaje", PuntajeInt);
        PanelRetosRevision.gameObject.SetActive(true);

        // The theory button appears only when a stage failed; IrATeoria then opens the page for
        // that stage.
        if (tipoDeError == 0)
        {
            butRevisarTeoria.gameObject.SetActive(false);
        }else
        {
            butRevisarTeoria.gameObject.SetActive(true);
        }

    }


    /// <summary>
    /// Codes 2, 3 and 4 open the theory page with the same number; code 1 opens none. The code is
    /// reset to 0 in every case.
    /// </summary>
    public void IrATeoria()
    {
        if (tipoDeError == 2)
        {
            GetComponent<teoriamanager>().VerTeoria(2);
        }
        else if (tipoDeError == 3)
        {
            GetComponent<teoriamanager>().VerTeoria(3);
        }
        else if (tipoDeError == 4)
        {
            GetComponent<teoriamanager>().VerTeoria(4);
        }

            tipoDeError = 0;
    }



    public void ButAceptarInsignia()
    {
        PanelOtorgarInsignia.gameObject.SetActive(false);
    }

    public void ButRestosRevisionContinuar()
    {
        // Only a solved problem raises and saves the level and empties the held network, so
        // EmpezarEjercicios builds the next one; otherwise the same network comes back.
        if (ProblemaResuelto)
        {
            NumeroProblemaActual = NumeroProblemaActual + 1;
            PlayerPrefs.SetInt("Level", NumeroProblemaActual);
            retoActualRespaldo.gameObject.GetComponent<retoActual>().vaciarRetoActual();
            EmpezarEjercicios();
        }
        else
        {
            EmpezarEjercicios();
        }
        tipoDeError = 0;
    }



    /// <summary>
    /// Describes one level: number, statement, which editing tools are offered and which checks
    /// VerificadorRespuesta runs. Only the (int, string) constructor sets the flags; the other two
    /// leave every flag false.
    /// </summary>
    public class Problema
    {
        int ProblemaNumero;

        string ProblemaEnunciado;

        bool CreaNodoDisponible;
        bool CrearArcoDisponible;
        bool CambiarValoresArcosDiponible;

        bool RedTipoProblema;

        bool RedResolvible;
        bool FlujoConservativo;
        bool FlujoFactible;
        bool FlujoCostoMinimo;

        

        public Problema() { }
        public Problema(int numero) { ProblemaNumero = numero; }

        public Problema(int numero,string Enunciado)
        {
            ProblemaNumero = numero;
            ProblemaEnunciado = Enunciado;
            // All tools and all four checks are switched on; RedTipoProblema stays false.
            CreaNodoDisponible = true; CrearArcoDisponible = true; CambiarValoresArcosDiponible = true; ;
            RedTipoProblema = false;
            RedResolvible = true;
            FlujoConservativo = true;
            FlujoFactible = true;
            FlujoCostoMinimo = true;
        }



        public void setEnunciado(string nuevo) { ProblemaEnunciado = nuevo; }
        public string getEnundiado() { return ProblemaEnunciado; }




        public int getNumeroProblema() { return ProblemaNumero; }
        public void setNumeroProblema(int numero) { ProblemaNumero = numero; }

        public bool getCrearNodoDisponible() { return CreaNodoDisponible; }
        public bool getCrearArcoDisponible() { return CrearArcoDisponible; }
        public bool getCambiarValoresArcosDiponible() { return CambiarValoresArcosDiponible; }


        public bool getRedTipoProblema() { return RedTipoProblema; }
        public bool getRedResolvible() { return RedResolvible; }
        public bool getFlujoConservativo() { return FlujoConservativo; }
        public bool getFlujoFactible() { return FlujoFactible; }
        public bool getFlujoCostoMinimo() { return FlujoCostoMinimo; }




        public void setCrearNodoDisponible(bool nuevo) { CreaNodoDisponible = nuevo; }
        public void setCCrearArcoDisponible(bool nuevo) { CrearArcoDisponible = nuevo; }

        public void setCambiarValoresArcosDiponible(bool nuevo) { CambiarValoresArcosDiponible = nuevo; }


        public void setRedTipoProblema(bool nuevo) { RedTipoProblema = nuevo; }
        public void setRedResolvible(bool nuevo) { RedResolvible = nuevo; }
        public void setFlujoConservativo(bool nuevo) { FlujoConservativo= nuevo; }
        public void setFlujoFactible(bool nuevo) { FlujoFactible= nuevo; }
        public void setFlujoCostoMinimo(bool nuevo) { FlujoCostoMinimo = nuevo; }


    }

}
