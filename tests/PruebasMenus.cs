/*
 * Checks the three mode buttons and the calculator and theory submenus by running command scripts
 * and splitting the output into one dump per show. Each mode keeps its own network: nodes placed
 * in the calculator are absent from the challenges view and reappear on return. Each calculator
 * option shows only its own nodes and arc rows.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PruebasMenus : Juego
{
    /// <summary>
    /// Colour text that a pressed button carries in a dump; appending it to a button name asserts
    /// that this button is the selected one.
    /// </summary>
    const string Presionado = "<boton RGBA(0.796, 0.596, 0.000, 1.000)>";

    [Fact]
    public void CadaModoMuestraSusPanelesYSuRed()
    {
        // The node is placed in the calculator mode active at launch, so only the last dump should
        // show it.
        string salida = Correr(Nodo(3, 3), "click butTeoria", "show", "click butEjercicios", "show", "click butCalculadora", "show");
        string[] pantallas = Pantallas(salida);

        Assert.Contains("\n  PanelTeorico\n", pantallas[0]);
        Assert.Contains("butTeoria " + Presionado, pantallas[0]);
        Assert.DoesNotContain("ObjetosPanel", pantallas[0]);
        Assert.DoesNotContain("CalOpciones", pantallas[0]);
        Assert.DoesNotContain("Nodo(Clone)", pantallas[0]);

        Assert.Contains("\n  ObjetosPanelRetos\n", pantallas[1]);
        Assert.Contains("butEjercicios " + Presionado, pantallas[1]);
        // The challenge view lists the level's numbered nodes, not the user's unnumbered
        // Nodo(Clone).
        Assert.Contains("  Nodo 0(Clone) en (0, 0, -3)", pantallas[1]);
        Assert.DoesNotContain("Nodo(Clone)", pantallas[1]);
        Assert.DoesNotContain("PanelTeorico", pantallas[1]);

        Assert.Contains("\n  ObjetosPanelCal\n", pantallas[2]);
        Assert.Contains("butCalculadora " + Presionado, pantallas[2]);
        Assert.Contains("Nodo(Clone) en (3, 3, -3)", pantallas[2]);
        Assert.DoesNotContain("Nodo 0(Clone)", pantallas[2]);
    }

    [Fact]
    public void CadaOpcionDeLaCalculadoraMuestraSuRedYSusFilas()
    {
        // Builds a flows network first, then a separate transport network, and the five shows
        // compare what each option keeps.
        string salida = Correr(Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 5, 5),
            "click butCalTransporte", Nodo(0, 5), Nodo(5, 0), Arco(0, 5, 5, 0), "show",
            "click butCalAgente", "show", "click butCalFlujos", "show", "click butCalTransporte", "show",
            "type ArcoPanel1/InputCapacidad 7", "click butTeoria", "click butCalculadora", "show");
        string[] pantallas = Pantallas(salida);
        string transporte = "Nodo(Clone) en (0, 5, -3)", flujos = "Nodo(Clone) en (10, 0, -3)";

        Assert.Contains(transporte, pantallas[0]);
        Assert.DoesNotContain(flujos, pantallas[0]);
        Assert.Contains("butCalTransporte " + Presionado, pantallas[0]);
        Assert.DoesNotContain("Nodo(Clone)", pantallas[1]);
        Assert.DoesNotContain("ArcoPanel", pantallas[1]);
        Assert.Contains(flujos, pantallas[2]);
        Assert.DoesNotContain(transporte, pantallas[2]);
        Assert.Contains("ArcoPanel1", pantallas[2]);
        // Leaving transport and coming back must reproduce its dump exactly.
        Assert.Equal(pantallas[0], pantallas[3]);
        Assert.Contains(flujos, pantallas[4]);
        // The 7 was typed in the transport row, but returning through theory reopens the
        // calculator on flows, whose row shows 25 and not 7.
        Assert.Contains("InputCapacidad [25]", pantallas[4]);
        Assert.DoesNotContain("InputCapacidad [7]", pantallas[4]);
    }

    [Theory]
    [InlineData("BtnvecinoCercano", null, "PaneConceptoVecino")]
    [InlineData("BtnflujoConservativo", null, "PaneConceptoConservativo")]
    [InlineData("BtnflujoFactible", null, "PaneConceptoFactible")]
    [InlineData("BtnflujoMaxCostoMin", null, "PaneConceptoFlujoMacCostoMin")]
    [InlineData("BtnvecinoCercano", "BtnconceptoVecinoCercano", "PaneConceptoVecino")]
    [InlineData("BtnvecinoCercano", "BtnaplicacionVecinoCercano", "PaneAplicacionVecino")]
    [InlineData("BtnvecinoCercano", "BtnalgoritmoVecinoCercano", "PaneAlgoritmoVecino")]
    [InlineData("BtnflujoConservativo", "BtnconceptoConservatividad", "PaneConceptoConservativo")]
    [InlineData("BtnflujoConservativo", "BtnaplicacionConservatividad", "PaneAplicacionConservativo")]
    [InlineData("BtnflujoConservativo", "BtnalgoritmoConservatividad", "PaneAlgoritmoConservativo")]
    [InlineData("BtnflujoFactible", "BtnconceptoFlujFactible", "PaneConceptoFactible")]
    [InlineData("BtnflujoFactible", "BtnaplicacionFlujoFactible", "PaneAplicacionFactible")]
    [InlineData("BtnflujoFactible", "BtnalgoritmoFujoFactible", "PaneAlgoritmoFactible")]
    [InlineData("BtnflujoMaxCostoMin", "BtnconceptoFMCM", "PaneConceptoFlujoMacCostoMin")]
    [InlineData("BtnflujoMaxCostoMin", "BtnaplicacionFMCM", "PaneAplicacionFlujoMacCostoMin")]
    [InlineData("BtnflujoMaxCostoMin", "BtnalgoritmoFMCM", "PaneAlgoritmoFlujoMacCostoMin")]
    public void CadaBotonDeTeoriaMuestraSuPaginaSola(string tema, string pagina, string panel)
    {
        // Opening an algorithm page of the first topic before choosing the topic also checks that
        // switching topics drops that page.
        string pantalla = Pantalla(Correr("click butTeoria", "click BtnalgoritmoVecinoCercano", "click " + tema,
            pagina == null ? "show" : "click " + pagina, "show"));
        // Collects every line holding only an indented name that starts with Pane and a capital
        // letter; exactly one must appear.
        string[] paginas = Regex.Matches(pantalla, @"^ +(Pane[A-Z]\w+)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { panel }, paginas);
        // With no page, the Replace maps BtnvecinoCercano to BtnconceptoVecinoCercano, while other
        // topic names pass unchanged.
        Assert.Contains(" " + (pagina ?? tema.Replace("Btnvecino", "BtnconceptoVecino")) + " <boton", pantalla);
    }

    [Fact]
    public void LaTeoriaAbreEnElPrimerTema()
    {
        string pantalla = Pantalla(Correr("click butTeoria", "show"));
        Assert.Contains("    PanelVecinoMasCercano\n      PaneConceptoVecino\n", pantalla);
        Assert.Contains("BtnconceptoVecinoCercano " + Presionado, pantalla);
    }
}
