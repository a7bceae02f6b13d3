/*
 * Names a foreign key column and the table it points to.
 */
namespace Mellanex.Restoran.Persistence.Senkron;

public sealed record SenkronEbeveyni(string Kolon, string Tablo);
