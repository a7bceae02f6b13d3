using Npgsql;
using System;

namespace Mellanex.Restoran.Persistence.Services.Yedek;

// Yedekleme işlemlerinin paylaştığı bağlantı, işlem, şube ve merkez bilgisi.
public record YedekBaglami(
    NpgsqlConnection Baglanti,
    NpgsqlTransaction Islem,
    Guid SubeId,
    bool MerkezMi);
