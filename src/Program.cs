/*
 * Starts the desktop app by preparing folders, logging and the HTTP identity, then either runs a
 * self-test or enforces a single running instance. It checks for the WebView2 runtime and lets the
 * updater install a pending update before any window opens. It then hooks up crash handling and
 * runs MainForm. The instance mutex lives in a static field so Reiniciar can release it before
 * restarting.
 */
using System.Threading;
using Wizard.Nucleo;

namespace PokeIdleHunt;

static class Program
{
    public static readonly Produto Produto = new("pokeidle", "WizardPIW", VersaoDoAssembly());
    public static readonly Pastas Pastas = new(Produto.Nome);

    static Mutex? unico;

    [STAThread]
    static int Main(string[] args)
    {
        Pastas.Criar();
        // Folders must exist first because logging writes into Pastas.Logs.
        Log.Iniciar(Pastas.Logs);
        Log.ApagarAntigos();
        Http.Identificar(Produto);

        // The self-test runs before the instance check, so it works while a window is already
        // open.
        if (args.Contains("--autoteste"))
            return AutotesteDoApp.Rodar();

        unico = Casca.InstanciaUnica(Produto.Nome);
        // Null means another instance holds the name, so that instance is brought forward and this
        // one exits with 0.
        if (unico is null)
        {
            Casca.TrazerOutraInstancia(Produto.Nome);
            return 0;
        }

        try
        {
            // The result is discarded; the call only serves to throw when the runtime is absent,
            // which exits with code 1.
            _ = Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
        }
        catch (Microsoft.Web.WebView2.Core.WebView2RuntimeNotFoundException)
        {
            MessageBox.Show(
                "O WizardPIW precisa do WebView2 Runtime da Microsoft.\n" +
                "Baixe em https://developer.microsoft.com/microsoft-edge/webview2/ e abra o WizardPIW de novo.",
                Produto.Nome, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return 1;
        }

        var atualizador = new Atualizador(Produto, Pastas, Estado.Carregar(Pastas.ArquivoEstado));
        if (atualizador.InstalarPendenteNaAbertura(Log.Info))
        {
            // The mutex is released before exiting.
            unico.Dispose();
            return 0;
        }

        Casca.RegistrarCrash(Log.Erro);
        Application.ThreadException += (_, e) => Log.Erro($"excecao na UI: {e.Exception}");
        // Exceptions on the UI thread go to the ThreadException handler above instead of ending
        // the process.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        Casca.ManterAcordado(true);
        Log.Info($"{Produto.Nome} {Produto.Versao} aberto");

        ApplicationConfiguration.Initialize();
        Application.Run(new MainForm());

        Casca.ManterAcordado(false);
        return 0;
    }

    public static void Reiniciar()
    {
        // Releasing the mutex first lets the restarted process acquire it.
        unico?.Dispose();
        unico = null;
        Application.Restart();
    }

    static string VersaoDoAssembly()
    {
        var v = typeof(Program).Assembly.GetName().Version ?? new Version(0, 0, 0);
        return $"{v.Major}.{v.Minor}.{v.Build}";
    }
}
