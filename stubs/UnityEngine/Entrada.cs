// Stand-in for the Unity engine: input, log, saved preferences and the application. The host
// (example/) sets the input of each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Event
    {
        public static Event current { get; set; } = new Event();

        public int button;
        public int clickCount;
        public Vector2 mousePosition;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }

        /// <summary>Set by the host in the frame the left button is let go.</summary>
        public static bool BotonIzquierdoSoltado { get; set; }

        /// <summary>Set by the host in the frame a key is pressed.</summary>
        public static string TeclaPulsada { get; set; }

        public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && BotonIzquierdoSoltado;

        public static bool GetKey(string name) => name == TeclaPulsada;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Read by the host, which ends the program after the frame.</summary>
        public static bool SalidaPedida { get; set; }

        public static void Quit() => SalidaPedida = true;
    }

    /// <summary>Kept in a file, one "key=value" a line, so that values survive a restart.</summary>
    public static class PlayerPrefs
    {
        static string archivo = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> valores;

        public static string Archivo
        {
            get => archivo;
            set { archivo = value; valores = null; }
        }

        static Dictionary<string, int> Valores => valores ??= File.Exists(archivo)
            ? File.ReadAllLines(archivo).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Valores.TryGetValue(key, out int valor) ? valor : 0;

        public static void SetInt(string key, int value)
        {
            Valores[key] = value;
            File.WriteAllLines(archivo, Valores.Select(p => p.Key + "=" + p.Value));
        }
    }
}
