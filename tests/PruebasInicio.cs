/*
 * Checks the launch screen, the help and background toggles, and the two exit commands, each
 * driven by a command script passed to Correr. Hiding the help and toggling the background twice
 * must return to the wood sprite, and either exit command must end the run before the later show
 * prints anything.
 */
using Xunit;

public class PruebasInicio : Juego
{
    [Fact]
    public void LaPantallaDeInicioMuestraAyudaYCalculadoraDeFlujos()
    {
        string pantalla = Pantalla(Correr("show"));
        Assert.Contains("\n  panelAyudaInicial\n", pantalla);
        Assert.Contains("\n  ObjetosPanelCal\n", pantalla);
        Assert.Contains("\n  CalOpciones\n", pantalla);
        Assert.DoesNotContain("ObjetosPanelRetos", pantalla);
        Assert.DoesNotContain("PanelTeorico", pantalla);
        Assert.DoesNotContain("panelError", pantalla);
        Assert.Contains("ImagenReal en (0, 0, 0) sprite madera", pantalla);
        Assert.Contains("butCalFlujos <boton RGBA(0.796, 0.596, 0.000, 1.000)>", pantalla);
    }

    [Fact]
    public void OcultarAyudaYCambiarFondoDeIdaYVuelta()
    {
        string salida = Correr("click OcultarAyuda", "click CambiarFondo", "show", "click CambiarFondo", "show");
        // Cuts the output at the last "Main en", so primera keeps only the first dump, taken while
        // the background is still stars.
        string primera = salida.Substring(0, salida.LastIndexOf("Main en"));
        Assert.DoesNotContain("panelAyudaInicial", primera);
        Assert.Contains("sprite estrellas", primera);
        Assert.Contains("ImagenReal en (0, 0, 0) sprite madera", Pantalla(salida));
    }

    [Theory]
    [InlineData("key escape")]
    [InlineData("click ExitGame")]
    public void SalirTerminaAntesDeLeerMasComandos(string salir)
    {
        Assert.DoesNotContain("Main en", Correr(salir, "show"));
    }
}
