/*
 * Appends timestamped lines to one log file per day in the folder given to Iniciar, and deletes
 * logs that have gone unwritten for more than seven days. Call Iniciar first: until then the
 * folder is empty, so writes go to the current directory.
 */
namespace Wizard.Nucleo;

/// <summary>Log em arquivo, um por dia, na pasta dada a Iniciar.</summary>
public static class Log
{
    const int DiasGuardados = 7;
    static readonly object trava = new();
    static string pasta = "";

    public static void Iniciar(string pasta) => Log.pasta = pasta;
    public static void Info(string texto) => Escrever("INFO " + texto);
    public static void Erro(string texto) => Escrever("ERRO " + texto);

    static void Escrever(string linha)
    {
        // Read once, so the file name and the line's time stamp come from the same instant, even
        // around midnight.
        var agora = DateTime.Now;
        // Crash handlers log from other threads.
        lock (trava)
            File.AppendAllText(Path.Combine(pasta, $"{agora:yyyy-MM-dd}.log"), $"{agora:HH:mm:ss} {linha}\n");
    }

    public static void ApagarAntigos()
    {
        // Age is judged by each file's last write time, not by the date in its name.
        foreach (string arquivo in Directory.GetFiles(pasta, "*.log"))
            if (File.GetLastWriteTime(arquivo) < DateTime.Now.AddDays(-DiasGuardados))
                File.Delete(arquivo);
    }
}
