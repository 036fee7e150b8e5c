namespace PokeIdleHunt;

/// <summary>Janela principal; o título é o que Casca.TrazerOutraInstancia procura.</summary>
sealed class MainForm : Form
{
    public MainForm()
    {
        Text = Program.Produto.Nome;
        MainMenuStrip = new MenuStrip();
        MainMenuStrip.Items.Add("Reiniciar", null, (_, _) => Program.Reiniciar());
        Controls.Add(MainMenuStrip);
    }
}
