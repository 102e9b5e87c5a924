using System;

/// <summary>
/// Builds the scene, calls Start, then reads one command a line until the input ends or the game
/// quits; each command is followed by one frame.
/// </summary>
public static class Programa
{
    public static void Main()
    {
        var reproductor = new Reproductor();
        string linea;
        while (!reproductor.Terminado && (linea = Console.ReadLine()) != null)
        {
            reproductor.Ejecutar(linea);
        }
    }
}
