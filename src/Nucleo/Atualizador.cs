using System.Diagnostics;

namespace Wizard.Nucleo;

public sealed class Atualizador(Produto produto, Pastas pastas, Estado estado)
{
    /// <summary>true se iniciou o instalador pendente: o processo sai.</summary>
    public bool InstalarPendenteNaAbertura(Action<string> log)
    {
        string? instalador = estado.InstaladorPendente;
        if (instalador is null) return false;
        // Cleared first, so a failed install is not retried on every start.
        estado.InstaladorPendente = null;
        estado.Salvar(pastas.ArquivoEstado);
        if (!File.Exists(instalador))
        {
            log($"instalador sumiu: {instalador}");
            return false;
        }
        log($"instalando {produto.Nome}: {instalador}");
        Process.Start(new ProcessStartInfo(instalador) { UseShellExecute = true });
        return true;
    }
}
