/*
 * Drives the travelling-salesman mode, entered with butCalAgente, through the command player.
 * Nodes are placed, costs are typed into the arc rows and BotonCalcular is pressed; each test then
 * checks the printed cost or the no-tour message, and how many line objects a show lists, to tell
 * the full set of arcs from a drawn tour.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PruebasAgenteViajero : Juego
{
    /// <summary>
    /// Multiline anchors count each listed object that starts with New Game Object and holds "
    /// linea " once, so the result is the number of drawn lines on that screen.
    /// </summary>
    static int Lineas(string pantalla) => Regex.Matches(pantalla, "^New Game Object .* linea ", RegexOptions.Multiline).Count;

    [Fact]
    public void ElVecinoMasCercanoMuestraSoloElRecorridoYSuCosto()
    {
        // The nodes are the four corners of a square, with costs 1, 7, 2, 5, 8, 3. If the rows
        // hold the pairs 0-1, 0-2, 1-2, 0-3, 1-3, 2-3 (row 6 is 2-3, as asserted below), nearest
        // neighbour from node 0 goes 0->1 (1), 1->2 (2), 2->3 (3) and 3->0 (5): the 11 and the
        // four lines expected.
        string salida = Correr("click butCalAgente", Nodo(0, 0), Nodo(10, 0), Nodo(10, 10), Nodo(0, 10), "show",
            "type ArcoPanel1/InputCosto 1", "type ArcoPanel2/InputCosto 7", "type ArcoPanel3/InputCosto 2",
            "type ArcoPanel4/InputCosto 5", "type ArcoPanel5/InputCosto 8", "type ArcoPanel6/InputCosto 3",
            "click BotonCalcular", "click butCalFlujos", "click butCalAgente", "show", Nodo(20, 5), "show", "click BotonCalcular", "show");
        string[] pantallas = Pantallas(salida);

        Assert.Contains("ArcoPanel6\n        TextNumArco \"6\"\n        TextNodo1 \"2\"\n        TextNodo2 \"3\"\n        InputCosto [0]", pantallas[0]);
        Assert.Equal(6, Lineas(pantallas[0]));
        Assert.Contains("El costo en el que incurrira el agente viajero es de: 11", salida);
        string[] recorrido = { "(0, 0, -2) -> (10, 0, -2)", "(10, 0, -2) -> (10, 10, -2)", "(10, 10, -2) -> (0, 10, -2)", "(0, 0, -2) -> (0, 10, -2)" };
        Assert.All(recorrido, arco => Assert.Contains("linea " + arco, pantallas[1]));
        Assert.Equal(4, Lineas(pantallas[1]));
        // Adding a node clears the drawn tour; the next calculation draws one line per node of the
        // five-node tour.
        Assert.Equal(0, Lineas(pantallas[2]));
        Assert.Contains("El costo en el que incurrira el agente viajero es de: 10", salida);
        Assert.Equal(5, Lineas(pantallas[3]));
    }

    [Fact]
    public void LosCostosConDecimalesSeComparanYSumanEnteros()
    {
        // With the decimals kept, 2.4 beats 2.6, so node 0 goes first to node 2. The tour then
        // runs 2->1 (1, tied with 2->3), 1->3 (4) and 3->0 (9), for 2.4 + 1 + 4 + 9 = 16.4, which
        // includes the line from 0 to (10, 10).
        string salida = Correr("click butCalAgente", Nodo(0, 0), Nodo(10, 0), Nodo(10, 10), Nodo(0, 10),
            "type ArcoPanel1/InputCosto 2.6", "type ArcoPanel2/InputCosto 2.4", "type ArcoPanel3/InputCosto 1",
            "type ArcoPanel4/InputCosto 9", "type ArcoPanel5/InputCosto 4", "type ArcoPanel6/InputCosto 1", "click BotonCalcular", "show");
        Assert.Contains("El costo en el que incurrira el agente viajero es de: 16.4", salida);
        Assert.Contains("linea (0, 0, -2) -> (10, 10, -2)", Pantalla(salida));
    }

    [Fact]
    public void SinRecorridoPosibleSeDiceYNoFalla()
    {
        string unNodo = Correr("click butCalAgente", Nodo(0, 0), "click BotonCalcular");
        // Cost 9999 on rows 1 and 2 must count as no link, since the test expects the no-tour
        // message rather than a cost.
        string sinSalida = Correr("click butCalAgente", Nodo(0, 0), Nodo(10, 0), Nodo(10, 10),
            "type ArcoPanel1/InputCosto 9999", "type ArcoPanel2/InputCosto 9999", "click BotonCalcular");
        Assert.All(new[] { unNodo, sinSalida }, salida =>
        {
            Assert.Contains("No existe un recorrido que pase por todos los nodos.", salida);
            Assert.DoesNotContain("Exception", salida);
        });
    }
}
