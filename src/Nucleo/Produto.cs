namespace Wizard.Nucleo;

/// <summary>Id, nome e versão do produto.</summary>
public sealed record Produto(string Id, string Nome, string Versao);
