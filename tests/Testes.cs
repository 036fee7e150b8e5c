/*
 * xUnit tests cover token round-trips, starting and clearing the pending installer, old-log
 * cleanup, the single-instance mutex, and the --autoteste exit code. xUnit creates a new class
 * instance for each test, so every test gets its own fresh tmp folder.
 */
using System.Diagnostics;
using PokeIdleHunt;
using Wizard.Nucleo;
using Xunit;

public class Testes
{
    // Unsigned JWTs, sub "??" and "~?": base64url's '_' and '-'.
    const string A = "h.eyJzdWIiOiI_PyJ9.s", B = "h.eyJzdWIiOiJ-PyJ9.s";
    readonly string tmp = Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid()).FullName;

    [Fact]
    public void AutotesteSaiComZero()
    {
        // Needs the built Program.exe next to the test binaries; exit code 0 is the only pass
        // signal.
        var p = Process.Start(Path.Combine(AppContext.BaseDirectory, "Program.exe"), "--autoteste");
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
    }

    [Fact]
    public void TokensVoltamPorLerEParesInvalidosSaoRecusados()
    {
        Assert.Equal((A, A), Tokens.Ler(Tokens.ParaJson((A, A))));
        foreach (var par in new[] { (A, B), ("h.s", "h.s"), ("h.%.s", "h.%.s"), ("h.YQ.s", "h.YQ.s") })
            Assert.Null(Tokens.Ler(Tokens.ParaJson(par)));
        Assert.Null(Tokens.Ler("[]"));
    }

    [Fact]
    public void AtualizadorIniciaOPendenteELimpa()
    {
        // An absolute name puts the folders in tmp.
        var pastas = new Pastas(tmp);
        string instalador = tmp + "/instalar.sh";
        File.WriteAllText(instalador, "#!/bin/sh\ntouch $0.ok");
        Process.Start("chmod", "+x " + instalador).WaitForExit();
        // An existing installer returns true and a missing one returns false, but both must clear
        // the pending entry.
        foreach (string pendente in new[] { instalador, "sumiu" })
        {
            new Estado { InstaladorPendente = pendente }.Salvar(pastas.ArquivoEstado);
            Assert.Equal(pendente == instalador, new Atualizador(new("t", "T", "1"), pastas, Estado.Carregar(pastas.ArquivoEstado)).InstalarPendenteNaAbertura(_ => { }));
            Assert.Null(Estado.Carregar(pastas.ArquivoEstado).InstaladorPendente);
        }
        // Process.Start does not wait, so poll up to five seconds for the marker file the script
        // writes.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(instalador + ".ok"), 5000));
    }

    [Fact]
    public void ApagarAntigosGuardaOsDeHoje()
    {
        Log.Iniciar(tmp);
        Log.Info("hoje");
        File.WriteAllText(tmp + "/velho.log", "");
        // Backdated eight days; after cleanup only one file may remain, today's log.
        File.SetLastWriteTime(tmp + "/velho.log", DateTime.Now.AddDays(-8));
        Log.ApagarAntigos();
        Assert.Single(Directory.GetFiles(tmp));
    }

    [Fact]
    public void SegundaInstanciaUnicaDaNull()
    {
        using var primeira = Casca.InstanciaUnica(A);
        Assert.NotNull(primeira);
        // The same thread already owns the mutex, yet the name exists, so the second call still
        // returns null.
        Assert.Null(Casca.InstanciaUnica(A));
    }
}
