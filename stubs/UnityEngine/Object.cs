// Stand-in for the Unity engine: objects, components, transforms and the scene they live in.
// Written from what src/ calls; the host (example/) walks Escena to run the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido, bNulo = b is null || b.destruido;
            return aNulo || bNulo ? aNulo && bNulo : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object otro) => ReferenceEquals(this, otro);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies the whole hierarchy to the root of the scene, named name + "(Clone)". References
        /// into the copied hierarchy point at the copy; lists and events are new instances.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject fuente = original as GameObject ?? (original as Component).gameObject;
            var mapa = new Dictionary<Object, Object>();
            GameObject copia = CopiarJerarquia(fuente, mapa);
            copia.name = fuente.name + "(Clone)";
            copia.transform.position = fuente.transform.position;
            foreach (var par in mapa)
            {
                if (par.Key is Component componente && !(componente is Transform))
                {
                    CopiarCampos(componente, (Component)par.Value, mapa);
                }
            }
            return (T)mapa[original];
        }

        static GameObject CopiarJerarquia(GameObject fuente, Dictionary<Object, Object> mapa)
        {
            var copia = new GameObject(fuente.name, fuente.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copia.tag = fuente.tag;
            copia.SetActive(fuente.activeSelf);
            copia.transform.localScale = fuente.transform.localScale;
            mapa[fuente] = copia;
            mapa[fuente.transform] = copia.transform;
            foreach (Component componente in fuente.componentes.Skip(1))
            {
                mapa[componente] = copia.Agregar(componente.GetType());
            }
            foreach (Transform hijo in fuente.transform)
            {
                GameObject copiaHijo = CopiarJerarquia(hijo.gameObject, mapa);
                copiaHijo.transform.SetParent(copia.transform);
                copiaHijo.transform.localPosition = hijo.localPosition;
            }
            return copia;
        }

        // Engine components are copied whole; scripts only by their public (serialized) fields.
        static void CopiarCampos(Component fuente, Component copia, Dictionary<Object, Object> mapa)
        {
            for (Type tipo = fuente.GetType(); tipo != typeof(Component); tipo = tipo.BaseType)
            {
                bool delMotor = tipo.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Scripts keep only their public fields here. Unity's serializer also copies
                    // private fields marked SerializeField, and skips public fields of types it
                    // cannot serialize, such as dictionaries.
                    if (delMotor || campo.IsPublic)
                    {
                        campo.SetValue(copia, CopiarValor(campo.GetValue(fuente), mapa));
                    }
                }
            }
        }

        static object CopiarValor(object valor, Dictionary<Object, Object> mapa)
        {
            switch (valor)
            {
                case Object objeto:
                    return mapa.TryGetValue(objeto, out Object enCopia) ? enCopia : objeto;
                case UnityEventBase evento:
                    return Activator.CreateInstance(evento.GetType());
                case Array arreglo:
                    // Arrays are cloned without remapping the objects they hold, so an element
                    // pointing into the copied hierarchy still points at the original; Unity
                    // remaps those too.
                    return arreglo.Clone();
                case IList lista when valor.GetType().IsGenericType:
                    var nueva = (IList)Activator.CreateInstance(valor.GetType());
                    foreach (object elemento in lista)
                    {
                        nueva.Add(CopiarValor(elemento, mapa));
                    }
                    return nueva;
                default:
                    return valor;
            }
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object objeto)
        {
            if (!(objeto is null))
            {
                Escena.porDestruir.Add(objeto);
            }
        }

        public static void DestroyImmediate(Object objeto)
        {
            if (objeto is null || objeto.destruido)
            {
                return;
            }
            if (objeto is GameObject go)
            {
                go.transform.SetParent(null);
                Escena.Quitar(go);
            }
            else if (objeto is Component componente)
            {
                componente.gameObject.componentes.Remove(componente);
            }
            objeto.destruido = true;
        }
    }

    /// <summary>
    /// The objects of the scene, in creation order, for the host's player loop.
    /// </summary>
    public static class Escena
    {
        static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<Object> porDestruir = new List<Object>();

        public static IReadOnlyList<GameObject> Objetos => objetos;

        internal static void Agregar(GameObject go) => objetos.Add(go);

        internal static void Quitar(GameObject go)
        {
            objetos.Remove(go);
            go.destruido = true;
            go.componentes.ForEach(c => c.destruido = true);
            foreach (Transform hijo in go.transform)
            {
                Quitar(hijo.gameObject);
            }
        }

        /// <summary>Runs the destroys asked for during the frame.</summary>
        public static void FinDeFotograma()
        {
            Object[] lista = porDestruir.ToArray();
            porDestruir.Clear();
            foreach (Object objeto in lista)
            {
                Object.DestroyImmediate(objeto);
            }
        }

        public static void Vaciar()
        {
            objetos.Clear();
            porDestruir.Clear();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();

        public GameObject() : this("New Game Object") { }

        /// <summary>Listing typeof(RectTransform) makes it a UI object.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Transform t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            componentes.Add(t);
            foreach (Type tipo in components.Where(c => c != typeof(RectTransform)))
            {
                AplicarSerializador(Agregar(tipo));
            }
            Escena.Agregar(this);
        }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Transform transform => (Transform)componentes[0];

        public GameObject gameObject => this;

        public IReadOnlyList<Component> Componentes => componentes;

        /// <summary>
        /// Only the flag changes; Unity would also run OnEnable or OnDisable on the object's
        /// scripts, which this stub never calls.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AplicarSerializador(Agregar(typeof(T)));

        internal Component Agregar(Type tipo)
        {
            var componente = (Component)Activator.CreateInstance(tipo);
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        // As Unity's serializer: public lists start empty and public strings as "".
        static Component AplicarSerializador(Component componente)
        {
            foreach (FieldInfo campo in componente.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (campo.GetValue(componente) != null)
                {
                    continue;
                }
                if (campo.FieldType == typeof(string))
                {
                    campo.SetValue(componente, "");
                }
                else if (campo.FieldType.IsGenericType && campo.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    campo.SetValue(componente, Activator.CreateInstance(campo.FieldType));
                }
            }
            return componente;
        }

        /// <summary>
        /// A tag that was never defined gives null here, where Unity throws a UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Escena.Objetos.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Children follow their parent: the world position is the parent's plus a local offset.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform padre;
        readonly List<Transform> hijos = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Only the parent's position is added. Unity's world position also applies the
            // parent's rotation and scale, so here localScale never affects position.
            get => padre == null ? localPosition : padre.position + localPosition;
            set => localPosition = padre == null ? value : value - padre.position;
        }

        public Transform parent { get => padre; set => SetParent(value); }

        public void SetParent(Transform p)
        {
            Vector3 mundo = position;
            padre?.hijos.Remove(this);
            padre = p;
            p?.hijos.Add(this);
            position = mundo;
        }

        // A copy of the children, so a loop may change them.
        public IEnumerator GetEnumerator() => hijos.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
