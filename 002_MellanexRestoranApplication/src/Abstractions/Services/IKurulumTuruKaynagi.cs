using System.Threading.Tasks;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Kurulum türü ve rol bilgileri için önbellekli kaynak.</summary>
public interface IKurulumTuruKaynagi
{
    /// <summary>Beklenen kurulum türü.</summary>
    KurulumTuru? BeklenenTur { get; }

    /// <summary>Şube kurulumu mu.</summary>
    Task<bool> SubeKurulumuMuAsync();

    /// <summary>En üst rol.</summary>
    Task<PersonelRol> UstRolAsync();

    /// <summary>En üst rol bu mu.</summary>
    Task<bool> UstRolMuAsync(PersonelRol rol);

    /// <summary>Önbelleği boşalt.</summary>
    void OnbellegiTemizle();
}
