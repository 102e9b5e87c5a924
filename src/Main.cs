/*
 * Drives the main screen of a Unity scene where graphs of nodes and arcs are edited for three
 * calculator problems and a challenges mode, beside a theory panel. The integers
 * GeneralOpcionSeleccionada and CaluladoraOpcionSeleccionada choose which node and line lists of
 * the buttom component on camera1 each lookup, deletion and redraw uses, and which scroll panel
 * and row list hold the per-arc rows. Menu handlers set them, toggle panels and graph objects,
 * recolor buttons and rebuild the rows from the Linea components. Row edits write back into the
 * matching Linea; deletions remove lines, and DesHacer restores groups from
 * ListaElementosBorrados.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Expects RetosCode and teoriamanager on this same GameObject, and CalcularFlujoFactible,
/// AgenteViajeroCalculadora, CalcularTRANSPORTE and RetosCode on MainInMain, because each is
/// fetched with GetComponent at the moment it is used.
/// </summary>
public class Main : MonoBehaviour
{
    public Sprite madera;
    public Transform estrellas;

    /// <summary>
    /// True while the estrellas sprite is on ImagenReal; Start sets it true and then calls
    /// CambiarFondo once, so the scene opens showing madera.
    /// </summary>
    private bool Tipofondo;
    public Transform ImagenReal;

    /// <summary>
    /// Normal colors for a selected and an unselected menu button, assigned in Start and applied by
    /// CambiarColor; the selected one, (203,152,0), is darker than (231,173,0).
    /// </summary>
    private Color botonpresionado;
    private Color botonNopresionado;

    public GameObject MainInMain;

    public int GeneralOpcionSeleccionada = 2; //Calc=2, Retos=3 , Teoria = 1
    public GameObject camera1;
    /// <summary>
    /// Collects lines taken away by EliminarArcoSalenOEntran while the feasible-flow option is
    /// active; within this class it is only added to.
    /// </summary>
    public List<GameObject> ElementoBorradoActual = new List<GameObject>();
    /// <summary>
    /// Groups of removed nodes and lines; each DesHacer call consumes the group at index 0.
    /// </summary>
    public List<List<GameObject>> ListaElementosBorrados = new List<List<GameObject>>();

    public GameObject Background;
    public GameObject ImageNodo;
    /// <summary>
    /// Rows of the calculator scroll panel in creation order, with ArcosScrollListRETOS doing the
    /// same for the challenges panel. Rows are found by name or label rather than index, except
    /// that the Ingresar methods fill the last row they appended.
    /// </summary>
    public List<GameObject> ArcosScrollList = new List<GameObject>();
    public List<GameObject> ArcosScrollListRETOS = new List<GameObject>();

    public Canvas ListaArcosCanvas;
    /// <summary>
    /// TemplatePanelInfoArco is cloned for flow, transport and challenge rows,
    /// TemplatePanelInfoArcoAgenteVIAJERO for agent rows. Children are found by name, so the
    /// templates must keep names such as TextNumArco, InputFlujo and InputCosto.
    /// </summary>
    public GameObject TemplatePanelInfoArco;
    public GameObject TemplatePanelInfoArcoAgenteVIAJERO;
    /// <summary>
    /// Its height grows by 50 for each row added and shrinks by 50 for each row removed, so a
    /// rebuild with three lines leaves it at 150.
    /// </summary>
    public Transform PanelScroll;
    public Transform CalOpciones;
    public Transform ObjetosPanelCal;
    public Transform ObjetosPanelRetos;
    /// <summary>
    /// The calculator handlers show BottonDesHacerCalculadora only for option 1 and
    /// BottonNewLineCalculadora for options 1 and 2.
    /// </summary>
    public Transform BottonDesHacerCalculadora;
    public Transform BottonNewLineCalculadora;
    public Transform PanelTeorico;

    public int CaluladoraOpcionSeleccionada = 0;//FLUJOS = 1 , TRANSPORTE= 2, AGENTEVIAJERO = 3;

    private Vector2 scrollVector;

    public Transform PanelScrollRETOS;

    public Transform PanelInfoPasos;

    public Text PasosInfoText;

    public List<string> PasosListTexts;

    public Button PrevStepBtn;
    public Button NextStepBtn;

    public Transform PanelInfoCostoTotal;

    public Text CostoTotalText;


    public Button butCalculadora;
    public Button butTeoria;
    public Button butEjercicios;

    public Button butCalAgente;
    public Button butCalTransporte;
    public Button butCalFlujos;

    public Transform panelAyudaInicial;

    /// <summary>
    /// Hides the help panel that Start makes visible.
    /// </summary>
    public void OcultarAyuda() {
        panelAyudaInicial.gameObject.SetActive(false);
    }

    /// <summary>
    /// Alternates ImagenReal's sprite between madera and whatever sprite the SpriteRenderer on
    /// estrellas holds at that moment, flipping Tipofondo each call.
    /// </summary>
    public void CambiarFondo()
    {
        if (Tipofondo)
        {
            ImagenReal.GetComponent<SpriteRenderer>().sprite = madera;
            Tipofondo = false;
        }
        else
        {
            ImagenReal.GetComponent<SpriteRenderer>().sprite = estrellas.GetComponent<SpriteRenderer>().sprite;
            Tipofondo = true;
        }



    }

    /// <summary>
    /// Empties the challenge row list, destroys every row under PanelScrollRETOS and sets the panel
    /// height to zero, whatever mode is current. Destroy takes effect only at the end of the frame,
    /// so the list is cleared separately.
    /// </summary>
    public void IniciarlizarScrollYPanelRETOS()
    {
        // Removing index 0 Count times leaves the list empty; with 3 rows the loop runs for i = 3,
        // 2, 1.
        for (int i = ArcosScrollListRETOS.Count; i > 0; i--)
        {
            ArcosScrollListRETOS.RemoveAt(0);
        }

        foreach (Transform child in PanelScrollRETOS)
        {
            Destroy(child.gameObject);
        }

        // Height 0 matches an empty panel; every row added later grows it by 50.
        PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.x, 0);
         
    }


    /// <summary>
    /// Dispatches to the solver component on MainInMain for the active calculator option. In the
    /// challenges or theory mode, or with option 0, nothing runs.
    /// </summary>
    public void BotonCalcular()
    {
        if (GeneralOpcionSeleccionada == 2)//CALCULADORA
        {
                if (CaluladoraOpcionSeleccionada == 1) { 
                    MainInMain.GetComponent<CalcularFlujoFactible>().IniciarResolucionProblemaDeFlujos(); 
                } else if (CaluladoraOpcionSeleccionada == 3) //TSP
                {
                    MainInMain.GetComponent<AgenteViajeroCalculadora>().CalcularAgenteViajero();
                }else if (CaluladoraOpcionSeleccionada == 2)
                { 
                    MainInMain.GetComponent<CalcularTRANSPORTE>().CalcularTransporte();
                }
        }else if (GeneralOpcionSeleccionada == 3) // RETOS
        {
            

        }
    }

    /// <summary>
    /// Deactivates every node in gos and every line in lines; the objects stay in their lists, so
    /// AparecerLineasYNodoFLUJOS can show them again.
    /// </summary>
    public void OcultarLineasYNodoFLUJOS()
    {
        foreach (GameObject go1 in camera1.GetComponent<buttom>().gos)
        {
                    go1.SetActive(false);
        }

        foreach (GameObject go1 in camera1.GetComponent<buttom>().lines)
        {
            go1.SetActive(false);
        }
    }

    /// <summary>
    /// Reactivates every node and line of the feasible-flow graph.
    /// </summary>
    public void AparecerLineasYNodoFLUJOS()
    {
        foreach (GameObject go1 in camera1.GetComponent<buttom>().gos)
        {
            go1.SetActive(true);
        }
 
        foreach (GameObject go1 in camera1.GetComponent<buttom>().lines)
        {
            go1.SetActive(true);
        }
    }

    /// <summary>
    /// Deactivates the transport graph's nodes and lines without removing them from their lists.
    /// </summary>
    public void OcultarLineasYNodoTRANSPORTE()
    {
        foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaNodosTRANSPORTE)
        {
                    go1.SetActive(false);
        }

        foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaLineasTRANSPORTE)
        {
            go1.SetActive(false);
        }
    }

    /// <summary>
    /// Reactivates every node and line of the transport graph.
    /// </summary>
    public void AparecerLineasYNodoTRANSPORTE()
    {
        foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaNodosTRANSPORTE)
        {
            go1.SetActive(true);
        }

        foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaLineasTRANSPORTE)
        {
            go1.SetActive(true);
        }
    }

    /// <summary>
    /// Deactivates the agent graph's nodes and all of its lines, including any on a computed path.
    /// </summary>
    public void OcultarLineasYNodoAgenteVIAJERO()
    {
        foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaNodosAgenteVIAJERO)
        {
                    go1.SetActive(false);
        }

        foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO)
        {
            go1.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the agent graph's nodes, then chooses which lines to show.
    /// </summary>
    public void AparecerLineasYNodoAgenteVIAJERO()
    {
        foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaNodosAgenteVIAJERO)
        {
            go1.SetActive(true);
        }

        // When AgenteViajeroCalculadora holds a computed path, only those arcs are activated; the
        // other lines of this graph keep their current state.
        if (MainInMain.GetComponent<AgenteViajeroCalculadora>().ListaArcosCamino.Count > 0)
        {
            foreach (GameObject go1 in MainInMain.GetComponent<AgenteViajeroCalculadora>().ListaArcosCamino)
            {
                go1.SetActive(true);
            }
        }
        else if (camera1.GetComponent<buttom>().ListaNodosAgenteVIAJERO.Count <= 4)
        {
            foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO)
            {
                go1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The challenge lists are checked for null before use, unlike the calculator lists.
    /// </summary>
    public void OcultarLineasYNodoRETOS()
    {
        if (camera1.GetComponent<buttom>().ListaNodosRETOS != null)
        {
            if (camera1.GetComponent<buttom>().ListaNodosRETOS.Count > 0)
            {
                foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaNodosRETOS)
                {
                    go1.SetActive(false);
                }
            }
        }
        if (camera1.GetComponent<buttom>().ListaLineasRETOS != null)
        {
            if (camera1.GetComponent<buttom>().ListaLineasRETOS.Count > 0)
            {
                foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaLineasRETOS)
                {
                    go1.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Same null and empty checks as OcultarLineasYNodoRETOS, activating instead of deactivating.
    /// </summary>
    public void AparecerLineasYNodoRETOS()
    {
        if (camera1.GetComponent<buttom>().ListaNodosRETOS != null)
        {
            if (camera1.GetComponent<buttom>().ListaNodosRETOS.Count > 0)
            {
                foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaNodosRETOS)
                {
                    go1.SetActive(true);
                }
            }
        }
        if (camera1.GetComponent<buttom>().ListaLineasRETOS != null)
        {
            if (camera1.GetComponent<buttom>().ListaLineasRETOS.Count > 0)
            {
                foreach (GameObject go1 in camera1.GetComponent<buttom>().ListaLineasRETOS)
                {
                    go1.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Enters the calculator on the feasible-flow option. Both option integers are set before
    /// DeLinesToScrollLIST, which reads them to pick the panel, the row list and the lines.
    /// </summary>
    public void ClickOnButtonMenuPrincipalCALCULADORA()
    {
        CalOpciones.gameObject.SetActive(true);
        ObjetosPanelRetos.gameObject.SetActive(false);
        ObjetosPanelCal.gameObject.SetActive(true);

        BottonDesHacerCalculadora.gameObject.SetActive(true);
        BottonNewLineCalculadora.gameObject.SetActive(true);

        GeneralOpcionSeleccionada = 2;
        CaluladoraOpcionSeleccionada = 1;

        // The rows may belong to the option chosen before, so they are rebuilt for feasible flow.
        DeLinesToScrollLIST();

        PanelTeorico.gameObject.SetActive(false);

        // Only the feasible-flow graph is made visible; the other three graphs are hidden so their
        // objects do not overlap it.
        AparecerLineasYNodoFLUJOS();

        OcultarLineasYNodoAgenteVIAJERO();
        OcultarLineasYNodoTRANSPORTE();

        OcultarLineasYNodoRETOS();

        // Step panel, previous-step button and total-cost readout from an earlier calculation are
        // hidden.
        PanelInfoPasos.gameObject.SetActive(false);
        PrevStepBtn.gameObject.SetActive(false);
        
        PanelInfoCostoTotal.gameObject.SetActive(false);
        CostoTotalText.gameObject.SetActive(false);

        // Every menu handler hides the badge panel held by this object's RetosCode.
        GetComponent<RetosCode>().PanelOtorgarInsignia.gameObject.SetActive(false);

        // Recolors the top-level and calculator buttons so only Calculadora and Flujos look
        // selected.
        CambiarColor(botonpresionado, butCalculadora);
        CambiarColor(botonNopresionado, butTeoria);
        CambiarColor(botonNopresionado, butEjercicios);

        CambiarColor(botonNopresionado, butCalAgente);
        CambiarColor(botonNopresionado, butCalTransporte);
        CambiarColor(botonpresionado, butCalFlujos);
    }

    /// <summary>
    /// Switches the calculator to option 1, the same graph and lists as the feasible-flow option.
    /// It does not set GeneralOpcionSeleccionada, so the row rebuild and graph lookups use whatever
    /// top-level mode is current; unlike the main calculator handler it also shows NextStepBtn.
    /// </summary>
    public void ClickOnButtonMenuCalTRANSBORDO()
    {
        BottonDesHacerCalculadora.gameObject.SetActive(true);
        BottonNewLineCalculadora.gameObject.SetActive(true);

        CaluladoraOpcionSeleccionada = 1;

        DeLinesToScrollLIST();

        AparecerLineasYNodoFLUJOS();

        OcultarLineasYNodoAgenteVIAJERO();
        OcultarLineasYNodoTRANSPORTE();

        PanelInfoPasos.gameObject.SetActive(false);

        PrevStepBtn.gameObject.SetActive(false);

        PanelInfoCostoTotal.gameObject.SetActive(false);
        CostoTotalText.gameObject.SetActive(false);

        GetComponent<RetosCode>().PanelOtorgarInsignia.gameObject.SetActive(false);

        NextStepBtn.gameObject.SetActive(true);

        CambiarColor(botonpresionado, butCalculadora);
        CambiarColor(botonNopresionado, butTeoria);
        CambiarColor(botonNopresionado, butEjercicios);

        CambiarColor(botonNopresionado, butCalAgente);
        CambiarColor(botonNopresionado, butCalTransporte);
        CambiarColor(botonpresionado, butCalFlujos);
    }

    /// <summary>
    /// Option 3: the undo and new-line buttons and both step buttons are hidden, and only the agent
    /// graph is shown.
    /// </summary>
    public void ClickOnButtonMenuCalAgenteVIAJERO()
    {
        BottonDesHacerCalculadora.gameObject.SetActive(false);
        BottonNewLineCalculadora.gameObject.SetActive(false);

        // Set before DeLinesToScrollLIST so the rows are built from the agent template with only a
        // cost field.
        CaluladoraOpcionSeleccionada = 3;

        DeLinesToScrollLIST();

        AparecerLineasYNodoAgenteVIAJERO();

        OcultarLineasYNodoFLUJOS();
        OcultarLineasYNodoTRANSPORTE();

        PanelInfoPasos.gameObject.SetActive(false);

        PrevStepBtn.gameObject.SetActive(false);

        PanelInfoCostoTotal.gameObject.SetActive(false);
        CostoTotalText.gameObject.SetActive(false);

        GetComponent<RetosCode>().PanelOtorgarInsignia.gameObject.SetActive(false);

        NextStepBtn.gameObject.SetActive(false);

        CambiarColor(botonpresionado, butCalculadora);
        CambiarColor(botonNopresionado, butTeoria);
        CambiarColor(botonNopresionado, butEjercicios);

        CambiarColor(botonpresionado, butCalAgente);
        CambiarColor(botonNopresionado, butCalTransporte);
        CambiarColor(botonNopresionado, butCalFlujos);
    }

    /// <summary>
    /// Option 2: the new-line button stays available but undo is hidden; rows use the full
    /// template, as in the flow option.
    /// </summary>
    public void ClickOnButtonMenuCalTransporte()
    {
        BottonDesHacerCalculadora.gameObject.SetActive(false);
        BottonNewLineCalculadora.gameObject.SetActive(true);

        CaluladoraOpcionSeleccionada = 2;

        DeLinesToScrollLIST();

        OcultarLineasYNodoFLUJOS();
        OcultarLineasYNodoAgenteVIAJERO();

        AparecerLineasYNodoTRANSPORTE();

        PanelInfoPasos.gameObject.SetActive(false);

        PrevStepBtn.gameObject.SetActive(false);

        PanelInfoCostoTotal.gameObject.SetActive(false);
        CostoTotalText.gameObject.SetActive(false);

        GetComponent<RetosCode>().PanelOtorgarInsignia.gameObject.SetActive(false);

        NextStepBtn.gameObject.SetActive(false);

        CambiarColor(botonpresionado, butCalculadora);
        CambiarColor(botonNopresionado, butTeoria);
        CambiarColor(botonNopresionado, butEjercicios);

        CambiarColor(botonNopresionado, butCalAgente);
        CambiarColor(botonpresionado, butCalTransporte);
        CambiarColor(botonNopresionado, butCalFlujos);
    }

    /// <summary>
    /// Mode 1 hides all four graphs and both calculator and challenge panels, then opens the theory
    /// panel on entry 0.
    /// </summary>
    public void ClickOnButtonMenuPrincipalTEORIA()
    {
        CalOpciones.gameObject.SetActive(false);
        ObjetosPanelCal.gameObject.SetActive(false);
        ObjetosPanelRetos.gameObject.SetActive(false);

        PanelTeorico.gameObject.SetActive(true);
        GetComponent<teoriamanager>().VerTeoria(0);

        GeneralOpcionSeleccionada = 1;
        // With CaluladoraOpcionSeleccionada at 0 and the mode at 1, the methods that pick a list
        // by mode and option have no list to use until another menu is chosen.
        CaluladoraOpcionSeleccionada = 0;

        OcultarLineasYNodoRETOS();
        OcultarLineasYNodoFLUJOS();
        OcultarLineasYNodoAgenteVIAJERO();
        OcultarLineasYNodoTRANSPORTE();

        PanelInfoPasos.gameObject.SetActive(false);
        PrevStepBtn.gameObject.SetActive(false);

        PanelInfoCostoTotal.gameObject.SetActive(false);
        CostoTotalText.gameObject.SetActive(false);

        GetComponent<RetosCode>().PanelOtorgarInsignia.gameObject.SetActive(false);

        CambiarColor(botonNopresionado, butCalculadora);
        CambiarColor(botonpresionado, butTeoria);
        CambiarColor(botonNopresionado, butEjercicios);

        CambiarColor(botonNopresionado, butCalAgente);
        CambiarColor(botonNopresionado, butCalTransporte);
        CambiarColor(botonNopresionado, butCalFlujos);

        // Also marks BtnconceptoVecinoCercano, held by teoriamanager, as selected.
        CambiarColor(botonpresionado, GetComponent<teoriamanager>().BtnconceptoVecinoCercano);
    }

    /// <summary>
    /// Mode 3: shows the challenge panel and graph and hides the three calculator graphs. Unlike
    /// the calculator handlers it does not rebuild the rows; EmpezarEjercicios on MainInMain's
    /// RetosCode runs near the end.
    /// </summary>
    public void ClickOnButtonMenuPrincipalEJERCICIOS()
    {
        CalOpciones.gameObject.SetActive(false);
        ObjetosPanelCal.gameObject.SetActive(false);
        ObjetosPanelRetos.gameObject.SetActive(true);

        PanelTeorico.gameObject.SetActive(false);

        GeneralOpcionSeleccionada = 3;
        CaluladoraOpcionSeleccionada = 0;

        OcultarLineasYNodoFLUJOS();
        OcultarLineasYNodoAgenteVIAJERO();
        OcultarLineasYNodoTRANSPORTE();

        AparecerLineasYNodoRETOS();

        PanelInfoPasos.gameObject.SetActive(false);

        PrevStepBtn.gameObject.SetActive(false);

        PanelInfoCostoTotal.gameObject.SetActive(false);
        CostoTotalText.gameObject.SetActive(false);

        GetComponent<RetosCode>().PanelOtorgarInsignia.gameObject.SetActive(false);

        CambiarColor(botonNopresionado, butCalculadora);
        CambiarColor(botonNopresionado, butTeoria);
        CambiarColor(botonpresionado, butEjercicios);

        CambiarColor(botonNopresionado, butCalAgente);
        CambiarColor(botonNopresionado, butCalTransporte);
        CambiarColor(botonNopresionado, butCalFlujos);


        MainInMain.GetComponent<RetosCode>().EmpezarEjercicios();
        // OtorgarInsignia is called on this object's RetosCode, not MainInMain's, with 4 every
        // time this menu is opened.
        GetComponent<RetosCode>().OtorgarInsignia(4);
    }

    /// <summary>
    /// ColorBlock is a struct, so it is copied, changed and assigned back; assigning
    /// but.colors.normalColor directly would not compile.
    /// </summary>
    private void CambiarColor(Color color, Button but)
    {
        ColorBlock colores = but.colors;
        colores.normalColor = color;
        but.colors = colores;
    }

    /// <summary>
    /// Returns the first line in the active list whose Linea.NumArco equals NumeroArco, or null if
    /// none matches; with arcs numbered 1, 2 and 4, NumeroArco 3 gives null. It needs mode 2 with
    /// option 1 to 3, or mode 3, to have a list to search.
    /// </summary>
    public GameObject BuscarEnLINESelArcoPorNumeroDeArco(int NumeroArco)
    {
        GameObject linea = null;
        List<GameObject> lineaBusqueda = null;
        if (GeneralOpcionSeleccionada == 2) {

            if (CaluladoraOpcionSeleccionada == 1) { lineaBusqueda = camera1.GetComponent<buttom>().lines;
            } else if (CaluladoraOpcionSeleccionada == 3) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO; }
            else if (CaluladoraOpcionSeleccionada == 2) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasTRANSPORTE;  }

        } else if (GeneralOpcionSeleccionada == 3) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasRETOS; }

        foreach (GameObject l in lineaBusqueda)
        {
            if (l.GetComponent<Linea>().NumArco == NumeroArco)
            {
                linea = l;
                break;
            }
        }
        
        return linea;
    }

    /// <summary>
    /// End-edit handler for a row's inputs. It reads the arc number from the row name, finds the
    /// row with the same suffix in the active panel, and copies each non-empty field into the
    /// matching Linea. Fields go through Double.Parse, so text that is not a number raises
    /// FormatException and ends the update at that field.
    /// </summary>
    private void ActualizarDatosDelosArcosDeLaLista(Transform panelPadre)
    {
        string pp = panelPadre.name;

        // Row names are "ArcoPanel" plus the arc number, and "ArcoPanel" has nine characters, so
        // "ArcoPanel12" gives Substring(9, 2) = "12" and numArco 12.
        int numArco = System.Int32.Parse(pp.Substring(9, pp.Length - 9));
        
        Transform pa = null;
        // pa is PanelScroll in the calculator and PanelScrollRETOS in challenges.
        if (GeneralOpcionSeleccionada == 2) { pa = PanelScroll; } else if (GeneralOpcionSeleccionada == 3) { pa = PanelScrollRETOS; }
        foreach (Transform child in pa) {

            // Rows are matched by comparing the suffix text with numArco.ToString(); names built
            // by the Ingresar methods carry no leading zeros, so the text and the number agree.
            if ((child.name.Substring(9, child.name.Length - 9)) == numArco.ToString())
            {
                // The Linea edited is the one in the active line list with the same NumArco.
                GameObject LineaCorrespondiente = BuscarEnLINESelArcoPorNumeroDeArco(numArco);

                foreach (Transform hijo in child)
                {
                    if (hijo.name == "InputFlujo")
                    {
                        InputField inpF = hijo.GetComponent<InputField>();
                        if (inpF.text != string.Empty)
                        {
                            double ff = System.Double.Parse(inpF.text);
                            // A nonzero flow draws the arc with a green-to-blue gradient and a
                            // zero flow in plain yellow; SetColors sets the LineRenderer's start
                            // and end colors.
                            if (ff != 0)
                            {
                                LineaCorrespondiente.GetComponent<LineRenderer>().SetColors(Color.green, Color.blue);
                            }
                            else
                            {
                                LineaCorrespondiente.GetComponent<LineRenderer>().SetColors(Color.yellow, Color.yellow);
                            }
                            LineaCorrespondiente.GetComponent<Linea>().Flujo = ff;
                        }
                    }

                    // Capacity, lower bound and cost are stored without any color change.
                    if (hijo.name == "InputCapacidad")
                    {
                        InputField inpF = hijo.GetComponent<InputField>();
                        if (inpF.text != string.Empty)
                        {
                            double ff = System.Double.Parse(inpF.text);

                            LineaCorrespondiente.GetComponent<Linea>().Capacidad = ff;
                        }
                    }

                    if (hijo.name == "InputCotaInferior")
                    {
                        InputField inpF = hijo.GetComponent<InputField>();
                        if (inpF.text != string.Empty)
                        {
                            double ff = System.Double.Parse(inpF.text);

                            LineaCorrespondiente.GetComponent<Linea>().CotaInferior = ff;
                        }
                    }

                    // Agent rows have only this one of the four input names, so for them just
                    // Costo is updated.
                    if (hijo.name == "InputCosto")
                    {
                        InputField inpF = hijo.GetComponent<InputField>();
                        if (inpF.text != string.Empty)
                        {
                            double ff = System.Double.Parse(inpF.text);
                            LineaCorrespondiente.GetComponent<Linea>().Costo = ff;
                        }
                    }



                }
            }

        }

        


    }

    // Use this for initialization
    void Start()
    {
        // Tipofondo is set true so the following CambiarFondo call puts madera on ImagenReal and
        // leaves Tipofondo false.
        Tipofondo = true;
        CambiarFondo();

        panelAyudaInicial.gameObject.SetActive(true);

        // The colors must be assigned before the calculator handler below, which recolors the
        // buttons with them; an unassigned Color field is transparent black.
        botonpresionado = new Color32(203, 152, 0, 255);
        botonNopresionado = new Color32(231, 173, 0, 255);

        

        // The scene opens in the calculator on the feasible-flow option, with rows built from the
        // current flow lines.
        ClickOnButtonMenuPrincipalCALCULADORA();

        // Assigned last, so the list starts empty whatever the inspector held.
        PasosListTexts = new List<string>();
    }

    /// <summary>
    /// Application.Quit closes a built player and has no effect in the editor.
    /// </summary>
    public void ExitGame()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held; the first such frame already calls
        // Application.Quit.
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Keeps each line's LineRenderer endpoints on its nodes. PosPuntoInicial and PosPuntoFinal
    /// cache the last drawn positions; only an endpoint whose node moved is rewritten, after which
    /// UbicarGameObjectEnElCentroDelArco recenters the arc's object.
    /// </summary>
    public void ActualizarPosArcosConMovimientoDeNodos()
    {
        List<GameObject> linea = null;
        if (GeneralOpcionSeleccionada == 2) {
            if (CaluladoraOpcionSeleccionada == 1) { linea = camera1.GetComponent<buttom>().lines; }
            else if (CaluladoraOpcionSeleccionada == 3) { linea = camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO; }
            else if (CaluladoraOpcionSeleccionada == 2) { linea = camera1.GetComponent<buttom>().ListaLineasTRANSPORTE; }
        }
        else if (GeneralOpcionSeleccionada == 3) { linea = camera1.GetComponent<buttom>().ListaLineasRETOS; }

        foreach (GameObject l in linea)
        {
            // Comparison is exact and per component, so any move in x, y or z triggers a redraw; a
            // start node moved from (1,2,0) to (1,3,0) differs in y, so position 0 becomes
            // (1,3,0).
            if (l.GetComponent<Linea>().NodoInicio.transform.position.x != l.GetComponent<Linea>().PosPuntoInicial.x ||
                l.GetComponent<Linea>().NodoInicio.transform.position.y != l.GetComponent<Linea>().PosPuntoInicial.y || l.GetComponent<Linea>().NodoInicio.transform.position.z != l.GetComponent<Linea>().PosPuntoInicial.z)
            {
                l.GetComponent<Linea>().PosPuntoInicial.x = l.GetComponent<Linea>().NodoInicio.transform.position.x;
                l.GetComponent<Linea>().PosPuntoInicial.y = l.GetComponent<Linea>().NodoInicio.transform.position.y;
                l.GetComponent<Linea>().PosPuntoInicial.z = l.GetComponent<Linea>().NodoInicio.transform.position.z;
                l.GetComponent<LineRenderer>().SetPosition(0, new Vector3(l.GetComponent<Linea>().PosPuntoInicial.x, l.GetComponent<Linea>().PosPuntoInicial.y, l.GetComponent<Linea>().PosPuntoInicial.z));

                l.GetComponent<Linea>().UbicarGameObjectEnElCentroDelArco();

            }
            if (l.GetComponent<Linea>().NodoFinal.transform.position.x != l.GetComponent<Linea>().PosPuntoFinal.x ||
               l.GetComponent<Linea>().NodoFinal.transform.position.y != l.GetComponent<Linea>().PosPuntoFinal.y || l.GetComponent<Linea>().NodoFinal.transform.position.z != l.GetComponent<Linea>().PosPuntoFinal.z)
            {
                l.GetComponent<Linea>().PosPuntoFinal.x = l.GetComponent<Linea>().NodoFinal.transform.position.x;
                l.GetComponent<Linea>().PosPuntoFinal.y = l.GetComponent<Linea>().NodoFinal.transform.position.y;
                l.GetComponent<Linea>().PosPuntoFinal.z = l.GetComponent<Linea>().NodoFinal.transform.position.z;
                l.GetComponent<LineRenderer>().SetPosition(1, new Vector3(l.GetComponent<Linea>().PosPuntoFinal.x, l.GetComponent<Linea>().PosPuntoFinal.y, l.GetComponent<Linea>().PosPuntoFinal.z));
                l.GetComponent<Linea>().UbicarGameObjectEnElCentroDelArco();
            }
        }
    }

    /// <summary>
    /// Removes from the active node list the first node whose Nodo.tagCod equals tag; the
    /// GameObject itself is neither hidden nor destroyed here, and arcs touching it are handled by
    /// EliminarArcoSalenOEntran.
    /// </summary>
    public void EliminarNodo(string tag)
    {
        List<GameObject> ng = null;
        if (GeneralOpcionSeleccionada == 2) {
            if (CaluladoraOpcionSeleccionada == 1) { ng = camera1.GetComponent<buttom>().gos; }
            else if (CaluladoraOpcionSeleccionada == 3) { ng = camera1.GetComponent<buttom>().ListaNodosAgenteVIAJERO; }
            else if (CaluladoraOpcionSeleccionada == 2) { ng = camera1.GetComponent<buttom>().ListaNodosTRANSPORTE; }

        } else if (GeneralOpcionSeleccionada == 3) { ng = camera1.GetComponent<buttom>().ListaNodosRETOS; }

        for (int i = 0; i < ng.Count; i++)
        {
            if (ng[i].GetComponent<Nodo>().tagCod.Equals(tag))
            {
                ng.RemoveAt(i);
                // Setting i to Count ends the loop after one removal, so a second node with the
                // same tag stays in the list.
                i = ng.Count;
            }
        }
    }

    /// <summary>
    /// Removes the row whose TextNumArco label matches the arc and shrinks the panel by the 50 each
    /// row added. Flow, transport and challenge rows are labeled "Arco n" and agent rows just "n",
    /// so option 3 compares against the bare number.
    /// </summary>
    public void EliminarArcoScrollList(int NumeroArco)
    {
        if (GeneralOpcionSeleccionada == 2)
        {
            if (CaluladoraOpcionSeleccionada == 1)
            { 
                foreach (Transform child in PanelScroll)
                {
                    foreach (Transform child2 in child)
                    {
                        // SetParent(null) takes the row out of the panel at once, since Destroy
                        // only takes effect at the end of the frame; the row also leaves
                        // ArcosScrollList.
                        if (child2.name == "TextNumArco" && child2.GetComponent<Text>().text == "Arco " + NumeroArco)
                        {
                            child.SetParent(null);
                            ArcosScrollList.Remove(child.gameObject);
                            Destroy(child.gameObject);

                            PanelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScroll.GetComponent<RectTransform>().sizeDelta.x, PanelScroll.GetComponent<RectTransform>().sizeDelta.y - 50);
                           
                            // break leaves only the loop over this row's children; the outer loop
                            // keeps scanning the remaining rows.
                            break;
                        }
                    }

                }
            }else if (CaluladoraOpcionSeleccionada == 3)
            {
                foreach (Transform child in PanelScroll)
                {
                    foreach (Transform child2 in child)
                    {
                        if (child2.name == "TextNumArco" && child2.GetComponent<Text>().text == "" + NumeroArco)
                        {
                            child.SetParent(null);
                            ArcosScrollList.Remove(child.gameObject);
                            Destroy(child.gameObject);

                
                            PanelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScroll.GetComponent<RectTransform>().sizeDelta.x, PanelScroll.GetComponent<RectTransform>().sizeDelta.y - 50);
                            

                            break;
                        }
                    }
                    
                }
            }else if (CaluladoraOpcionSeleccionada == 2)
            {
                foreach (Transform child in PanelScroll)
                {
                    foreach (Transform child2 in child)
                    {
                        if (child2.name == "TextNumArco" && child2.GetComponent<Text>().text == "Arco " + NumeroArco)
                        {
                            child.SetParent(null);
                            ArcosScrollList.Remove(child.gameObject);
                            Destroy(child.gameObject);

                            PanelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScroll.GetComponent<RectTransform>().sizeDelta.x, PanelScroll.GetComponent<RectTransform>().sizeDelta.y - 50);
                           
                            break;
                        }
                    }

                }
            }








        }
        else if (GeneralOpcionSeleccionada == 3)
        {
            // Challenge rows live in PanelScrollRETOS and ArcosScrollListRETOS, and no calculator
            // option is checked here.
            foreach (Transform child in PanelScrollRETOS)
            {
                foreach (Transform child2 in child)
                {
                    if (child2.name == "TextNumArco" && child2.GetComponent<Text>().text == "Arco " + NumeroArco)
                    {
                        child.SetParent(null);
                        ArcosScrollListRETOS.Remove(child.gameObject);
                        Destroy(child.gameObject);

                        PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.x, PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.y - 50);
                       
                        break;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Tells whether Nodo is in the node list of the active mode and option, returning false in
    /// mode 1; DesHacer uses it to restore a line only when both its nodes are present.
    /// </summary>
    public bool EstaNodoEnGOS(GameObject Nodo) {

        bool band = false;
        if (GeneralOpcionSeleccionada == 2)
        {

            if (CaluladoraOpcionSeleccionada == 1) { band = camera1.GetComponent<buttom>().gos.Contains(Nodo); }
            else if (CaluladoraOpcionSeleccionada == 3) { band = camera1.GetComponent<buttom>().ListaNodosAgenteVIAJERO.Contains(Nodo); }
            else if (CaluladoraOpcionSeleccionada == 2) { band = camera1.GetComponent<buttom>().ListaNodosTRANSPORTE.Contains(Nodo); }

            
        }
        else if (GeneralOpcionSeleccionada == 3) { band = camera1.GetComponent<buttom>().ListaNodosRETOS.Contains(Nodo); }

        return band;
    }

    /// <summary>
    /// Restores the group at index 0 of ListaElementosBorrados and drops that group, so repeated
    /// calls walk the groups in list order. Nodes return through buttom.ReincoporarNodo; a line
    /// returns through ReincorporarArco only if both its nodes are then in the active node list.
    /// </summary>
    public void DesHacer()
    {
        List<GameObject> ElementosQueSeVanARESTAURAR = new List<GameObject>();

       

        if (ListaElementosBorrados.Count > 0)
        {
            ElementosQueSeVanARESTAURAR = ListaElementosBorrados[0];
            ListaElementosBorrados.RemoveAt(0);

            // Members are handled in list order, so a line placed before its node in the same
            // group is checked before that node returns and is skipped; objects with neither Nodo
            // nor Linea are ignored.
            foreach (GameObject e in ElementosQueSeVanARESTAURAR)
            {
               
                if (e.GetComponent<Nodo>() != null)
                {
                    
                    camera1.GetComponent<buttom>().ReincoporarNodo(e);                    
                }
                else if (e.GetComponent<Linea>() != null)
                {
                    

                    if (EstaNodoEnGOS(e.GetComponent<Linea>().NodoFinal) && EstaNodoEnGOS(e.GetComponent<Linea>().NodoInicio))
                    {

                        camera1.GetComponent<buttom>().ReincorporarArco(e);

                        e.GetComponent<Linea>().UbicarGameObjectEnElCentroDelArco();
                    }
                }


            }
        }

        // Runs even when there was nothing to restore, redrawing every line whose node moved,
        // restored lines included.
        ActualizarPosArcosConMovimientoDeNodos();
    }

    /// <summary>
    /// Takes out of the active line list every line whose end or start node has the deleted node's
    /// tagCod, removes its row and collapses it to the origin. The GameObjects are not destroyed,
    /// which leaves them available to ReincorporarArco.
    /// </summary>
    public void EliminarArcoSalenOEntran(GameObject NodoEliminado)
    {
        List<GameObject> linea = null;
        if (GeneralOpcionSeleccionada == 2) {
            if (CaluladoraOpcionSeleccionada == 1) { linea = camera1.GetComponent<buttom>().lines; }
            else if (CaluladoraOpcionSeleccionada == 3) { linea = camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO; }
            else if (CaluladoraOpcionSeleccionada == 2) { linea = camera1.GetComponent<buttom>().ListaLineasTRANSPORTE; }

        } else if (GeneralOpcionSeleccionada == 3) { linea = camera1.GetComponent<buttom>().ListaLineasRETOS; }

        for (int i = 0; i < linea.Count; i++)
        {


            // The end node is tested first, so a line from the node to itself is removed once, by
            // this branch.
            if (linea[i].GetComponent<Linea>().NodoFinal.GetComponent<Nodo>().tagCod.Equals(NodoEliminado.GetComponent<Nodo>().tagCod))
            {

                // Only the feasible-flow option records removed lines in ElementoBorradoActual.
                if (CaluladoraOpcionSeleccionada == 1)
                {
                    ElementoBorradoActual.Add(linea[i]);
                }

                //Eliminar de la lista de info de arcos
                this.EliminarArcoScrollList(linea[i].GetComponent<Linea>().NumArco);

                // Both endpoints and the position go to the origin, so the line draws as a point
                // until something redraws it.
                linea[i].GetComponent<LineRenderer>().SetPosition(0, new Vector3(0, 0, 0));
                linea[i].GetComponent<LineRenderer>().SetPosition(1, new Vector3(0, 0, 0));
                linea[i].transform.position = Vector3.zero;
                linea.RemoveAt(i);
                // Stepping i back after RemoveAt keeps the next line from being skipped: with [a,
                // b, c] and b removed at 1, i returns to 0 and the loop then checks c at 1.
                i--;

            }
            else if (linea[i].GetComponent<Linea>().NodoInicio.GetComponent<Nodo>().tagCod.Equals(NodoEliminado.GetComponent<Nodo>().tagCod))
            {

                if (CaluladoraOpcionSeleccionada == 1)
                {
                    ElementoBorradoActual.Add(linea[i]);
                }

                this.EliminarArcoScrollList(linea[i].GetComponent<Linea>().NumArco);

                linea[i].GetComponent<LineRenderer>().SetPosition(0, new Vector3(0, 0, 0));
                linea[i].GetComponent<LineRenderer>().SetPosition(1, new Vector3(0, 0, 0));
                linea[i].transform.position = Vector3.zero;
                linea.RemoveAt(i);
                i--;

            }

        }
    }

    /// <summary>
    /// Rebuilds the rows of the active panel: empties the row list, destroys the old rows, resets
    /// the height to 0, then adds one row per line in the active line list, so three lines end at
    /// height 150.
    /// </summary>
    public void DeLinesToScrollLIST()
    {
        if (GeneralOpcionSeleccionada == 2)
        {
            // Removes index 0 Count times; the Destroy calls below are deferred, so the list is
            // cleared by hand instead of waiting for the children to disappear.
            for (int i = ArcosScrollList.Count; i > 0; i--)
            {
                ArcosScrollList.RemoveAt(0);
            }

            foreach (Transform child in PanelScroll)
            {
                Destroy(child.gameObject);
            }

            PanelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScroll.GetComponent<RectTransform>().sizeDelta.x, 0);

        }else if (GeneralOpcionSeleccionada == 3)
        {
            for (int i = ArcosScrollListRETOS.Count; i > 0; i--)
            {
                ArcosScrollListRETOS.RemoveAt(0);
            }

            foreach (Transform child in PanelScrollRETOS)
            {
                Destroy(child.gameObject);
            }

            PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.x, 0);
        }
        // The list chosen here follows the same mode and option mapping as
        // BuscarEnLINESelArcoPorNumeroDeArco.
        List<GameObject> linea = null;
        if (GeneralOpcionSeleccionada == 2) {
            if (CaluladoraOpcionSeleccionada == 1)
            {
                linea = camera1.GetComponent<buttom>().lines;
            }
            else if (CaluladoraOpcionSeleccionada == 3)
            {
                linea = camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO;
            }
            else if (CaluladoraOpcionSeleccionada == 2)
            {
                linea = camera1.GetComponent<buttom>().ListaLineasTRANSPORTE;
            }
            
        }else if (GeneralOpcionSeleccionada == 3) { linea = camera1.GetComponent<buttom>().ListaLineasRETOS; }

        foreach (GameObject l in linea)
        {
            // Flow, transport and challenge rows receive every field from the Linea; agent rows
            // receive only the cost.
            if (GeneralOpcionSeleccionada == 2) {
                if (CaluladoraOpcionSeleccionada == 1)
                {
                    IngresarInfoCOMPLETAArcoEnScrollLIST(l.GetComponent<Linea>().NumArco, l.GetComponent<Linea>().NodoInicioNum, l.GetComponent<Linea>().NodoFinalNum,
                    l.GetComponent<Linea>().Capacidad, l.GetComponent<Linea>().CotaInferior, l.GetComponent<Linea>().Costo, l.GetComponent<Linea>().Flujo);
                }else if (CaluladoraOpcionSeleccionada == 3)
                {

                    IngresarInfoArcoEnScrollLIStAGENTEviajero(l.GetComponent<Linea>().NumArco, l.GetComponent<Linea>().NodoInicioNum, l.GetComponent<Linea>().NodoFinalNum, 
                        l.GetComponent<Linea>().Costo);
                }else if (CaluladoraOpcionSeleccionada == 2)
                {
                    IngresarInfoCOMPLETAArcoEnScrollLIST(l.GetComponent<Linea>().NumArco, l.GetComponent<Linea>().NodoInicioNum, l.GetComponent<Linea>().NodoFinalNum,
                        l.GetComponent<Linea>().Capacidad, l.GetComponent<Linea>().CotaInferior, l.GetComponent<Linea>().Costo, l.GetComponent<Linea>().Flujo);
                }

                }
            else if (GeneralOpcionSeleccionada == 3)
            {
                IngresarInfoCOMPLETAArcoEnScrollLIST(l.GetComponent<Linea>().NumArco, l.GetComponent<Linea>().NodoInicioNum, l.GetComponent<Linea>().NodoFinalNum,
                    l.GetComponent<Linea>().Capacidad, l.GetComponent<Linea>().CotaInferior, l.GetComponent<Linea>().Costo, l.GetComponent<Linea>().Flujo);
            }
        }

       
    }

    /// <summary>
    /// Creates a row from TemplatePanelInfoArco, appends it to the active mode's row list, grows
    /// the panel by 50 and fills the children by name. Text fields show the values passed in, each
    /// input gets one end-edit listener that sends its row to ActualizarDatosDelosArcosDeLaLista,
    /// and ButtonEliminar calls EliminarArco with the row.
    /// </summary>
    public void IngresarInfoCOMPLETAArcoEnScrollLIST(int NumeroArco, int NodoInicio, int NodoFinal, double capacidad, double cotainferior, double costo, double flujo)
    {
        GameObject InfoArco = Instantiate(TemplatePanelInfoArco);

        if (GeneralOpcionSeleccionada == 2) { ArcosScrollList.Add(InfoArco);
        } else if (GeneralOpcionSeleccionada == 3) { ArcosScrollListRETOS.Add(InfoArco); }
        // EliminarArco and ActualizarDatosDelosArcosDeLaLista parse the arc number back out of
        // this name from index 9.
        InfoArco.name = "ArcoPanel" + NumeroArco;

        if (GeneralOpcionSeleccionada == 2) { PanelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScroll.GetComponent<RectTransform>().sizeDelta.x, PanelScroll.GetComponent<RectTransform>().sizeDelta.y + 50);
            InfoArco.transform.SetParent(PanelScroll);
        }
        else if (GeneralOpcionSeleccionada == 3) { PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.x, PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.y + 50);
            InfoArco.transform.SetParent(PanelScrollRETOS); }

        if (GeneralOpcionSeleccionada == 2)
        {
            // The row just appended is the last element, so it is the one filled.
            foreach (Transform child in ArcosScrollList[ArcosScrollList.Count - 1].transform)
            {

                if (child.name == "TextNumArco")
                {
                    Text textNumArco = child.GetComponent<Text>();
                    textNumArco.text = "Arco " + NumeroArco;
                }

                if (child.name == "TextNodoInicio")
                {
                    Text textNodoInicio = child.GetComponent<Text>();
                    textNodoInicio.text = "" + NodoInicio;
                }

                if (child.name == "TextNodoFinal")
                {
                    Text textNodoFinal = child.GetComponent<Text>();
                    textNodoFinal.text = "" + NodoFinal;
                }

                if (child.name == "InputFlujo")
                {
                    InputField inputFlujo = child.GetComponent<InputField>();
                    inputFlujo.text = "" + flujo;

                    // RemoveAllListeners clears runtime listeners before one is added, so each
                    // edit calls the handler once.
                    inputFlujo.onEndEdit.RemoveAllListeners();
                    // child.parent is the row itself, the object
                    // ActualizarDatosDelosArcosDeLaLista expects.
                    inputFlujo.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCapacidad")
                {
                    InputField inputCapacidad = child.GetComponent<InputField>();
                    inputCapacidad.text = "" + capacidad;

                    inputCapacidad.onEndEdit.RemoveAllListeners();
                    inputCapacidad.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCotaInferior")
                {
                    InputField inputCotaInferior = child.GetComponent<InputField>();

                    inputCotaInferior.text = "" + cotainferior;

                    inputCotaInferior.onEndEdit.RemoveAllListeners();
                    inputCotaInferior.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCosto")
                {
                    InputField inputCosto = child.GetComponent<InputField>();

                    inputCosto.text = "" + costo;

                    inputCosto.onEndEdit.RemoveAllListeners();
                    inputCosto.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "ButtonEliminar")
                {
                    Button buttonEliminar = child.GetComponent<Button>();

                    buttonEliminar.onClick.RemoveAllListeners();
                    // The lambda captures InfoArco, so the button deletes its own row and the line
                    // numbered in that row's name.
                    buttonEliminar.onClick.AddListener(delegate { EliminarArco(InfoArco); });
                }

            }


        }
        else if (GeneralOpcionSeleccionada == 3)
        {
            // Same filling as the calculator branch, for the last row of the challenge panel.
            foreach (Transform child in ArcosScrollListRETOS[ArcosScrollListRETOS.Count - 1].transform)
            {

                if (child.name == "TextNumArco")
                {
                    Text textNumArco = child.GetComponent<Text>();
                    textNumArco.text = "Arco " + NumeroArco;
                }

                if (child.name == "TextNodoInicio")
                {
                    Text textNodoInicio = child.GetComponent<Text>();
                    textNodoInicio.text = "" + NodoInicio;
                }

                if (child.name == "TextNodoFinal")
                {
                    Text textNodoFinal = child.GetComponent<Text>();
                    textNodoFinal.text = "" + NodoFinal;
                }

                if (child.name == "InputFlujo")
                {
                    InputField inputFlujo = child.GetComponent<InputField>();
                    inputFlujo.text = "" + flujo;

                    inputFlujo.onEndEdit.RemoveAllListeners();
                    inputFlujo.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCapacidad")
                {
                    InputField inputCapacidad = child.GetComponent<InputField>();
                    inputCapacidad.text = "" + capacidad;

                    inputCapacidad.onEndEdit.RemoveAllListeners();
                    inputCapacidad.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCotaInferior")
                {
                    InputField inputCotaInferior = child.GetComponent<InputField>();

                    inputCotaInferior.text = "" + cotainferior;

                    inputCotaInferior.onEndEdit.RemoveAllListeners();
                    inputCotaInferior.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCosto")
                {
                    InputField inputCosto = child.GetComponent<InputField>();

                    inputCosto.text = "" + costo;

                    inputCosto.onEndEdit.RemoveAllListeners();
                    inputCosto.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "ButtonEliminar")
                {
                    Button buttonEliminar = child.GetComponent<Button>();

                    buttonEliminar.onClick.RemoveAllListeners();
                    buttonEliminar.onClick.AddListener(delegate { EliminarArco(InfoArco); });
                }

            }
        }


    }

    /// <summary>
    /// Builds a row like IngresarInfoCOMPLETAArcoEnScrollLIST but from arc and node numbers alone:
    /// capacity shows 25, and the flow, lower bound and cost fields keep the template's text.
    /// </summary>
    public void IngresarInfoArcoEnScrollLIST(int NumeroArco, int NodoInicio, int NodoFinal)
    {
        GameObject InfoArco = Instantiate(TemplatePanelInfoArco);

        if (GeneralOpcionSeleccionada == 2) { ArcosScrollList.Add(InfoArco);
        } else if (GeneralOpcionSeleccionada == 3) { ArcosScrollListRETOS.Add(InfoArco); }
        InfoArco.name = "ArcoPanel" + NumeroArco;

        if (GeneralOpcionSeleccionada == 2) { PanelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScroll.GetComponent<RectTransform>().sizeDelta.x, PanelScroll.GetComponent<RectTransform>().sizeDelta.y + 50);
            InfoArco.transform.SetParent(PanelScroll);
        }
        else if (GeneralOpcionSeleccionada == 3) { PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.x, PanelScrollRETOS.GetComponent<RectTransform>().sizeDelta.y + 50);
            InfoArco.transform.SetParent(PanelScrollRETOS); }

        if (GeneralOpcionSeleccionada == 2)
        {
            foreach (Transform child in ArcosScrollList[ArcosScrollList.Count - 1].transform)
            {

                if (child.name == "TextNumArco")
                {
                    Text textNumArco = child.GetComponent<Text>();
                    textNumArco.text = "Arco " + NumeroArco;
                }

                if (child.name == "TextNodoInicio")
                {
                    Text textNodoInicio = child.GetComponent<Text>();
                    textNodoInicio.text = "" + NodoInicio;
                }

                if (child.name == "TextNodoFinal")
                {
                    Text textNodoFinal = child.GetComponent<Text>();
                    textNodoFinal.text = "" + NodoFinal;
                }

                if (child.name == "InputFlujo")
                {
                    InputField inputFlujo = child.GetComponent<InputField>();

                    inputFlujo.onEndEdit.RemoveAllListeners();
                    inputFlujo.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCapacidad")
                {
                    InputField inputCapacidad = child.GetComponent<InputField>();
                    // Only the field shows 25; the Linea gets it when the capacity field's edit
                    // ends.
                    inputCapacidad.text = "" + 25;

                    inputCapacidad.onEndEdit.RemoveAllListeners();
                    inputCapacidad.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCotaInferior")
                {
                    InputField inputCotaInferior = child.GetComponent<InputField>();

                    inputCotaInferior.onEndEdit.RemoveAllListeners();
                    inputCotaInferior.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCosto")
                {
                    InputField inputCosto = child.GetComponent<InputField>();

                    inputCosto.onEndEdit.RemoveAllListeners();
                    inputCosto.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "ButtonEliminar")
                {
                    Button buttonEliminar = child.GetComponent<Button>();

                    buttonEliminar.onClick.RemoveAllListeners();
                    buttonEliminar.onClick.AddListener(delegate { EliminarArco(InfoArco); });
                }

            }


        }
        else if (GeneralOpcionSeleccionada == 3)
        {
            foreach (Transform child in ArcosScrollListRETOS[ArcosScrollListRETOS.Count - 1].transform)
            {

                if (child.name == "TextNumArco")
                {
                    Text textNumArco = child.GetComponent<Text>();
                    textNumArco.text = "Arco " + NumeroArco;
                }

                if (child.name == "TextNodoInicio")
                {
                    Text textNodoInicio = child.GetComponent<Text>();
                    textNodoInicio.text = "" + NodoInicio;
                }

                if (child.name == "TextNodoFinal")
                {
                    Text textNodoFinal = child.GetComponent<Text>();
                    textNodoFinal.text = "" + NodoFinal;
                }

                if (child.name == "InputFlujo")
                {
                    InputField inputFlujo = child.GetComponent<InputField>();

                    inputFlujo.onEndEdit.RemoveAllListeners();
                    inputFlujo.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCapacidad")
                {
                    InputField inputCapacidad = child.GetComponent<InputField>();
                    inputCapacidad.text = "" + 25;

                    inputCapacidad.onEndEdit.RemoveAllListeners();
                    inputCapacidad.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCotaInferior")
                {
                    InputField inputCotaInferior = child.GetComponent<InputField>();

                    inputCotaInferior.onEndEdit.RemoveAllListeners();
                    inputCotaInferior.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "InputCosto")
                {
                    InputField inputCosto = child.GetComponent<InputField>();

                    inputCosto.onEndEdit.RemoveAllListeners();
                    inputCosto.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                }

                if (child.name == "ButtonEliminar")
                {
                    Button buttonEliminar = child.GetComponent<Button>();

                    buttonEliminar.onClick.RemoveAllListeners();
                    buttonEliminar.onClick.AddListener(delegate { EliminarArco(InfoArco); });
                }

            }
        }


    }

    /// <summary>
    /// Adds an agent row from TemplatePanelInfoArcoAgenteVIAJERO to ArcosScrollList and PanelScroll
    /// whatever the mode. The number label has no "Arco " prefix, the node labels are TextNodo1 and
    /// TextNodo2, and cost is the only input.
    /// </summary>
    public void IngresarInfoArcoEnScrollLIStAGENTEviajero(int NumeroArco, int NodoInicio, int NodoFinal, double costo)
    {
        GameObject InfoArco = Instantiate(TemplatePanelInfoArcoAgenteVIAJERO);

        ArcosScrollList.Add(InfoArco);

        InfoArco.name = "ArcoPanel" + NumeroArco;
         
        PanelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(PanelScroll.GetComponent<RectTransform>().sizeDelta.x, PanelScroll.GetComponent<RectTransform>().sizeDelta.y + 50);
     
        InfoArco.transform.SetParent(PanelScroll);


        foreach (Transform child in ArcosScrollList[ArcosScrollList.Count - 1].transform)
        {

            if (child.name == "TextNumArco")
            {
                Text textNumArco = child.GetComponent<Text>();
                textNumArco.text = "" + NumeroArco;
            }

            if (child.name == "TextNodo1")
            {
                Text textNodoInicio = child.GetComponent<Text>();
                textNodoInicio.text = "" + NodoInicio;
            }

            if (child.name == "TextNodo2")
            {
                Text textNodoFinal = child.GetComponent<Text>();
                textNodoFinal.text = "" + NodoFinal;
            }

            if (child.name == "InputCosto")
            {
                InputField inputCosto = child.GetComponent<InputField>();

                inputCosto.onEndEdit.RemoveAllListeners();
                inputCosto.onEndEdit.AddListener(delegate { ActualizarDatosDelosArcosDeLaLista(child.parent); });
                inputCosto.text = "" + costo;
            }

        }


    }

    /// <summary>
    /// Deletes an arc given its line: removes the row, then removes from the active line list and
    /// destroys the first line with the same NumArco, and runs buttom.VerificarNodoInicialYFinales
    /// once. Unlike EliminarArcoSalenOEntran the line is destroyed, so DesHacer cannot bring it
    /// back.
    /// </summary>
    public void EliminarArcoDadoGOLinea(GameObject LineaGO)
    {
        int NumeroArco = LineaGO.GetComponent<Linea>().NumArco;
        EliminarArcoScrollList(NumeroArco);

        List<GameObject> lineaBusqueda = null;
        if (GeneralOpcionSeleccionada == 2) {
            if (CaluladoraOpcionSeleccionada == 1) { lineaBusqueda = camera1.GetComponent<buttom>().lines; }
            else if (CaluladoraOpcionSeleccionada == 3) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO; }
            else if (CaluladoraOpcionSeleccionada == 2) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasTRANSPORTE; }
        }
        else if (GeneralOpcionSeleccionada == 3) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasRETOS; }

        for (int i = 0; i < lineaBusqueda.Count; i++)
        {
            if (lineaBusqueda[i].GetComponent<Linea>().NumArco == NumeroArco)
            {

                GameObject lineAux = lineaBusqueda[i];
                lineaBusqueda.RemoveAt(i);
                Destroy(lineAux);
                // Setting i to Count stops the loop after the first match.
                i = lineaBusqueda.Count;
                camera1.GetComponent<buttom>().VerificarNodoInicialYFinales();
            }
        }
    }

    /// <summary>
    /// Row-button counterpart of EliminarArcoDadoGOLinea: the arc number comes from the row name,
    /// so "ArcoPanel3" gives 3, and the row and the first line numbered 3 are removed, the line
    /// being destroyed.
    /// </summary>
    public void EliminarArco(GameObject InfoArco)
    {
        string arco = InfoArco.name;
        int NumeroArco = System.Int32.Parse(arco.Substring(9, arco.Length - 9));

        EliminarArcoScrollList(NumeroArco);

        List<GameObject> lineaBusqueda = null;
        if (GeneralOpcionSeleccionada == 2) {
            if (CaluladoraOpcionSeleccionada == 1) { lineaBusqueda = camera1.GetComponent<buttom>().lines; }
            else if (CaluladoraOpcionSeleccionada == 3) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasAgenteVIAJERO; }
            else if (CaluladoraOpcionSeleccionada == 2) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasTRANSPORTE; }
        }
        else if (GeneralOpcionSeleccionada == 3) { lineaBusqueda = camera1.GetComponent<buttom>().ListaLineasRETOS; }

        for (int i = 0; i < lineaBusqueda.Count; i++)
        {
            if (lineaBusqueda[i].GetComponent<Linea>().NumArco == NumeroArco)
            {

                GameObject lineAux = lineaBusqueda[i];
                lineaBusqueda.RemoveAt(i);
                Destroy(lineAux);
                i = lineaBusqueda.Count;
                camera1.GetComponent<buttom>().VerificarNodoInicialYFinales();
            }
        }


    }

    void OnGUI() { }

}
