namespace PokeIdleHunt;

/// <summary>Em net48 nada gera esta classe: faz o que a gerada faz ali.</summary>
static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
