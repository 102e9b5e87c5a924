/*
 * Drives the theory screen: it hides the main menu's other panels, shows an index of four topics
 * and, inside the chosen topic, switches among three tab panes. VerTeoria is the entry point; it
 * first calls ClickOnButtonMenuPrincipalTEORIASIM to update the shared Main component, then
 * activates the topic panel picked by its argument and resets that topic to its first tab. The
 * twelve public tab handlers then each show one pane of one topic and recolour that topic's three
 * buttons. All recolouring goes through CambiarColor with four colours that Start fills in, so
 * Start must have run before any handler or VerTeoria call.
 */
using UnityEngine;
using UnityEngine.UI;

public class teoriamanager : MonoBehaviour
{
    //Botones
    public Button BtnvecinoCercano;
    /// <summary>
    /// Together with BtnvecinoCercano these are the four index buttons; VerTeoria gives the
    /// selected one botonpresionadoIndice and the other three botonNopresionadoIndice.
    /// </summary>
    public Button BtnflujoConservativo;
    public Button BtnflujoFactible;
    public Button BtnflujoMaxCostoMin;

    /// <summary>
    /// Three tab buttons per topic; the one whose pane is showing gets botonpresionado and the
    /// other two get botonNopresionado.
    /// </summary>
    public Button BtnconceptoVecinoCercano;
    public Button BtnaplicacionVecinoCercano;
    public Button BtnalgoritmoVecinoCercano;

    public Button BtnconceptoConservatividad;
    public Button BtnaplicacionConservatividad;
    public Button BtnalgoritmoConservatividad;

    public Button BtnconceptoFlujFactible;
    public Button BtnaplicacionFlujoFactible;
    public Button BtnalgoritmoFujoFactible;

    public Button BtnconceptoFMCM;
    public Button BtnaplicacionFMCM;
    public Button BtnalgoritmoFMCM;

    /// <summary>
    /// These four colours are assigned only in Start; until then they hold default(Color), so any
    /// recolouring before Start paints with that value.
    /// </summary>
    private Color botonpresionado; //laranxa escurecido
    private Color botonNopresionado;//laranxa
    /// <summary>
    /// The Indice pair colours the four index buttons, kept apart from the orange pair used by the
    /// tab buttons.
    /// </summary>
    private Color botonpresionadoIndice;
    private Color botonNopresionadoIndice;

    /// <summary>
    /// VerTeoria deactivates PanelCalOpciones, PanelSubHeader and PanelRetos whenever the theory
    /// index opens.
    /// </summary>
    public Transform PanelCalOpciones;
    public Transform PanelSubHeader;
    public Transform PanelRetos;
    public Transform PanelTeoria;

    /// <summary>
    /// Activated by VerTeoria on every call, whichever topic is chosen.
    /// </summary>
    public Transform PanelIndiceTeorico;

    /// <summary>
    /// VerTeoria leaves exactly one of these four topic panels active, chosen by its argument.
    /// </summary>
    public Transform PanelVecinoMasCercano;
    public Transform PanelConservatividad;
    public Transform PanelFlujoFactible;
    public Transform PanelFlujoMaxCostoMin;

    /// <summary>
    /// Tab panes in groups of three per topic; within a group both the handlers and VerTeoria keep
    /// exactly one pane active.
    /// </summary>
    public Transform PaneConceptoVecino;
    public Transform PaneAplicacionVecino;
    public Transform PaneAlgoritmoVecino;

    public Transform PaneConceptoConservativo;
    public Transform PaneAplicacionConservativo;
    public Transform PaneAlgoritmoConservativo;

    public Transform PaneConceptoFactible;
    public Transform PaneAplicacionFactible;
    public Transform PaneAlgoritmoFactible;

    public Transform PaneConceptoFlujoMacCostoMin;
    public Transform PaneAplicacionFlujoMacCostoMin;
    public Transform PaneAlgoritmoFlujoMacCostoMin;


