/*
 * Checks the drawing editor through the command player and the text each show prints: nodes made
 * with right clicks, arcs drawn between two nodes, row edits, deletion and undo, dragging and
 * redirecting. A node label carries its number, plus In or Fi on the single start or end node.
 * Each arc has a row ArcoPanel giving its number and end nodes, and a line whose two end colours
 * show its state.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PruebasDibujo : Juego
{
    /// <summary>
    /// Yellow at both ends marks an arc with zero flow, and green to blue marks one carrying flow,
    /// as the flow-4 and flow-0 edits below show.
    /// </summary>
    const string Amarillo = "RGBA(1.000, 0.922, 0.016, 1.000) -> RGBA(1.000, 0.922, 0.016, 1.000)";
    const string VerdeAzul = "RGBA(0.000, 1.000, 0.000, 1.000) -> RGBA(0.000, 0.000, 1.000, 1.000)";

    /// <summary>
    /// In this mode nodes sit at z -3; the label is the text under the node's Canvas.
    /// </summary>
    static string Etiqueta(float x, float y, string texto) => $"Nodo(Clone) en ({x}, {y}, -3)\n  Canvas\n    Etiqueta \"{texto}\"";

    static string Fila(int numero, int inicio, int fin) =>
        $"      ArcoPanel{numero}\n        TextNumArco \"Arco {numero}\"\n        TextNodoInicio \"{inicio}\"\n        TextNodoFinal \"{fin}\"";

    static int Veces(string texto, string parte) => Regex.Matches(texto, Regex.Escape(parte)).Count;

    [Fact]
    public void UnNodoNuevoQuedaDondeSeHaceClicDerechoConElNumeroSiguiente()
    {
        string pantalla = Pantalla(Correr(Nodo(4, 6), Nodo(8, 2), "show"));
        Assert.Contains(Etiqueta(4, 6, "0"), pantalla);
        Assert.Contains(Etiqueta(8, 2, "1"), pantalla);
    }

    [Fact]
    public void UnArcoNuevoUneDosNodosConSuFilaYMarcaInicioYFinal()
    {
        // Capacity starts at 25. Node 0, with only an out-arc, is labelled as the start, and node
        // 1 as the end.
        string pantalla = Pantalla(Correr(Nodo(0, 0), Nodo(5, 5), Arco(0, 0, 5, 5), "show"));
        Assert.Contains("linea (0, 0, -3) -> (5, 5, -3) " + Amarillo, pantalla);
        Assert.Contains(Fila(1, 0, 1) + "\n        InputFlujo [0]\n        InputCapacidad [25]", pantalla);
        Assert.Contains(Etiqueta(0, 0, "0 In"), pantalla);
        Assert.Contains(Etiqueta(5, 5, "1 Fi"), pantalla);
    }

    [Fact]
    public void EditarUnaFilaCambiaElArcoYUnCampoVacioLoDeja()
    {
        // An empty capacity leaves 25 in place. Leaving and re-entering the flow mode keeps the
        // typed lower bound and cost, and setting the flow back to 0 turns the line yellow again.
        string salida = Correr(Nodo(0, 0), Nodo(5, 5), Arco(0, 0, 5, 5),
            "type ArcoPanel1/InputFlujo 4", "type ArcoPanel1/InputCotaInferior 2", "type ArcoPanel1/InputCosto 7",
            "type ArcoPanel1/InputCapacidad ", "show", "click butCalTransporte", "click butCalFlujos", "type ArcoPanel1/InputFlujo 0", "show");
        // Everything up to the last show, so it holds the first screen only.
        string primera = salida.Substring(0, salida.LastIndexOf("Main en"));
        Assert.Contains("linea (0, 0, -3) -> (5, 5, -3) " + VerdeAzul, primera);
        Assert.Contains("InputCapacidad [25]\n        InputCotaInferior [2]\n        InputCosto [7]", Pantalla(salida));
        Assert.Contains("linea (0, 0, -3) -> (5, 5, -3) " + Amarillo, Pantalla(salida));
    }

    [Fact]
    public void BorrarUnNodoRenumeraYDeshacerLoDevuelveConNumerosNuevos()
    {
        // Rows are 1: 0-1, 2: 1-2, 3: 0-2 and 4: 2-3. Deleting node 1 at (5, 5) drops rows 1 and 2
        // and renumbers nodes 2 and 3 to 1 and 2, so rows 3 and 4 keep their numbers but read 0-1
        // and 1-2. Undo brings the node back as number 3, with its arcs as new rows 5 (0-3) and 6
        // (3-1).
        string salida = Correr(Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Nodo(15, 0),
            Arco(0, 0, 5, 5), Arco(5, 5, 10, 0), Arco(0, 0, 10, 0), Arco(10, 0, 15, 0),
            "move 5 5", "click Borrar", "show", "click BottonDesHacerCalculadora", "show");
        string borrado = salida.Substring(0, salida.LastIndexOf("Main en"));
        Assert.Contains(Etiqueta(0, 0, "0 In"), borrado);
        Assert.Contains(Etiqueta(10, 0, "1"), borrado);
        Assert.Contains(Etiqueta(15, 0, "2 Fi"), borrado);
        Assert.DoesNotContain("(5, 5, -3)", borrado);
        Assert.Equal(2, Veces(borrado, "ArcoPanel"));
        Assert.Contains(Fila(3, 0, 1), borrado);
        Assert.Contains(Fila(4, 1, 2), borrado);

        string deshecho = Pantalla(salida);
        Assert.Contains(Etiqueta(5, 5, "3"), deshecho);
        Assert.Contains(Fila(5, 0, 3), deshecho);
        Assert.Contains(Fila(6, 3, 1), deshecho);
    }

    [Fact]
    public void EliminarUnArcoDesdeSuFila()
    {
        string pantalla = Pantalla(Correr(Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 5, 5), Arco(5, 5, 10, 0),
            "click ArcoPanel1/ButtonEliminar", "show"));
        Assert.DoesNotContain("ArcoPanel1", pantalla);
        Assert.DoesNotContain("linea (0, 0, -3) -> (5, 5, -3)", pantalla);
        // With arc 1 gone node 0 has no arcs, so node 1 becomes the only start.
        Assert.Contains(Etiqueta(5, 5, "1 In"), pantalla);
    }

    [Fact]
    public void MoverUnNodoLlevaSusArcosYLosPoneAlFrente()
    {
        // Double, move and release drag node 2 to (10, 7); its arc 2 follows, and its row is then
        // printed before row 1.
        string pantalla = Pantalla(Correr(Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 5, 5), Arco(5, 5, 10, 0),
            "move 10 0", "double", "move 10 7", "release", "show"));
        Assert.Contains(Etiqueta(10, 7, "2 Fi"), pantalla);
        Assert.Contains("linea (5, 5, -3) -> (10, 7, -3)", pantalla);
        Assert.True(pantalla.IndexOf("ArcoPanel2") < pantalla.IndexOf("ArcoPanel1"));
    }

    [Theory]
    [InlineData("click butCalFlujos")]
    [InlineData("click butCalTransporte")]
    [InlineData("click butEjercicios")]
    public void RedirigirUnArcoLoDejaUnaVezEnLaListaDeSuModo(string modo)
    {
        // butEjercicios builds no network here, so the assertions need that mode to start with
        // nodes at (0, 0), (5, 5), (10, 0) and arc 1 between the first two.
        string red = modo == "click butEjercicios" ? "" : string.Join("\n", Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 5, 5));
        // A double click on the arc's midpoint and a right click on node 2 redirect arc 1.
        // Dragging node 1 afterwards must not list its row twice.
        string pantalla = Pantalla(Correr(modo, red, "move 2.5 2.5", "double", "move 10 0", "right",
            "move 5 5", "double", "move 5 6", "release", "show"));
        Assert.Equal(1, Veces(pantalla, "ArcoPanel1\n"));
        Assert.Contains(Fila(1, 0, 2), pantalla);
        Assert.Contains("linea (0, 0, -3) -> (10, 0, -3)", pantalla);
    }

    [Fact]
    public void SoltarUnNodoEnLaPapeleraLoBorraConSusArcos()
    {
        // Dropping node 1 at (0, -8) deletes it rather than moving it, and takes arcs 1 and 2 with
        // it. Row 3 remains as 0-1, and old node 2 becomes node 1 and the end.
        string pantalla = Pantalla(Correr(Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 5, 5), Arco(5, 5, 10, 0), Arco(0, 0, 10, 0),
            "move 5 5", "double", "move 0 -8", "release", "show"));
        Assert.DoesNotContain("Nodo(Clone) en (0, -8", pantalla);
        Assert.DoesNotContain("(5, 5, -3)", pantalla);
        Assert.Equal(1, Veces(pantalla, "ArcoPanel"));
        Assert.Contains(Fila(3, 0, 1), pantalla);
        Assert.Contains(Etiqueta(10, 0, "1 Fi"), pantalla);
        Assert.Equal(2, Veces(pantalla, "Nodo(Clone)"));
    }
}
