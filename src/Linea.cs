using UnityEngine;
using System.Collections.Generic;

public class Linea : MonoBehaviour {

	public GameObject NodoInicio;
	public GameObject NodoFinal;
	public bool EsdeRetorno;
	public Vector3 PosPuntoInicial;
	public Vector3 PosPuntoFinal;
	public List <GameObject> ListaNodos;

	public GameObject MainInLinea;


	public string tagCod;
	public int NumArco;
	public int NodoInicioNum;
	public int NodoFinalNum;
	public double Costo;
	public double Flujo;
	public double CotaInferior;
	public double Capacidad = 25;

	private bool EstaAdentro = false;


	public void UbicarGameObjectEnElCentroDelArco(){

		Vector3 PosPuntoDeInicioLocal = this.PosPuntoInicial;
		Vector3 PuntoFinalOrigLocal = this.PosPuntoFinal;

		// Half of each offset is added back to the start point, which gives the midpoint. For
		// (0,0) to (4,2) that is (2,1).
		float NuevoPuntoX = (PuntoFinalOrigLocal.x - PosPuntoDeInicioLocal.x)/2;
		float NuevoPuntoY = (PuntoFinalOrigLocal.y - PosPuntoDeInicioLocal.y)/2;

		// z is pinned at -9 so the arc's collider sits in front of the drawn line for mouse
		// picking.
		Vector3 NuevoPoint = new Vector3 (NuevoPuntoX + PosPuntoDeInicioLocal.x, NuevoPuntoY + PosPuntoDeInicioLocal.y, -9f);
		// A radius of 1.3 centred on the object gives a click target around the midpoint.
		this.gameObject.GetComponent<SphereCollider>().radius = 1.3f;
		this.gameObject.GetComponent<SphereCollider>().center = Vector3.zero;
		this.gameObject.transform.position = new Vector3 (NuevoPoint.x,NuevoPoint.y,-9f);
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){
	}

	
	void OnMouseEnter(){
		EstaAdentro = true;
	}
	
	void OnMouseExit(){
		EstaAdentro = false;
	}

	
	/// <summary>
	/// OnGUI can run several times per frame. EstaAdentro is cleared after handling so one double
	/// click acts only once.
	/// </summary>
	void OnGUI(){
		if(EstaAdentro == true){
			if(Event.current.button == 0 && Event.current.clickCount == 2){
				// The arc is moved to the origin and taken out of the scroll list and out of its
				// mode's list, which gets it back when the new end is chosen, before
				// IniciarBusquedaNodo2CambiarArco receives it for redirection.
				this.gameObject.transform.position = Vector3.zero;
				MainInLinea.GetComponent<Main>().EliminarArcoScrollList(this.NumArco);
				buttom botones = MainInLinea.GetComponent<Main> ().camera1.GetComponent <buttom>();
				botones.lines.Remove(this.gameObject);
				botones.ListaLineasTRANSPORTE.Remove(this.gameObject);
				botones.ListaLineasAgenteVIAJERO.Remove(this.gameObject);
				botones.ListaLineasRETOS.Remove(this.gameObject);
				botones.IniciarBusquedaNodo2CambiarArco(this.gameObject);
				this.EstaAdentro = false;
			}
		}
	}


}