    /// <summary>
    /// Concept tab of the first topic: shows its concept pane, hides the other two and marks only
    /// the concept button as pressed. VerTeoria repeats these steps when opening this topic, so a
    /// change here should be mirrored in its case 1 and default branch.
    /// </summary>
    public void BtnConceptoVecino()
    {
        PaneConceptoVecino.gameObject.SetActive(true);
        PaneAplicacionVecino.gameObject.SetActive(false);
        PaneAlgoritmoVecino.gameObject.SetActive(false);

        // All three buttons are recoloured, not only the new one, because otherwise the previously
        // pressed button would keep its darker colour.
        CambiarColor(botonpresionado, BtnconceptoVecinoCercano);
        CambiarColor(botonNopresionado, BtnaplicacionVecinoCercano);
        CambiarColor(botonNopresionado, BtnalgoritmoVecinoCercano);
    }

    /// <summary>
    /// Algorithm tab of the first topic; same pattern as BtnConceptoVecino with the third pane and
    /// button selected.
    /// </summary>
    public void BtnAlgoritmoVecino()
    {
        PaneConceptoVecino.gameObject.SetActive(false);
        PaneAplicacionVecino.gameObject.SetActive(false);
        PaneAlgoritmoVecino.gameObject.SetActive(true);

        CambiarColor(botonNopresionado, BtnconceptoVecinoCercano);
        CambiarColor(botonNopresionado, BtnaplicacionVecinoCercano);
        CambiarColor(botonpresionado, BtnalgoritmoVecinoCercano);
    }

    /// <summary>
    /// Application tab of the first topic; the middle pane and button are the selected ones.
    /// </summary>
    public void BtnAplicacionVecino()
    {
        PaneConceptoVecino.gameObject.SetActive(false);
        PaneAplicacionVecino.gameObject.SetActive(true);
        PaneAlgoritmoVecino.gameObject.SetActive(false);

        CambiarColor(botonNopresionado, BtnconceptoVecinoCercano);
        CambiarColor(botonpresionado, BtnaplicacionVecinoCercano);
        CambiarColor(botonNopresionado, BtnalgoritmoVecinoCercano);
    }

    /// <summary>
    /// Concept tab of the second topic; VerTeoria's case 2 performs the same steps.
    /// </summary>
    public void BtnConceptoConservativo()
    {
        PaneConceptoConservativo.gameObject.SetActive(true);
        PaneAplicacionConservativo.gameObject.SetActive(false);
        PaneAlgoritmoConservativo.gameObject.SetActive(false);

        CambiarColor(botonpresionado, BtnconceptoConservatividad);
        CambiarColor(botonNopresionado, BtnaplicacionConservatividad);
        CambiarColor(botonNopresionado, BtnalgoritmoConservatividad);
    }

    /// <summary>
    /// Algorithm tab of the second topic, selecting its third pane and button.
    /// </summary>
    public void BtnAlgoritmoConservativo()
    {
        PaneConceptoConservativo.gameObject.SetActive(false);
        PaneAplicacionConservativo.gameObject.SetActive(false);
        PaneAlgoritmoConservativo.gameObject.SetActive(true);

        CambiarColor(botonNopresionado, BtnconceptoConservatividad);
        CambiarColor(botonNopresionado, BtnaplicacionConservatividad);
        CambiarColor(botonpresionado, BtnalgoritmoConservatividad);
    }

    /// <summary>
    /// Application tab of the second topic, selecting its middle pane and button.
    /// </summary>
    public void BtnAplicacionConservativo()
    {
        PaneConceptoConservativo.gameObject.SetActive(false);
        PaneAplicacionConservativo.gameObject.SetActive(true);
        PaneAlgoritmoConservativo.gameObject.SetActive(false);

        CambiarColor(botonNopresionado, BtnconceptoConservatividad);
        CambiarColor(botonpresionado, BtnaplicacionConservatividad);
        CambiarColor(botonNopresionado, BtnalgoritmoConservatividad);
    }

    /// <summary>
    /// Concept tab of the third topic; VerTeoria's case 3 performs the same steps.
    /// </summary>
    public void BtnConceptoFactible()
    {
        PaneConceptoFactible.gameObject.SetActive(true);
        PaneAplicacionFactible.gameObject.SetActive(false);
        PaneAlgoritmoFactible.gameObject.SetActive(false);

        CambiarColor(botonpresionado, BtnconceptoFlujFactible);
        CambiarColor(botonNopresionado, BtnaplicacionFlujoFactible);
        CambiarColor(botonNopresionado, BtnalgoritmoFujoFactible);
    }

