/*
 * Checks the challenges mode: the first problem and the curious badge, grading, scores, moving on,
 * resets, persistence across runs, and drawing nodes and arcs. Solucion types flows 10, 10, 5 and
 * 15 into the four arc rows of problem one, which grading accepts as perfect. The tests reuse it
 * to reach problem two.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PruebasRetos : Juego
{
    const string Enunciado1 = "TextEnunciadoProblema \"En base a la red planteada, donde se supone";
    const string Enunciado2 = "TextEnunciadoProblema \"En base a la red planteada, que describe  un transbordo";
    static readonly string Solucion = string.Join("\n", "type ArcoPanel1/InputFlujo 10", "type ArcoPanel2/InputFlujo 10",
        "type ArcoPanel3/InputFlujo 5", "type ArcoPanel4/InputFlujo 15");

    [Fact]
    public void EmpezarMuestraElProblemaDelNivelYLaInsigniaDelCurioso()
    {
        // Dismissing the badge and re-entering the challenges checks that the badge panel does not
        // return while the badge image stays.
        string[] pantallas = Pantallas(Correr("click butEjercicios", "show", "click ButAceptarInsignia", "click butCalculadora",
            "click butEjercicios", "show"));
        Assert.Contains(Enunciado1, pantallas[0]);
        Assert.Contains("RetoActual en (0, 0, 0)\n  Nodo 0(Clone) en (0, 0, -3)", pantallas[0]);
        // Arc sprites sit at the midpoint of their ends: (10, 0) and (0, 0) give (5, 0).
        Assert.Contains("  Linea 4(Clone) en (5, 0, -9) linea (10, 0, -2) -> (0, 0, -2)", pantallas[0]);
        Assert.Contains("    PanelScrollRETOS\n      ArcoPanel1\n", pantallas[0]);
        Assert.Contains("textOtrogarInsignia \"Felicitaciones. Obtuviste la insignia del curioso.\"", pantallas[0]);
        Assert.DoesNotContain("PanelOtorgarInsignia", pantallas[1]);
        Assert.Contains("insignia4 sprite insignia4", pantallas[1]);
    }

    [Fact]
    public void RevisarDaElVeredictoYElPuntaje()
    {
        string[] pantallas = Pantallas(Correr("click butEjercicios", "click ButtonRevisar", "show", "click ButRestosRevisionContinuar",
            Solucion, "click ButtonRevisar", "show"));
        // An untouched problem scores 10, and the solved review raises it to 35, so solving adds
        // 25.
        Assert.Contains("TextRestosRevision \" Respuesta Incorrecta, intentalo denuevo!\\n Estatus:  La red no tiene un flujo maximo de costo minimo.\"", pantallas[0]);
        Assert.Contains("puntajeText \"Puntaje: 10\"", pantallas[0]);
        Assert.Contains("butRevisarTeoria", pantallas[0]);
        Assert.Contains("TextRestosRevision \" Problema resuelto satisfactoriamente Salta al proximo nivel!\\n Estatus:  Perfecto.\"", pantallas[1]);
        Assert.Contains("puntajeText \"Puntaje: 35\"", pantallas[1]);
        Assert.DoesNotContain("butRevisarTeoria", pantallas[1]);
    }

    /// <summary>
    /// Each case fails a different check first, and that check picks the status, score and theory
    /// topic: 5,0,0,0 gives -9 for conservation, 20,20,0,20 gives -2 for feasibility, and all zeros
    /// give 10.
    /// </summary>
    [Theory]
    [InlineData("5,0,0,0", " La red no es conservativa.", "Puntaje: -9", "PanelConservatividad\n      PaneConceptoConservativo")]
    [InlineData("20,20,0,20", " La red no es factible.", "Puntaje: -2", "PanelFlujoFactible\n      PaneConceptoFactible")]
    [InlineData("0,0,0,0", " La red no tiene un flujo maximo de costo minimo.", "Puntaje: 10", "PanelFlujoMaxCostoMin\n      PaneConceptoFlujoMacCostoMin")]
    public void ElPrimerErrorDecideElEstatusLaPenaYLaTeoria(string flujos, string estatus, string puntaje, string tema)
    {
        // Turns "5,0,0,0" into flow 5 for ArcoPanel1 and flow 0 for rows 2 to 4.
        var escribir = flujos.Split(',').Select((f, i) => $"type ArcoPanel{i + 1}/InputFlujo {f}");
        string[] pantallas = Pantallas(Correr(new[] { "click butEjercicios" }.Concat(escribir)
            .Concat(new[] { "click ButtonRevisar", "show", "click butRevisarTeoria", "show" }).ToArray()));
        Assert.Contains("Estatus: " + estatus + "\"", pantallas[0]);
        Assert.Contains("puntajeText \"" + puntaje + "\"", pantallas[0]);
        Assert.Contains("    " + tema + "\n", pantallas[1]);
        Assert.DoesNotContain("ObjetosPanelRetos", pantallas[1]);
    }

    [Fact]
    public void ContinuarPasaDeProblemaSoloTrasResolverlo()
    {
        // After a failed review, Continuar only closes the review panel. After a solved review, it
        // loads problem two with eight arc rows.
        string[] pantallas = Pantallas(Correr("click butEjercicios", "click ButtonRevisar", "click ButRestosRevisionContinuar", "show",
            Solucion, "click ButtonRevisar", "click ButRestosRevisionContinuar", "show"));
        Assert.Contains(Enunciado1, pantallas[0]);
        Assert.DoesNotContain("PanelRetosRevision", pantallas[0]);
        Assert.Contains(Enunciado2, pantallas[1]);
        Assert.Contains("  Nodo 5(Clone) en (20, 0, -3)", pantallas[1]);
        Assert.Equal(8, Regex.Matches(pantallas[1], "ArcoPanel\\d\n").Count);
    }

    [Fact]
    public void ReiniciarElProblemaOLosRetos()
    {
        // Both the typed flow and the node placed at (5, -5) must vanish on ReiniciarProblema, and
        // ReiniciarRetos after solving restores problem one with score 0.
        string[] pantallas = Pantallas(Correr("click butEjercicios", "type ArcoPanel1/InputFlujo 10", "click ButtonCrearNodo",
            "move 5 -5", "right", "click ReiniciarProblema", "show",
            Solucion, "click ButtonRevisar", "click ButRestosRevisionContinuar", "click ReiniciarRetos", "show"));
        Assert.DoesNotContain("(5, -5, -3)", pantallas[0]);
        Assert.Contains("ArcoPanel1\n        TextNumArco \"Arco 1\"\n        TextNodoInicio \"0\"\n        TextNodoFinal \"1\"\n        InputFlujo [0]", pantallas[0]);
        Assert.Contains(Enunciado1, pantallas[1]);
        Assert.Contains("puntajeText \"Puntaje: 0\"", pantallas[1]);
        Assert.DoesNotMatch("\n    insignia\\d", pantallas[1]);
    }

    [Fact]
    public void NivelPuntajeEInsigniasSeGuardanEntreArranques()
    {
        // The second, separate Correr call must still open problem two with score 25 and badge
        // four.
        Correr("click butEjercicios", Solucion, "click ButtonRevisar", "click ButRestosRevisionContinuar");
        string pantalla = Pantalla(Correr("click butEjercicios", "show"));
        Assert.Contains(Enunciado2, pantalla);
        Assert.Contains("puntajeText \"Puntaje: 25\"", pantalla);
        Assert.Contains("insignia4 sprite insignia4", pantalla);
        Assert.DoesNotContain("PanelOtorgarInsignia", pantalla);
    }

    [Fact]
    public void EnLosRetosSeCreanNodosYArcos()
    {
        // The new node gets number 3, and the arc from (0, 0) puts its sprite at the midpoint
        // (2.5, -2.5) and becomes row 5 after the level's four.
        string pantalla = Pantalla(Correr("click butEjercicios", "click ButtonCrearNodo", "move 5 -5", "right",
            "click ButtonCrearArco", "move 0 0", "right", "move 5 -5", "right", "show"));
        Assert.Contains("RetoActual en (0, 0, 0)\n", pantalla);
        Assert.Contains("\n  Nodo(Clone) en (5, -5, -3)\n    Canvas\n      Etiqueta \"3 Fi\"", pantalla);
        Assert.Contains("\n  New Game Object en (2.5, -2.5, -9) sprite CentroArcoSprite linea (0, 0, -3) -> (5, -5, -3)", pantalla);
        Assert.Contains("ArcoPanel5\n        TextNumArco \"Arco 5\"\n        TextNodoInicio \"0\"\n        TextNodoFinal \"3\"", pantalla);
    }
}
