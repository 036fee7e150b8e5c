using System.Runtime.InteropServices;

namespace Wizard.Nucleo;

public static class Casca
{
    /// <summary>Mutex nomeado deste processo, ou null se outro já o tem.</summary>
    public static Mutex? InstanciaUnica(string nome)
    {
        var mutex = new Mutex(true, nome, out bool criado);
        if (criado) return mutex;
        mutex.Dispose();
        return null;
    }

    [DllImport("user32.dll")] static extern IntPtr FindWindow(string? classe, string titulo);
    [DllImport("user32.dll")] static extern bool ShowWindow(IntPtr janela, int comando);
    [DllImport("user32.dll")] static extern bool SetForegroundWindow(IntPtr janela);
    [DllImport("kernel32.dll")] static extern uint SetThreadExecutionState(uint estado);

    /// <summary>Restaura a janela de título `nome` e a traz para a frente.</summary>
    public static void TrazerOutraInstancia(string nome)
    {
        IntPtr janela = FindWindow(null, nome);
        ShowWindow(janela, 9); // SW_RESTORE
        SetForegroundWindow(janela);
    }

    public static void RegistrarCrash(Action<string> log) =>
        AppDomain.CurrentDomain.UnhandledException += (_, e) => log($"crash: {e.ExceptionObject}");

    /// <summary>Ligado, o sistema não dorme (ES_SYSTEM_REQUIRED). Fora do Windows, sem kernel32, nada faz.</summary>
    public static void ManterAcordado(bool ligado)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            SetThreadExecutionState(ligado ? 0x80000001u : 0x80000000u);
    }
}