    /// <summary>
    /// Algorithm tab of the third topic, selecting its third pane and button.
    /// </summary>
    public void BtnAlgoritmoFactible()
    {
        PaneConceptoFactible.gameObject.SetActive(false);
        PaneAplicacionFactible.gameObject.SetActive(false);
        PaneAlgoritmoFactible.gameObject.SetActive(true);

        CambiarColor(botonNopresionado, BtnconceptoFlujFactible);
        CambiarColor(botonNopresionado, BtnaplicacionFlujoFactible);
        CambiarColor(botonpresionado, BtnalgoritmoFujoFactible);
    }

    /// <summary>
    /// Application tab of the third topic, selecting its middle pane and button.
    /// </summary>
    public void BtnAplicacionFactible()
    {
        PaneConceptoFactible.gameObject.SetActive(false);
        PaneAplicacionFactible.gameObject.SetActive(true);
        PaneAlgoritmoFactible.gameObject.SetActive(false);

        CambiarColor(botonNopresionado, BtnconceptoFlujFactible);
        CambiarColor(botonpresionado, BtnaplicacionFlujoFactible);
        CambiarColor(botonNopresionado, BtnalgoritmoFujoFactible);
    }

    /// <summary>
    /// Concept tab of the fourth topic; VerTeoria's case 4 performs the same steps.
    /// </summary>
    public void BtnConceptoFlujoMacCostoMin()
    {
        PaneConceptoFlujoMacCostoMin.gameObject.SetActive(true);
        PaneAplicacionFlujoMacCostoMin.gameObject.SetActive(false);
        PaneAlgoritmoFlujoMacCostoMin.gameObject.SetActive(false);

        CambiarColor(botonpresionado, BtnconceptoFMCM);
        CambiarColor(botonNopresionado, BtnaplicacionFMCM);
        CambiarColor(botonNopresionado, BtnalgoritmoFMCM);
    }

    /// <summary>
    /// Algorithm tab of the fourth topic, selecting its third pane and button.
    /// </summary>
    public void BtnAlgoritmoFlujoMacCostoMin()
    {
        PaneConceptoFlujoMacCostoMin.gameObject.SetActive(false);
        PaneAplicacionFlujoMacCostoMin.gameObject.SetActive(false);
        PaneAlgoritmoFlujoMacCostoMin.gameObject.SetActive(true);

        CambiarColor(botonNopresionado, BtnconceptoFMCM);
        CambiarColor(botonNopresionado, BtnaplicacionFMCM);
        CambiarColor(botonpresionado, BtnalgoritmoFMCM);
    }

    /// <summary>
    /// Application tab of the fourth topic, selecting its middle pane and button.
    /// </summary>
    public void BtnAplicacionFlujoMacCostoMin()
    {
        PaneConceptoFlujoMacCostoMin.gameObject.SetActive(false);
        PaneAplicacionFlujoMacCostoMin.gameObject.SetActive(true);
        PaneAlgoritmoFlujoMacCostoMin.gameObject.SetActive(false);

        CambiarColor(botonNopresionado, BtnconceptoFMCM);
        CambiarColor(botonpresionado, BtnaplicacionFMCM);
        CambiarColor(botonNopresionado, BtnalgoritmoFMCM);
    }

    //INICIO -  COLOCACION DE COLORES

    // Start is called before the first frame update
    void Start()
    {
        // Color32 channels run from 0 to 255 and convert to Color by dividing by 255, so 203
        // becomes about 0.796. The pressed shade has lower red and green (203, 152) than the
        // unpressed one (231, 173), which makes it darker; alpha 255 keeps both opaque.
        botonpresionado = new Color32(203, 152, 0, 255); //laranxa escurecido
        botonNopresionado = new Color32(231, 173, 0, 255); //laranxa
        // Index shades follow the same rule: the pressed value (167, 152, 86) is lower on every
        // channel than the unpressed (206, 187, 106).
        botonpresionadoIndice = new Color32(167, 152, 86, 255);
        botonNopresionadoIndice = new Color32(206, 187, 106, 255);

       
    }

    void CambiarColor(Color color, Button but)
    {
        // ColorBlock is a struct, so this reads a copy of the button's colour settings.
        ColorBlock colorBlock = but.colors;
        colorBlock.normalColor = color;
        // Writing the copy back is what applies the change; only normalColor differs, so the
        // highlighted, pressed and disabled colours stay as configured.
        but.colors = colorBlock;
    }

