/*
 * Keeps one shared HttpClient, and Identificar appends a name/version token to its User-Agent
 * header.
 */
using System.Net.Http;

namespace Wizard.Nucleo;

/// <summary>O único HttpClient do produto.</summary>
public static class Http
{
    public static readonly HttpClient Cliente = new();

    public static void Identificar(Produto produto) =>
        Cliente.DefaultRequestHeaders.UserAgent.ParseAdd($"{produto.Nome}/{produto.Versao}");
}
