/*
 * Runs Unity-style script messages from a console host. The constructor resets culture, quit flag
 * and input, builds the scene with ConstructorEscena.Construir and then calls Start on every
 * active script. Each Ejecutar call turns one text command into input state, or into a direct
 * button or field invocation, and then runs one frame. A frame sends pointer enter and exit, Start
 * for newly active scripts, Update and then OnGUI on active scripts, and sphere collision
 * messages, then clears the input. Across frames the instance keeps the started scripts, the
 * colliding pairs and the object under the pointer, while the static Input and Event carry each
 * command's input for exactly one frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of Unity's player loop: one frame per typed command, with the command's input.
/// </summary>
public class Reproductor
{
    /// <summary>
    /// A script gets Start at most once, because HashSet.Add returns false for one already in the
    /// set.
    /// </summary>
    readonly HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();
    /// <summary>
    /// These are the pairs found touching in the last frame; OnCollisionEnter is sent only for a
    /// pair missing from this set, so contact lasting several frames reports once.
    /// </summary>
    HashSet<(SphereCollider, SphereCollider)> tocandose = new HashSet<(SphereCollider, SphereCollider)>();
    /// <summary>
    /// This is the object under the pointer last frame, or null; Puntero compares against it so
    /// that enter and exit are sent only on change.
    /// </summary>
    GameObject bajoPuntero;

    public Reproductor()
    {
        // Invariant culture makes float.Parse in the move command read 2.5 with a dot, and makes
        // printed numbers use dots whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Application, Input and Event hold static state, so these resets keep a new Reproductor
        // from inheriting the last one's quit flag or input.
        Application.SalidaPedida = false;
        Input.mousePosition = Vector3.zero;
        LimpiarEntrada();
        ConstructorEscena.Construir();
        // Only scripts on active objects start now; those under an inactive parent, such as the
        // exercise networks, get Start in the first frame they are active.
        foreach (MonoBehaviour script in Activos<MonoBehaviour>())
        {
            Iniciar(script);
        }
    }

    /// <summary>True once the game asked to quit: no more commands are read.</summary>
    public bool Terminado => Application.SalidaPedida;

    public void Ejecutar(string comando)
    {
        // Split keeps at most three parts, so "type InputCosto 12 5" sets the text "12 5". An
        // empty line gives the part "", which is reported as unknown and still runs a frame.
        string[] partes = comando.Trim().Split(' ', 3);
        switch (partes[0])
        {
            case "click":
                Button boton = Buscar<Button>(partes[1]);
                // A missing button gives null and nothing is invoked; exceptions from listeners
                // are printed, not thrown.
                Proteger(() => boton?.onClick.Invoke());
                break;
            case "type":
                InputField campo = Buscar<InputField>(partes[1]);
                if (campo != null)
                {
                    campo.text = partes.Length > 2 ? partes[2] : "";
                    Proteger(() => campo.onEndEdit.Invoke(campo.text));
                }
                break;
            case "move":
                // "move 5 5" puts the pointer at (5, 5, 0); Puntero tests it at the start of this
                // command's frame, where it falls inside an active node at (5, 5) with radius 1.
                Input.mousePosition = new Vector3(float.Parse(partes[1]), float.Parse(partes[2]), 0);
                Event.current.mousePosition = Input.mousePosition;
                break;
            case "right":
                // Only the Event changes, so OnGUI sees right and double in this frame;
                // LimpiarEntrada afterwards resets button and clickCount to 0.
                Event.current.button = 1;
                Event.current.clickCount = 1;
                break;
            case "double":
                Event.current.clickCount = 2;
                break;
            case "release":
                // GetButtonUp("Fire1") is true during this one frame only.
                Input.BotonIzquierdoSoltado = true;
                break;
            case "key":
                Input.TeclaPulsada = partes[1];
                break;
            case "show":
                // Only root objects start a walk, and ToArray copies the object list first.
                foreach (GameObject raiz in Escena.Objetos.Where(go => go.transform.parent == null).ToArray())
                {
                    Mostrar(raiz, 0);
                }
                break;
            default:
                Console.Error.WriteLine("comando desconocido: " + comando);
                break;
        }
        Fotograma();
    }

    void Fotograma()
    {
        // Pointer enter and exit come first, so this frame's Update and OnGUI already see the new
        // pointer target.
        Puntero();
        // The script list is taken once, so a script added during Update waits for the next frame.
        // Activo is checked again for each call, so a script whose object an earlier Update
        // switched off is skipped.
        MonoBehaviour[] scripts = Activos<MonoBehaviour>().ToArray();
        foreach (MonoBehaviour script in scripts)
        {
            Iniciar(script);
        }
        foreach (string mensaje in new[] { "Update", "OnGUI" })
        {
            foreach (MonoBehaviour script in scripts.Where(Activo))
            {
                Llamar(script, mensaje);
            }
        }
        Colisiones();
        Escena.FinDeFotograma();
        LimpiarEntrada();
    }

    static void LimpiarEntrada()
    {
        // A fresh Event keeps only the pointer position; button and clickCount fall back to 0.
        Event.current = new Event { mousePosition = Input.mousePosition };
        Input.BotonIzquierdoSoltado = false;
        Input.TeclaPulsada = null;
    }

    void Iniciar(MonoBehaviour script)
    {
        if (iniciados.Add(script))
        {
            Llamar(script, "Start");
        }
    }

    /// <summary>Calls the message, private too; what it throws is printed and the frame goes on.</summary>
    static void Llamar(MonoBehaviour script, string mensaje, params object[] argumentos)
    {
        MethodInfo metodo = script.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // DoNotWrapExceptions lets the script's own exception reach Proteger instead of a
        // TargetInvocationException. A method with parameters gets argumentos, and one without
        // gets null.
        Proteger(() => metodo?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, metodo.GetParameters().Length == 0 ? null : argumentos, null));
    }

    /// <summary>The message to each script of the object, as Unity sends it.</summary>
    static void Enviar(GameObject go, string mensaje, params object[] argumentos)
    {
        // The components are copied first, so a handler may add or remove components on the object
        // while the loop runs.
        foreach (MonoBehaviour script in go.Componentes.OfType<MonoBehaviour>().ToArray())
        {
            Llamar(script, mensaje, argumentos);
        }
    }

    /// <summary>As Unity's player: an exception from a script is printed (type, message, stack) and play goes on.</summary>
    static void Proteger(Action accion)
    {
        try
        {
            accion();
        }
        catch (Exception excepcion)
        {
            Console.WriteLine(excepcion.GetType().Name + ": " + excepcion.Message + "\n" + excepcion.StackTrace);
        }
    }

    /// <summary>
    /// The last check drops a component that is no longer listed on its object, even while the
    /// object stays active.
    /// </summary>
    static bool Activo(Component componente) =>
        componente.gameObject != null && componente.gameObject.activeInHierarchy && componente.gameObject.Componentes.Contains(componente);

    static IEnumerable<T> Activos<T>() where T : Component =>
        Escena.Objetos.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.Componentes.OfType<T>());

    static Vector3 Centro(SphereCollider c) => c.transform.position + c.center;

    static float Radio(SphereCollider c) => c.radius * c.transform.localScale.x;

    /// <summary>As a ray from the camera: only the nearest collider under the pointer is entered.</summary>
    void Puntero()
    {
        Vector3 puntero = Input.mousePosition;
        // The hit test is a circle in x and y only, and of several hits the lowest z wins. For
        // example, with the pointer at (0, -7.5), Papelera at (0, -8, -3) with radius 1 is hit,
        // since 0.25 ≤ 1.
        GameObject golpe = Activos<SphereCollider>()
            .Where(c => Math.Pow(Centro(c).x - puntero.x, 2) + Math.Pow(Centro(c).y - puntero.y, 2) <= Math.Pow(Radio(c), 2))
            .OrderBy(c => Centro(c).z).Select(c => c.gameObject).FirstOrDefault();
        if (golpe != bajoPuntero)
        {
            if (bajoPuntero != null)
            {
                Enviar(bajoPuntero, "OnMouseExit");
            }
            if (golpe != null)
            {
                Enviar(golpe, "OnMouseEnter");
            }
            bajoPuntero = golpe;
        }
    }

    /// <summary>Collision messages need a non-kinematic Rigidbody on one of the two, as in Unity.</summary>
    void Colisiones()
    {
        SphereCollider[] colisionadores = Activos<SphereCollider>().ToArray();
        var ahora = new HashSet<(SphereCollider, SphereCollider)>();
        for (int i = 0; i < colisionadores.Length; i++)
        {
            for (int j = i + 1; j < colisionadores.Length; j++)
            {
                SphereCollider a = colisionadores[i], b = colisionadores[j];
                Vector3 d = Centro(a) - Centro(b);
                // A missing Rigidbody counts as kinematic through ?? true, so two colliders
                // without Rigidbodies never collide; the distance test is full 3D and strict.
                bool dinamico = !(a.GetComponent<Rigidbody>()?.isKinematic ?? true) || !(b.GetComponent<Rigidbody>()?.isKinematic ?? true);
                if (dinamico && Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) < Radio(a) + Radio(b))
                {
                    ahora.Add((a, b));
                    if (!tocandose.Contains((a, b)))
                    {
                        Enviar(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                        Enviar(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                    }
                }
            }
        }
        // Pairs that stopped touching are dropped without any exit message.
        tocandose = ahora;
    }

    static string Ruta(Transform t) => t.parent == null ? t.name : Ruta(t.parent) + "/" + t.name;

    /// <summary>The active one named so, or whose path ends so; of several, the nearest the pointer.</summary>
    static T Buscar<T>(string nombre) where T : Component
    {
        Vector3 p = Input.mousePosition;
        // A path tail such as ObjetosPanelCal/PrevStepBtn matches
        // Canvas/ObjetosPanelCal/PrevStepBtn; among matches equally near the pointer, the lowest z
        // wins.
        T encontrado = Activos<T>().Where(c => c.name == nombre || Ruta(c.transform).EndsWith("/" + nombre))
            .OrderBy(c => Math.Pow(c.transform.position.x - p.x, 2) + Math.Pow(c.transform.position.y - p.y, 2))
            .ThenBy(c => c.transform.position.z).FirstOrDefault();
        if (encontrado == null)
        {
            Console.Error.WriteLine("no hay " + typeof(T).Name + " activo: " + nombre);
        }
        return encontrado;
    }

    static void Mostrar(GameObject go, int nivel)
    {
        // An inactive object hides its whole subtree from the listing.
        if (!go.activeSelf)
        {
            return;
        }
        string linea = new string(' ', 2 * nivel) + go.name;
        foreach (Component c in go.Componentes)
        {
            switch (c)
            {
                case Text texto:
                    // Newlines are escaped so each object stays on one output line.
                    linea += " \"" + texto.text.Replace("\n", "\\n") + "\"";
                    break;
                case InputField campo:
                    linea += " [" + campo.text + "]";
                    break;
                case Button boton:
                    linea += " <boton " + boton.colors.normalColor + ">";
                    break;
                // This case must come before the Transform case, or UI objects would print a
                // position too.
                case RectTransform _:
                    break;
                case Transform t:
                    linea += " en " + t.position;
                    break;
                case LineRenderer trazo:
                    linea += " linea " + trazo.GetPosition(0) + " -> " + trazo.GetPosition(1) + " " + trazo.startColor + " -> " + trazo.endColor;
                    break;
                case SpriteRenderer dibujo when dibujo.sprite != null:
                    linea += " sprite " + dibujo.sprite.name;
                    break;
                case Image imagen when imagen.sprite != null:
                    linea += " sprite " + imagen.sprite.name;
                    break;
            }
        }
        Console.WriteLine(linea);
        foreach (Transform hijo in go.transform)
        {
            Mostrar(hijo.gameObject, nivel + 1);
        }
    }
}