    //FIN -  COLOCACION DE COLORES

    public void VerTeoria(int a)
    {
        // Runs first so the Main component's panels and selection values are updated before the
        // theory view is built.
        ClickOnButtonMenuPrincipalTEORIASIM();
        PanelCalOpciones.gameObject.SetActive(false);
        PanelSubHeader.gameObject.SetActive(false);
        PanelRetos.gameObject.SetActive(false);
        // The index panel opens for every value of a, including values outside 1 to 4.
        PanelIndiceTeorico.gameObject.SetActive(true);

        // Each case colours the four index buttons, resets the chosen topic to its concept tab and
        // leaves only that topic's panel active; the tab panes of the topics not chosen are left
        // as they were.
        switch (a)
        {
            case 1:

                // The first topic's index button is pressed; the other three get the unpressed
                // index shade.
                CambiarColor(botonpresionadoIndice, BtnvecinoCercano);

                CambiarColor(botonNopresionadoIndice, BtnflujoConservativo);
                CambiarColor(botonNopresionadoIndice, BtnflujoFactible);
                CambiarColor(botonNopresionadoIndice, BtnflujoMaxCostoMin);

                //CAMBIAR COLORES NODOS IZQUIERDA

                PaneConceptoVecino.gameObject.SetActive(true);
                PaneAplicacionVecino.gameObject.SetActive(false);
                PaneAlgoritmoVecino.gameObject.SetActive(false);

                CambiarColor(botonpresionado, BtnconceptoVecinoCercano);
                CambiarColor(botonNopresionado, BtnaplicacionVecinoCercano);
                CambiarColor(botonNopresionado, BtnalgoritmoVecinoCercano);

                //ABRIR PANEL SELECCIONADO
                PanelVecinoMasCercano.gameObject.SetActive(true);
                // Only the first topic panel stays active; the others are switched off in case an
                // earlier call opened them.
                PanelConservatividad.gameObject.SetActive(false);
                PanelFlujoFactible.gameObject.SetActive(false);
                PanelFlujoMaxCostoMin.gameObject.SetActive(false);

                break;
            case 2:

                // Case 2 selects the second index button and its topic, following the same three
                // steps as case 1.
                CambiarColor(botonNopresionadoIndice, BtnvecinoCercano);


                CambiarColor(botonpresionadoIndice, BtnflujoConservativo);
                CambiarColor(botonNopresionadoIndice, BtnflujoFactible);
                CambiarColor(botonNopresionadoIndice, BtnflujoMaxCostoMin);

                //CAMBIAR COLORES NODOS IZQUIERDA

                PaneConceptoConservativo.gameObject.SetActive(true);
                PaneAplicacionConservativo.gameObject.SetActive(false);
                PaneAlgoritmoConservativo.gameObject.SetActive(false);

                CambiarColor(botonpresionado, BtnconceptoConservatividad);
                CambiarColor(botonNopresionado, BtnaplicacionConservatividad);
                CambiarColor(botonNopresionado, BtnalgoritmoConservatividad);

                //ABRIR PANEL SELECCIONADO
                PanelVecinoMasCercano.gameObject.SetActive(false);
                PanelConservatividad.gameObject.SetActive(true);
                PanelFlujoFactible.gameObject.SetActive(false);
                PanelFlujoMaxCostoMin.gameObject.SetActive(false);


                break;
            case 3:

                // Case 3 selects the third index button and its topic.
                CambiarColor(botonNopresionadoIndice, BtnvecinoCercano);
                CambiarColor(botonNopresionadoIndice, BtnflujoConservativo);
                CambiarColor(botonpresionadoIndice, BtnflujoFactible);
                CambiarColor(botonNopresionadoIndice, BtnflujoMaxCostoMin);

                //CAMBIAR COLORES NODOS IZQUIERDA

                PaneConceptoFactible.gameObject.SetActive(true);
                PaneAplicacionFactible.gameObject.SetActive(false);
                PaneAlgoritmoFactible.gameObject.SetActive(false);

                CambiarColor(botonpresionado, BtnconceptoFlujFactible);
                CambiarColor(botonNopresionado, BtnaplicacionFlujoFactible);
                CambiarColor(botonNopresionado, BtnalgoritmoFujoFactible);

                //ABRIR PANEL SELECCIONADO
                PanelVecinoMasCercano.gameObject.SetActive(false);
                PanelConservatividad.gameObject.SetActive(false);
                PanelFlujoFactible.gameObject.SetActive(true);
                PanelFlujoMaxCostoMin.gameObject.SetActive(false);

                break;
            case 4:
           
                // Case 4 selects the fourth index button and its topic.
                CambiarColor(botonNopresionadoIndice, BtnvecinoCercano);
                CambiarColor(botonNopresionadoIndice, BtnflujoConservativo);
                CambiarColor(botonNopresionadoIndice, BtnflujoFactible);
                CambiarColor(botonpresionadoIndice, BtnflujoMaxCostoMin);

                //CAMBIAR COLORES NODOS IZQUIERDA

                PaneConceptoFlujoMacCostoMin.gameObject.SetActive(true);
                PaneAplicacionFlujoMacCostoMin.gameObject.SetActive(false);
                PaneAlgoritmoFlujoMacCostoMin.gameObject.SetActive(false);

                CambiarColor(botonpresionado, BtnconceptoFMCM);
                CambiarColor(botonNopresionado, BtnaplicacionFMCM);
                CambiarColor(botonNopresionado, BtnalgoritmoFMCM);

                //ABRIR PANEL SELECCIONADO
                PanelVecinoMasCercano.gameObject.SetActive(false);
                PanelConservatividad.gameObject.SetActive(false);
                PanelFlujoFactible.gameObject.SetActive(false);
                PanelFlujoMaxCostoMin.gameObject.SetActive(true);

                break;
            // Any other value, for example 0 or 5, is handled exactly like case 1, so the first
            // topic is the fallback.
            default:
               
                CambiarColor(botonpresionadoIndice, BtnvecinoCercano);
                CambiarColor(botonNopresionadoIndice, BtnflujoConservativo);
                CambiarColor(botonNopresionadoIndice, BtnflujoFactible);
                CambiarColor(botonNopresionadoIndice, BtnflujoMaxCostoMin);

                //CAMBIAR COLORES NODOS IZQUIERDA
                PaneConceptoVecino.gameObject.SetActive(true);
                PaneAplicacionVecino.gameObject.SetActive(false);
                PaneAlgoritmoVecino.gameObject.SetActive(false);

                CambiarColor(botonpresionado, BtnconceptoVecinoCercano);
                CambiarColor(botonNopresionado, BtnaplicacionVecinoCercano);
                CambiarColor(botonNopresionado, BtnalgoritmoVecinoCercano);

                //ABRIR PANEL SELECCIONADO
                PanelVecinoMasCercano.gameObject.SetActive(true);
                PanelConservatividad.gameObject.SetActive(false);
                PanelFlujoFactible.gameObject.SetActive(false);
                PanelFlujoMaxCostoMin.gameObject.SetActive(false);
                break;
        }

    }

