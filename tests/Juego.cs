using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty prefs and runs commands as the start command does.
/// </summary>
public abstract class Juego : IDisposable
{
    protected Juego()
    {
        PlayerPrefs.Archivo = Path.Combine(Path.GetTempPath(), "PlayerPrefs-" + Guid.NewGuid() + ".txt");
    }

    public void Dispose() => File.Delete(PlayerPrefs.Archivo);

    /// <summary>A new run of the start command with these lines; returns what it printed.</summary>
    protected static string Correr(params string[] lineas)
    {
        TextWriter consola = Console.Out;
        var salida = new StringWriter();
        Console.SetOut(salida);
        try
        {
            var reproductor = new Reproductor();
            foreach (string linea in lineas.SelectMany(l => l.Split('\n')))
            {
                if (reproductor.Terminado)
                {
                    break;
                }
                reproductor.Ejecutar(linea);
            }
        }
        finally
        {
            Console.SetOut(consola);
        }
        return salida.ToString();
    }

    /// <summary>What each show printed, in order.</summary>
    protected static string[] Pantallas(string salida) =>
        Regex.Split(salida, "(?=Main en \\(0, 0, 0\\))").Where(p => p.StartsWith("Main")).ToArray();

    /// <summary>What the last show printed.</summary>
    protected static string Pantalla(string salida) => salida.Substring(salida.LastIndexOf("Main en (0, 0, 0)", StringComparison.Ordinal));

    protected static string Nodo(float x, float y) => $"click OnClickNewNodo\nmove {x} {y}\nright";

    protected static string Arco(float x1, float y1, float x2, float y2) =>
        $"click BottonNewLineCalculadora\nmove {x1} {y1}\nright\nmove {x2} {y2}\nright";
}
