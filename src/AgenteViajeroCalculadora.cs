/*
 * Builds a closed tour over the graph's nodes with a greedy nearest-neighbour rule and shows it.
 * The node and line lists are read from the component on buttomInAgenteViajero, and every line is
 * hidden first. From node 0 the walk repeatedly takes the cheapest line to an unvisited node, then
 * a line back to node 0. The chosen lines are shown again and their total cost is printed.
 * NodoActual, S and ListaArcosCamino are shared state that the helper methods read during the
 * walk, so they only give meaningful results while CalcularAgenteViajero runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class AgenteViajeroCalculadora : MonoBehaviour
{
    public GameObject buttomInAgenteViajero;
    int NodoInicio = 0;
    List<GameObject> LineasAgenteV;
    /// <summary>
    /// Visited node numbers in visiting order; a finished tour repeats NodoInicio at the end.
    /// </summary>
    List<int> S;
    int NodoActual;
    /// <summary>
    /// Lines chosen for the tour, in the order they were taken.
    /// </summary>
    public List<GameObject> ListaArcosCamino;
    int NumeroNodos;
    List<GameObject> ListaNodosAgenteViajero;//La lista de nodos contenida en el buttom del agente viajero
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {

    }

    /// <summary>
    /// Adds the Costo of each line; for lines costing 2, 3 and 4 it returns 9.
    /// </summary>
    double CalcularCostoCamino(List<GameObject> LCamino)
    {
        double CostoTotal = 0;
        foreach (GameObject arcoActual in LCamino)
        {
            CostoTotal += arcoActual.GetComponent<Linea>().Costo;
        }
        return CostoTotal;
    }
    private void CalcularElNumeroNodos()
    {
        NumeroNodos = ListaNodosAgenteViajero.Count;
    }
    public void CalcularAgenteViajero()
    {
        // S and ListaArcosCamino are rebuilt on each call, so a second run does not reuse the
        // previous tour.
        S = new List<int>();
        S.Add(NodoInicio);
        ListaArcosCamino = new List<GameObject>();

        ListaNodosAgenteViajero = buttomInAgenteViajero.GetComponent<buttom>().ListaNodosAgenteVIAJERO;
        LineasAgenteV = buttomInAgenteViajero.GetComponent<buttom>().ListaLineasAgenteVIAJERO;
        // Every line is hidden so that only the tour's lines are visible once they are re-enabled
        // at the end.
        foreach (GameObject linea in LineasAgenteV)
        {
            linea.SetActive(false);
        }
        NodoActual = NodoInicio;
        CalcularElNumeroNodos();
        // The loop ends when S holds NumeroNodos + 1 entries: each node once, plus the return to
        // the start.
        while (!EstaCompletoS())
        {
            List<GameObject> ArcosQueSalenOEntranDeNodo = EncontrarArcosQueSalenOEntranDeUnNodo(NodoActual);
            // Until every node is visited, the walk moves to a new node; after that, the only
            // remaining step is the closing line.
            if (S.Count < NumeroNodos)
            {//Mientras no haya recorrido todo los nodos
                GameObject ArcoActual = EncontrarElArcoDeMenorCosto(ArcosQueSalenOEntranDeNodo);
                if (ArcoActual == null)
                {//No hay un arco de menos de 9999 hacia un nodo sin visitar
                    print("No existe un recorrido que pase por todos los nodos.");
                    return;
                }
                ListaArcosCamino.Add(ArcoActual);
                // Lines are undirected, so the next node is whichever endpoint is not NodoActual.
                NodoActual = EncontrarSiguienteNodo(ArcoActual);
                S.Add(NodoActual);
            }
            else
            {//Elegir un arco que me lleve desde el ultimo nodo visitado al nodo inicial
                // The first line between the current node and the start is taken, not necessarily
                // the cheapest one.
                GameObject ArcoActual = EncontrarArcoQueVallaDesdeElUnNodoHastaOtro(ArcosQueSalenOEntranDeNodo,NodoInicio);
                if (ArcoActual == null)
                {//No hay un arco de vuelta al nodo inicial
                    print("No existe un recorrido que pase por todos los nodos.");
                    return;
                }
                ListaArcosCamino.Add(ArcoActual);
                NodoActual = EncontrarSiguienteNodo(ArcoActual);
                S.Add(NodoActual);
            }
        }

        AparecerArcosQueEstenEnLaListaArcosCamino(ListaArcosCamino);
        double CostoActual = CalcularCostoCamino(ListaArcosCamino);
        print("El costo en el que incurrira el agente viajero es de: " + CostoActual);
    }

    /// <summary>
    /// Returns the first line in the list with ProximoNodo at either end, or null if there is none.
    /// </summary>
    public GameObject EncontrarArcoQueVallaDesdeElUnNodoHastaOtro(List<GameObject> arcosSalenOEntran, int ProximoNodo)
    {
        GameObject Resultado = null;
        foreach (GameObject arcoActual in arcosSalenOEntran)
        {
            if (arcoActual.GetComponent<Linea>().NodoInicioNum == ProximoNodo || arcoActual.GetComponent<Linea>().NodoFinalNum == ProximoNodo)
            {
                Resultado = arcoActual;
                break;
            }
        }
        return Resultado;
    }

    /// <summary>
    /// Re-enables each line held in ListaArcosCamino.
    /// </summary>
    public void AparecerArcosQueEstenEnLaListaArcosCamino(List<GameObject> Camino)
    {
        foreach (GameObject camino in ListaArcosCamino)
        {
            camino.SetActive(true);
        }
    }
    bool EstaCompletoS()
    {
        bool Resultado = false;
        // With 4 nodes, the tour is complete at 5 entries, for example 0,2,1,3,0.
        Resultado = (S.Count == (NumeroNodos + 1));

        return Resultado;
    }

    /// <summary>
    /// Matches either endpoint, so lines count in both directions.
    /// </summary>
    public List<GameObject> EncontrarArcosQueSalenOEntranDeUnNodo(int Nodo)
    {
        List<GameObject> Resultado = new List<GameObject>();
        foreach (GameObject arco in LineasAgenteV)
        {
            if (arco.GetComponent<Linea>().NodoInicioNum == Nodo || arco.GetComponent<Linea>().NodoFinalNum == Nodo)
            {
                Resultado.Add(arco);
            }
        }
        return Resultado;
    }

    /// <summary>
    /// Finds the endpoint on the far side of NodoActual and returns false if that node is already
    /// in S.
    /// </summary>
    public bool NoVoyAUnNodoQueYaExistaEnS(GameObject arco)
    {
        bool Resultado = true;
        int NodoProx = -5;
        if (arco.GetComponent<Linea>().NodoInicioNum == NodoActual)
        {
            NodoProx = arco.GetComponent<Linea>().NodoFinalNum;
        }
        else
        {
            NodoProx = arco.GetComponent<Linea>().NodoInicioNum;
        }

        // The scan does not stop early; a single match is enough to give false.
        foreach (int nodo in S)
        {
            if (nodo == NodoProx)
            {
                Resultado = false;
            }
        }
        return Resultado;
    }

    public GameObject EncontrarElArcoDeMenorCosto(List<GameObject> LArcos)
    {
        GameObject Resultado = null;
        // Lines costing 9999 or more are never chosen, and null is returned if no line qualifies.
        double Menor = 9999;
        foreach (GameObject arco in LArcos)
        {
            // The comparison is strict, so on a tie the earlier line wins: for costs 5, 3, 3 the
            // first 3 is kept.
            if (arco.GetComponent<Linea>().Costo < Menor && !ListaArcosCamino.Contains(arco) && NoVoyAUnNodoQueYaExistaEnS(arco))
            {//Si el arco es < al menor y no se encuetra en la lista de recorrido
                Resultado = arco;
                Menor = arco.GetComponent<Linea>().Costo;
            }
        }
        return Resultado;
    }
    //Escoje el siguiente nodo segun el arco actual
    public int EncontrarSiguienteNodo(GameObject arcoActual)
    {
        // Relies on NodoActual still being the node the walk is leaving, so it must be called
        // before NodoActual is updated.
        int Resultado = -1;
        if (arcoActual.GetComponent<Linea>().NodoInicioNum == NodoActual)
        {
            Resultado = arcoActual.GetComponent<Linea>().NodoFinalNum;
        }
        else
        {
            Resultado = arcoActual.GetComponent<Linea>().NodoInicioNum;
        }
        return Resultado;
    }
    /// <summary>
    /// Scans S linearly for the given node number.
    /// </summary>
    public bool EstaEnS(int nodo)
    {
        bool Resultado = false;
        foreach (int nod in S)
        {
            if (nod == nodo)
            {
                Resultado = true;
            }
        }
        return Resultado;
    }
}