    //FUNCION DE BOTON DEL MENU PRINCIPAL
    private void ClickOnButtonMenuPrincipalTEORIASIM()
    {
        // Each GetComponent<Main>() call looks up a Main component on this same GameObject;
        // without one, these member accesses throw, so teoriamanager must share its GameObject
        // with Main.
        GetComponent<Main>().CalOpciones.gameObject.SetActive(false);
        GetComponent<Main>().ObjetosPanelCal.gameObject.SetActive(false);
        GetComponent<Main>().ObjetosPanelRetos.gameObject.SetActive(false);

        GetComponent<Main>().PanelTeorico.gameObject.SetActive(true);

        GetComponent<Main>().GeneralOpcionSeleccionada = 1; //OpcionTeoriaSimulador
        // The calculator selection is cleared to 0 in the same step that sets the general option
        // to theory.
        GetComponent<Main>().CaluladoraOpcionSeleccionada = 0;

        // These four Ocultar calls run on every entry into the theory view, before VerTeoria shows
        // the index and topic panels.
        GetComponent<Main>().OcultarLineasYNodoRETOS();
        GetComponent<Main>().OcultarLineasYNodoFLUJOS();
        GetComponent<Main>().OcultarLineasYNodoAgenteVIAJERO();
        GetComponent<Main>().OcultarLineasYNodoTRANSPORTE();
    }

}
