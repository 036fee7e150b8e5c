using System.Text.Json;

namespace Wizard.Nucleo;

/// <summary>Estado entre aberturas: o instalador baixado pendente.</summary>
public sealed class Estado
{
    public string? InstaladorPendente { get; set; }

    /// <summary>Arquivo ausente ou ilegível dá um estado vazio.</summary>
    public static Estado Carregar(string arquivo)
    {
        try { return JsonSerializer.Deserialize<Estado>(File.ReadAllText(arquivo)) ?? new(); }
        catch (Exception e) when (e is IOException or JsonException or UnauthorizedAccessException) { return new(); }
    }

    public void Salvar(string arquivo) => File.WriteAllText(arquivo, JsonSerializer.Serialize(this));
}
