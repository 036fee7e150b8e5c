/*
 * Builds the log-folder and state-file paths from one root; Criar creates logs, and the root with
 * it.
 */
namespace Wizard.Nucleo;

/// <summary>Pasta do produto em LocalApplicationData.</summary>
public sealed class Pastas(string nome)
{
    /// <summary>
    /// If nome is absolute, Path.Combine returns it unchanged, ignoring LocalApplicationData.
    /// </summary>
    readonly string raiz = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), nome);

    public string Logs => Path.Combine(raiz, "logs");
    public string ArquivoEstado => Path.Combine(raiz, "estado.json");

    public void Criar() => Directory.CreateDirectory(Logs);
}
