using System.Text;

namespace Wizard.Nucleo;

public static class Chaves
{
    /// <summary>Base64url sem padding para texto UTF-8; entrada inválida lança FormatException.</summary>
    public static string DeBase64Url(string texto)
    {
        string b64 = texto.Replace('-', '+').Replace('_', '/');
        return Encoding.UTF8.GetString(Convert.FromBase64String(b64 + new string('=', (4 - b64.Length % 4) % 4)));
    }
}
