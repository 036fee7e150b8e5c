/*
 * Parses and builds the JSON stored under the tokens key. Ler accepts the pair only when both
 * values are non-empty strings whose JWT payloads carry the same string sub claim. Malformed JSON
 * or a malformed payload yields null instead of throwing.
 */
using System.Text.Json;
using Wizard.Nucleo;

namespace PokeIdleHunt;

/// <summary>Tokens guardados em `pokeweb:tokens`, e a leitura do JWT.</summary>
public static class Tokens
{
    public const string Chave = "pokeweb:tokens";

    /// <summary>Lê `pokeweb:tokens` e devolve o par se os dois tokens tiverem o mesmo `sub`. `null` se não tiver.</summary>
    public static (string Access, string Refresh)? Ler(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            using var doc = JsonDocument.Parse(json);
            // A root that is an array or a literal is rejected.
            if (doc.RootElement.ValueKind != JsonValueKind.Object) return null;

            string access = doc.RootElement.TryGetProperty("accessToken", out var a) && a.ValueKind == JsonValueKind.String
                ? a.GetString()!
                : "";
            string refresh = doc.RootElement.TryGetProperty("refreshToken", out var r) && r.ValueKind == JsonValueKind.String
                ? r.GetString()!
                : "";
            // Missing or non-string properties became empty strings above and are rejected here.
            if (access.Length == 0 || refresh.Length == 0) return null;

            string? subAccess = Sub(access), subRefresh = Sub(refresh);
            // The null check rejects the case where neither token has a sub.
            return subAccess is not null && subAccess == subRefresh ? (access, refresh) : null;
        }
        catch (JsonException)
        {
            return null;
        }
    }

    /// <summary>Lê o `sub` do payload do JWT (não verifica a assinatura).</summary>
    static string? Sub(string jwt)
    {
        string[] partes = jwt.Split('.');
        // The payload is the middle of three dot-separated segments.
        if (partes.Length != 3) return null;
        try
        {
            using var doc = JsonDocument.Parse(Chaves.DeBase64Url(partes[1]));
            return doc.RootElement.TryGetProperty("sub", out var s) && s.ValueKind == JsonValueKind.String
                ? s.GetString()
                : null;
        }
        catch (Exception e) when (e is JsonException or FormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// The property names match the ones Ler reads back.
    /// </summary>
    public static string ParaJson((string Access, string Refresh) par) =>
        JsonSerializer.Serialize(new { accessToken = par.Access, refreshToken = par.Refresh });
}
