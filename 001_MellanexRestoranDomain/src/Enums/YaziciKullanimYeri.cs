namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Starts at 1, so zero is neither cashier nor kitchen.
/// </summary>
public enum YaziciKullanimYeri
{
    Kasa = 1,              // Fatura/fis yazicisi
    Mutfak = 2             // KDS yazicisi
}
