using Wizard.Nucleo;

namespace PokeIdleHunt;

/// <summary>O `--autoteste`: confere as regras do app, sem janela e sem rede.</summary>
static class AutotesteDoApp
{
    // Unsigned JWTs with sub "a" and "b": Tokens reads only the payload.
    const string A = "h.eyJzdWIiOiJhIn0.s", B = "h.eyJzdWIiOiJiIn0.s";

    public static int Rodar()
    {
        var falhas = new List<string>();
        if (Tokens.Ler(Tokens.ParaJson((A, A))) != (A, A)) falhas.Add("ParaJson não volta igual por Ler");
        if (Tokens.Ler(Tokens.ParaJson((A, B))) is not null) falhas.Add("aceitou subs diferentes");
        falhas.ForEach(f => Log.Erro($"autoteste falhou: {f}"));
        Log.Info($"autoteste: {falhas.Count} falha(s)");
        return falhas.Count == 0 ? 0 : 1;
    }
}
