/*
 * Immutable record whose positional fields carry one command's parameters, with value equality
 * generated by the record.
 */
namespace PokeIdleHunt;

public sealed record ComandoWizard(
    string Wiz,
    string Email,
    string Senha,
    string Url,
    int Id,
    string ContaId,
    string Usuario,
    string ProxyId,
    string Host,
    int Porta,
    string Protocolo,
    int X,
    int Y,
    int W,
    int H,
    double Zoom,
    string Texto,
    bool AutoProxy);
