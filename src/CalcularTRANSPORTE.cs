/*
 * Checks whether the node and arc graph in the scene fits a transport problem and, if it does,
 * starts the flow solver on the object that holds Main. EncontrarNodosFinalEInicial picks a node
 * list by the calculator option, counts the start and end flags and stores the start and end node
 * numbers in private fields. The per-node arc check reads those fields, so its answers only make
 * sense after that search has run, which VerificarCondicionesDeTransporteSiFlujo guarantees by
 * calling it first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CalcularTRANSPORTE : MonoBehaviour {

	public bool CalcularPorFlujo;
	public int AlgoritmoParaObtenerSolucionFactible;
	/// <summary>
	/// These are set by EncontrarNodosFinalEInicial. With several start nodes the last one in list
	/// order is kept, so starts 1 then 4 leave NodoInicial at 4, and the count of 2 makes the
	/// search return false.
	/// </summary>
	private int NodoInicial, NodoFinal, NumeroNodos;

	public GameObject MainInCalcTransporte;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Returns true only when the chosen list holds exactly one start node and one end node. A node
	/// flagged as both start and end is counted once, as a start.
	/// </summary>
	public bool EncontrarNodosFinalEInicial(){
		List<GameObject> ListaNodos = null;
		
		if (MainInCalcTransporte.GetComponent<Main>().CaluladoraOpcionSeleccionada == 1) {
			ListaNodos = MainInCalcTransporte.GetComponent<Main> ().camera1.GetComponent <buttom>().gos;
		} else if (MainInCalcTransporte.GetComponent<Main>().CaluladoraOpcionSeleccionada == 3) {
			ListaNodos = MainInCalcTransporte.GetComponent<Main> ().camera1.GetComponent <buttom>().ListaNodosAgenteVIAJERO;
		} else if (MainInCalcTransporte.GetComponent<Main>().CaluladoraOpcionSeleccionada == 2) {
			ListaNodos = MainInCalcTransporte.GetComponent<Main>().camera1.GetComponent <buttom>().ListaNodosTRANSPORTE;
		}	



		int ContadorNodosInicial = 0;
		int ContadorNodosFinal = 0;

		// Because of the else-if, a node flagged as both start and end only sets NodoInicial.
		foreach (GameObject go in ListaNodos) {
			if(go.GetComponent<Nodo>().EsNodoInicial){
				NodoInicial = go.GetComponent<Nodo>().NodoNum;
				ContadorNodosInicial += 1;
			}else if(go.GetComponent<Nodo>().EsNodoFinal){
				NodoFinal = go.GetComponent<Nodo>().NodoNum;
				ContadorNodosFinal += 1;
			}
		}
		// NumeroNodos counts every node in the chosen list, flagged or not.
		NumeroNodos = ListaNodos.Count;
		if (ContadorNodosInicial == 1 && ContadorNodosFinal == 1) {
			return true;
		}else{
			return false;
		}
	}

	public bool VerificarQueAlmenosTengaUnArcoQueEntreAFinalOUnArcoQueSalgaDeInicio(int NodoNum){
		bool TieneMinimoUnArcoQueSalgaDeInicioOUnArcoQueEntreAFinal = true;
		
		List<GameObject> ListaLineasTransportes = MainInCalcTransporte.GetComponent<Main>().camera1.GetComponent <buttom>().ListaLineasTRANSPORTE;
		bool ExisteMinimoUnArcoQEntreAFinal = false;
		bool ExisteMinimoUnArcoQSaleDeInicio = false;
		foreach (GameObject LineaArco in ListaLineasTransportes) {
			// An arc from the start node into NodoNum sets this flag, and the second test looks
			// for an arc from NodoNum to the end node; either one is enough to return true.
			if(LineaArco.GetComponent<Linea>().NodoFinalNum == NodoNum && LineaArco.GetComponent<Linea>().NodoInicioNum == NodoInicial){
				ExisteMinimoUnArcoQEntreAFinal = true;
			}
			
			if(LineaArco.GetComponent<Linea>().NodoInicioNum == NodoNum && LineaArco.GetComponent<Linea>().NodoFinalNum == NodoFinal){
				ExisteMinimoUnArcoQSaleDeInicio = true;
			}
		}
		

		if (ExisteMinimoUnArcoQEntreAFinal == true || ExisteMinimoUnArcoQSaleDeInicio == true) {
			return true;
		} else {
			return false;
		}
		
	}

	public bool VerificarCondicionesDeTransporteSiFlujo(){
		bool resultado = true;

		// Without one start and one end node the conditions fail, and the loop below, which
		// needs both numbers, leaves the result false.
		resultado = EncontrarNodosFinalEInicial ();

		List<GameObject> ListaNodosTransportes = MainInCalcTransporte.GetComponent<Main>().camera1.GetComponent <buttom>().ListaNodosTRANSPORTE;

		// En este punto las variables de NodoInicio y NodoFinal ya estan declaradas arriba.
		foreach (GameObject go in ListaNodosTransportes) {
			// Start and end nodes are skipped, so only intermediate nodes must touch them by an
			// arc; with start 1 and end 5, node 3 passes with arc 1→3 or 3→5.
			if(go.GetComponent<Nodo>().NodoNum == NodoFinal || go.GetComponent<Nodo>().NodoNum == NodoInicial){
				continue;
			}

			resultado = resultado && VerificarQueAlmenosTengaUnArcoQueEntreAFinalOUnArcoQueSalgaDeInicio(go.GetComponent<Nodo>().NodoNum);

			if(resultado == false){
				break;
			}
		}

		return resultado;

	}

	public bool VerificarCondicionesDeTransporteNoPorFlujo(){
		bool resultado = true;
		
		List<GameObject> ListaNodosTransportes = MainInCalcTransporte.GetComponent<Main>().camera1.GetComponent <buttom>().ListaNodosTRANSPORTE;
		
		// Every node must be flagged start or end; the first plain node stops the loop with false,
		// and an empty list returns true.
		foreach (GameObject go in ListaNodosTransportes) {
			if(go.GetComponent<Nodo>().EsNodoFinal == true || go.GetComponent<Nodo>().EsNodoInicial == true){
				resultado = true;
			} else{
				resultado = false;
				break;
			}
		}
		
		return resultado;
		
	}


	public void CalcularTransporte(){
		bool Condiciones = VerificarCondicionesDeTransporteSiFlujo ();
		if (Condiciones) {
			// The solver is reached only when the flow conditions hold;
			// VerificarCondicionesDeTransporteNoPorFlujo is not consulted here.
			MainInCalcTransporte.GetComponent<CalcularFlujoFactible>().IniciarResolucionProblemaDeFlujos();
		} else {
			print("Las condiciones de transporte para SI flujo no estan siendo cumplidas!!");
		}
	}
}
