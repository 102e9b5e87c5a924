/*
 * Exercises the flow mode end to end, and a few of its methods directly. Networks are drawn
 * through the command player and capacities, costs, flows and lower bounds are typed into rows.
 * BotonCalcular then runs the conservation, feasibility and maximum-flow-at-minimum-cost stages,
 * whose steps NextStepBtn and PrevStepBtn walk. Screens are compared through the row flows that
 * Flujos extracts, the total cost text and the error panel. Calculo and Lista build a component
 * and arc lists without the UI, so the violation search and Dantzig methods can be checked on
 * small cases.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Arco = CalcularFlujoFactible.Arco;
using ListaArcos = CalcularFlujoFactible.ListaArcos;

public class PruebasFlujos : Juego
{
    /// <summary>
    /// Nodes 0 (0,0), 1 (5,5) and 2 (10,0). Arc 1 is 0-1 with capacity 10 and cost 2, arc 2 is 1-2
    /// with 10 and 3, and arc 3 is 0-2 with 5 and 10.
    /// </summary>
    static readonly string Triangulo = string.Join("\n", Nodo(0, 0), Nodo(5, 5), Nodo(10, 0),
        Arco(0, 0, 5, 5), Arco(5, 5, 10, 0), Arco(0, 0, 10, 0),
        "type ArcoPanel1/InputCapacidad 10", "type ArcoPanel1/InputCosto 2", "type ArcoPanel2/InputCapacidad 10",
        "type ArcoPanel2/InputCosto 3", "type ArcoPanel3/InputCapacidad 5", "type ArcoPanel3/InputCosto 10");

    /// <summary>
    /// The chain 0-1-2, with the default capacity 25 on both arcs.
    /// </summary>
    static readonly string Cadena = string.Join("\n", Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 5, 5), Arco(5, 5, 10, 0));

    // Two start nodes, 1 and 2, and no end node: the arcs 0->3 and 3->0 close a cycle.
    static readonly string SinFinal = string.Join("\n", Nodo(10, 0), Nodo(0, 5), Nodo(0, -5), Nodo(10, 5),
        Arco(0, 5, 10, 0), Arco(0, -5, 10, 5), Arco(10, 0, 10, 5), Arco(10, 5, 10, 0));

    /// <summary>
    /// Nodes 0 (0,0), 1 (5,5), 2 (5,-5) and 3 (10,0); arcs 1: 0-1, 2: 0-2, 3: 2-1, 4: 1-3 and 5:
    /// 2-3, so node 0 is the start and node 3 the end.
    /// </summary>
    static readonly string Cuadrado = string.Join("\n", Nodo(0, 0), Nodo(5, 5), Nodo(5, -5), Nodo(10, 0),
        Arco(0, 0, 5, 5), Arco(0, 0, 5, -5), Arco(5, -5, 5, 5), Arco(5, 5, 10, 0), Arco(5, -5, 10, 0));

    /// <summary>
    /// Types the values into rows 1, 2, ... in order; any later rows keep their values.
    /// </summary>
    static string Valores(string campo, params int[] valores) =>
        string.Join("\n", valores.Select((v, i) => $"type ArcoPanel{i + 1}/Input{campo} {v}"));

    /// <summary>
    /// Row flows in printed order, with the return arc last. Only digits are captured, so a minus
    /// sign or decimal part is not part of a match.
    /// </summary>
    static string Flujos(string pantalla) =>
        string.Join(",", Regex.Matches(pantalla, @"InputFlujo \[(\d+)\]").Select(m => m.Groups[1].Value));

    /// <summary>The screen after stepping forward to the step with this text.</summary>
    static string Paso(string comandos, string texto)
    {
        // Calcular, then eight next-step clicks each followed by a show. First throws if no screen
        // reaches the text, which fails the test.
        var lineas = new[] { comandos, "click BotonCalcular" }.Concat(Enumerable.Repeat("click NextStepBtn\nshow", 8)).ToArray();
        return Pantallas(Correr(lineas)).First(p => p.Contains("PasosInfoText \"" + texto + "\""));
    }

    [Fact]
    public void CalcularDaElFlujoMaximoDeCostoMinimoConSuArcoDeRetorno()
    {
        // Flows are 10, 10 and 5 on the three arcs, and 15 on the added return arc 2->0. The total
        // 100 is 10*2 + 10*3 + 5*10, and all four lines are green to blue.
        string pantalla = Pantalla(Correr(Triangulo, "click BotonCalcular", "show"));
        Assert.Contains("TextNumArco \"Arco 4\"\n        TextNodoInicio \"2\"\n        TextNodoFinal \"0\"\n        InputFlujo [15]\n        InputCapacidad [999]", pantalla);
        Assert.Equal("10,10,5,15", Flujos(pantalla));
        // The return arc's cost, rewritten to -16, is left out of the total.
        Assert.Contains("InputCosto [-16]", pantalla);
        Assert.Contains("CostoTotalText \"Costo Total = 100\"", pantalla);
        Assert.Equal(4, Regex.Matches(pantalla, "RGBA\\(0.000, 1.000, 0.000, 1.000\\) -> RGBA\\(0.000, 0.000, 1.000, 1.000\\)").Count);
    }

    [Fact]
    public void LosPasosSeRecorrenHaciaAdelanteYHaciaAtras()
    {
        // Seven steps forward, one back, then five back. The first next step after Calcular shows
        // Inicio and the seventh the final stage; five steps back from Paso 2 reach Inicio again.
        var lineas = new[] { Triangulo, "click BotonCalcular" }.Concat(Enumerable.Repeat("click NextStepBtn\nshow", 7))
            .Concat(new[] { "click PrevStepBtn", "show", "click PrevStepBtn\nclick PrevStepBtn\nclick PrevStepBtn\nclick PrevStepBtn\nclick PrevStepBtn", "show" });
        string[] pantallas = Pantallas(Correr(lineas.ToArray()));
        string[] textos = pantallas.Select(p => Regex.Match(p, "PasosInfoText \"(.*)\"").Groups[1].Value).ToArray();

        Assert.Equal(new[] { "Inicio", "Final Algoritmo Conservativo", "Final Flujo Factible", "Flujo Maximo Costo Minimo, Paso Num: 0",
            "Flujo Maximo Costo Minimo, Paso Num: 1", "Flujo Maximo Costo Minimo, Paso Num: 2", "Final Flujo Maximo de costo Minimo",
            "Flujo Maximo Costo Minimo, Paso Num: 2", "Inicio" }, textos);
        // At Inicio no flow is set. By Paso 0 the cheaper path 0-1-2 (cost 5) carries 10, and the
        // final screen adds 5 on arc 3. PrevStepBtn is listed only on steps after Inicio.
        Assert.Equal("0,0,0,0", Flujos(pantallas[0]));
        Assert.Equal("10,10,0,10", Flujos(pantallas[3]));
        Assert.Equal("10,10,5,15", Flujos(pantallas[6]));
        Assert.DoesNotContain("PrevStepBtn", pantallas[0]);
        Assert.Contains("PrevStepBtn", pantallas[7]);
        Assert.DoesNotContain("PrevStepBtn", pantallas[8]);
    }

    [Fact]
    public void CadaErrorSeMuestraEnSuPanelYSeCierra()
    {
        // Arcs 0-2 and 1-2 leave nodes 0 and 1 with no in-arc, giving two starts. AceptarError
        // must remove the panel from the next screen.
        string dosInicios = Correr(Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 10, 0), Arco(5, 5, 10, 0),
            "click BotonCalcular", "show", "click AceptarError", "show");
        Assert.Contains("textError \"Error: La red debe tener un solo nodo final y uno solo inicial.\"", dosInicios);
        Assert.DoesNotContain("panelError", Pantalla(dosInicios));
        Assert.Contains("textError \"Error: La red debe tener un solo nodo final y uno solo inicial.\"",
            Pantalla(Correr(SinFinal, "click BotonCalcular", "show")));

        // A lower bound of 30 exceeds row 1's default capacity of 25.
        string cotaAlta = Pantalla(Correr(Cadena, "type ArcoPanel1/InputCotaInferior 30", "click BotonCalcular", "show"));
        Assert.Contains("textError \"Error: Todos los arcos deben cumplir que: ", cotaAlta);

        // At least 10 must enter node 1 through arc 1, but arc 2 can take only 5 out, so no
        // feasible flow exists.
        string noFactible = Pantalla(Correr(Cadena, "type ArcoPanel1/InputCotaInferior 10", "type ArcoPanel1/InputCapacidad 20",
            "type ArcoPanel2/InputCapacidad 5", "click BotonCalcular", "show"));
        Assert.Contains("textError \"Error el flujo no pudo ser convertido a un flujo factible.\"", noFactible);
    }

    [Fact]
    public void TransporteResuelveSoloSiCadaNodoTocaElInicioOElFinal()
    {
        // Nodes 0 to 5 form a two-stage network from start 0 to end 5. With conIntermedio, node 6
        // at (15, 5) replaces arc 2-3 with 2-6 and 6-3, and node 6 touches neither the start nor
        // the end.
        string Red(bool conIntermedio)
        {
            var puntos = new[] { (0, 0), (10, 0), (10, 10), (20, 0), (20, 10), (30, 5), (15, 5) };
            var arcos = conIntermedio
                ? new[] { (0, 1), (0, 2), (1, 3), (1, 4), (2, 6), (6, 3), (2, 4), (3, 5), (4, 5) }
                : new[] { (0, 1), (0, 2), (1, 3), (1, 4), (2, 3), (2, 4), (3, 5), (4, 5) };
            var lineas = puntos.Take(conIntermedio ? 7 : 6).Select(p => Nodo(p.Item1, p.Item2))
                .Concat(arcos.Select(a => Arco(puntos[a.Item1].Item1, puntos[a.Item1].Item2, puntos[a.Item2].Item1, puntos[a.Item2].Item2)));
            return string.Join("\n", lineas);
        }
        // Rows 1 and 2 (0-1 and 0-2) cap the supplies at 20 and 30, and rows 3 to 6 (1-3, 1-4,
        // 2-3, 2-4) carry the costs 4, 6, 5 and 3. The arcs into node 5 keep the default capacity
        // 25.
        string valores = string.Join("\n", "type ArcoPanel1/InputCapacidad 20", "type ArcoPanel2/InputCapacidad 30",
            "type ArcoPanel3/InputCosto 4", "type ArcoPanel4/InputCosto 6", "type ArcoPanel5/InputCosto 5", "type ArcoPanel6/InputCosto 3");

        string pantalla = Pantalla(Correr("click butCalTransporte", Red(false), valores, "click BotonCalcular", "show"));
        // All 50 units pass. Node 1 sends 20 to node 3 at cost 4, and node 2 sends 5 to node 3 at
        // 5 and 25 to node 4 at 3, for 80 + 25 + 75 = 180. The ninth flow is the return arc.
        Assert.Contains("CostoTotalText \"Costo Total = 180\"", pantalla);
        Assert.Equal("20,30,20,0,5,25,25,25,50", Flujos(pantalla));

        string salida = Correr("click butCalTransporte", Red(true), "click BotonCalcular", "show");
        // The message may appear anywhere in the run, but the last screen must show no total cost.
        Assert.Contains("Las condiciones de transporte para SI flujo no estan siendo cumplidas!!", salida);
        Assert.DoesNotContain("Costo Total", Pantalla(salida));

        string dosInicios = string.Join("\n", Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 10, 0), Arco(5, 5, 10, 0));
        Assert.All(new[] { dosInicios, SinFinal }, red =>
        {
            // Networks with two starts or no end give the transport message, not the error panel
            // that flow mode shows for them.
            string sinInicioYFinal = Correr("click butCalTransporte", red, "click BotonCalcular", "show");
            Assert.Contains("Las condiciones de transporte para SI flujo no estan siendo cumplidas!!", sinInicioYFinal);
            Assert.DoesNotContain("panelError", Pantalla(sinInicioYFinal));
        });
    }

    [Fact]
    public void LasViolacionesDeCotaSeCorrigenConSuArcoAuxiliar()
    {
        // Arc 2 carries 8, over its capacity of 6; lowering the cycle through it brings every
        // flow, return arc included, to 6.
        string exceso = Paso(Cadena + "\ntype ArcoPanel1/InputFlujo 8\ntype ArcoPanel2/InputFlujo 8\ntype ArcoPanel2/InputCapacidad 6", "Final Flujo Factible");
        Assert.Equal("6,6,6", Flujos(exceso));

        // A lower bound of 3 on arc 1, with no flow anywhere, raises the whole chain to 3.
        string defecto = Paso(Cadena + "\ntype ArcoPanel1/InputCotaInferior 3\ntype ArcoPanel1/InputCapacidad 7", "Final Flujo Factible");
        Assert.Equal("3,3,3", Flujos(defecto));
    }

    [Fact]
    public void CadaRondaDeFactibilidadRespetaLasCapacidadesYSuArcoCorregido()
    {
        // The path of the first round has room for 4 of the 10 missing on arc 4.
        string ronda = Paso(Cuadrado + "\n" + Valores("Capacidad", 4, 20, 20, 20, 20) + "\ntype ArcoPanel4/InputCotaInferior 10",
            "Flujo Factible, Paso Num: 1");
        Assert.Equal("4,6,6,10,0,10", Flujos(ronda));

        // A later round's path runs through arc 3, corrected in an earlier one.
        string corregido = Pantalla(Correr(Cuadrado, Valores("Capacidad", 6, 9, 3, 6, 11), "type ArcoPanel3/InputFlujo 16",
            "click BotonCalcular", "show"));
        Assert.Equal("6,9,0,6,9,15", Flujos(corregido));

        // Balancing node 1 raises its only out-arc from its own flow.
        string balanceado = Pantalla(Correr(Cuadrado, Valores("Capacidad", 10, 3, 4, 9, 6), Valores("Flujo", 5, 0, 0, 6),
            "type ArcoPanel4/InputCotaInferior 2", "click BotonCalcular", "show"));
        Assert.Equal("9,3,0,9,3,12", Flujos(balanceado));
    }

    [Fact]
    public void ElCostoMinimoLlegaAlFlujoMaximoSinPasarCapacidades()
    {
        // The path through node 1 costs more than the direct arc 0->2, whose reversed residual arc
        // shares its ends with the return arc.
        string directo = Pantalla(Correr(Nodo(0, 0), Nodo(5, 5), Nodo(10, 0), Arco(0, 0, 5, 5), Arco(5, 5, 10, 0), Arco(0, 0, 10, 0),
            Valores("Capacidad", 10, 10, 5), Valores("Costo", 6, 6, 10), "click BotonCalcular", "show"));
        // The total 170 is 5 units at cost 10 on the direct arc plus 10 units at cost 6 + 6 along
        // 0-1-2.
        Assert.Equal("10,10,5,15", Flujos(directo));
        Assert.Contains("CostoTotalText \"Costo Total = 170\"", directo);

        // With no costs the two paths of a cycle can share an arc.
        string sinCostos = Pantalla(Correr(Cuadrado, Valores("Capacidad", 9, 1, 1, 14, 14), "click BotonCalcular", "show"));
        Assert.Equal("9,1,1,10,0,10", Flujos(sinCostos));
    }

    [Fact]
    public void LaConservatividadSeArreglaNodoPorNodo()
    {
        // Node 1 receives 5 but sends 2; conservation raises its out-arc and the return arc to 5.
        string pantalla = Paso(Cadena + "\ntype ArcoPanel1/InputFlujo 5\ntype ArcoPanel2/InputFlujo 2", "Final Algoritmo Conservativo");
        Assert.Equal("5,5,5", Flujos(pantalla));
    }

    /// <summary>
    /// Gives the component a node count, square matrices of that size and an empty ArcoAbsorvente,
    /// so its methods can be called without the UI.
    /// </summary>
    static CalcularFlujoFactible Calculo(int nodos)
    {
        CalcularFlujoFactible calculo = new GameObject("Calculo", typeof(CalcularFlujoFactible)).GetComponent<CalcularFlujoFactible>();
        calculo.NumeroNodos = nodos;
        calculo.MatrizDistanciasInicial = new double[nodos, nodos];
        calculo.MatrizDistanciasMinimas = new double[nodos, nodos];
        calculo.MatrizAntecesores = new ListaArcos[nodos, nodos];
        calculo.Antecesores = new string[nodos, nodos];
        calculo.ArcoAbsorvente = new Arco();
        return calculo;
    }

    /// <summary>
    /// The tuple lists cost, capacity, flow and lower bound, while the Arco constructor takes
    /// capacity, lower bound, cost and flow; the last two arguments are 0.
    /// </summary>
    static ListaArcos Lista(params (int inicio, int fin, double costo, double capacidad, double flujo, double cota)[] arcos)
    {
        var lista = new ListaArcos();
        foreach (var a in arcos)
        {
            lista.insertarFinal(new Arco(a.inicio, a.fin, a.capacidad, a.cota, a.costo, a.flujo, 0, 0));
        }
        return lista;
    }

    [Fact]
    public void SeEligeLaMayorViolacionYLaPrimeraEnEmpate()
    {
        CalcularFlujoFactible calculo = Calculo(3);
        // Excesses over capacity are 2, 4 and 4, so the first arc with 4, starting at node 1, is
        // expected. Shortfalls below the lower bound are 3 and 1, so the arc from node 0 is
        // expected. A flow equal to the capacity, or to the lower bound, is no violation and gives
        // null.
        ListaArcos arcos = Lista((0, 1, 0, 5, 7, 0), (1, 2, 0, 5, 9, 0), (2, 0, 0, 5, 9, 0), (0, 2, 0, 9, 1, 4), (2, 1, 0, 9, 2, 3));
        Assert.Equal(1, calculo.BuscarArcoConViolacionSuperior(arcos).getInicio());
        Assert.Equal(0, calculo.BuscarArcoConViolacionInferior(arcos).getInicio());
        Assert.Null(calculo.BuscarArcoConViolacionSuperior(Lista((0, 1, 0, 5, 5, 0))));
        Assert.Null(calculo.BuscarArcoConViolacionInferior(Lista((0, 1, 0, 5, 2, 2))));
    }

    [Fact]
    public void DantzigDaElCaminoMinimoOElCircuitoAbsorbente()
    {
        CalcularFlujoFactible calculo = Calculo(3);
        // Arcs 0-1 and 1-2 cost 1 each and 0-2 costs 5. There is no negative circuit, so the call
        // gives false, and the path from 0 to 2 runs through node 1 at a cost of 2.
        ListaArcos arcos = Lista((0, 1, 1, 9, 0, 0), (1, 2, 1, 9, 0, 0), (0, 2, 5, 9, 0, 0));
        Assert.False(calculo.IniciarDantzig(arcos, 3));
        ListaArcos camino = calculo.EncontrarCamino(arcos, 0, 2);
        // The replace drops each line from " -->" to its end, leaving only the arc pairs.
        Assert.Equal("(0 , 1)(1 , 2)", Regex.Replace(camino.MostrarFlujos(), @" -->.*\n", ""));

        calculo = Calculo(3);
        // Closing the circuit with 2->0 at -5 gives 1 + 1 - 5 = -3, an absorbing circuit, so the
        // call gives true and the recorded arc is 1->2.
        Assert.True(calculo.IniciarDantzig(Lista((0, 1, 1, 9, 0, 0), (1, 2, 1, 9, 0, 0), (2, 0, -5, 9, 0, 0)), 3));
        Assert.Equal((1, 2), (calculo.ArcoAbsorvente.getInicio(), calculo.ArcoAbsorvente.getTerminal()));
    }
}
