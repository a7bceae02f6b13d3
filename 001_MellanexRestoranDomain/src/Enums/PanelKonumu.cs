/*
 * Two panel positions, Sol as 1 and Sag as 2; the default value zero names neither.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PanelKonumu { Sol = 1, Sag = 2 }
