/*
 * Immutable value record of four required settings plus an optional Sablon that defaults to null.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrMenuTemasi(string VurguRengi, bool KoyuVarsayilan, string LogoYaniMetni, string SekmeBasligi, string? Sablon = null);
