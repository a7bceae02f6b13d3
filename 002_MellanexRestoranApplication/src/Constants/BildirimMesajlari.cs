/*
 * Push notification texts: log templates for a disabled or failing service, title and body pairs
 * for new QR orders, delivery assignment, waiter calls and bill requests, and two helper strings.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class BildirimMesajlari
{
    public const string ServisKapali = "Push bildirim servisi yapılandırılmadığı için bildirim gönderilmedi";
    public const string GonderimBasarisiz = "Push bildirimi gönderilemedi: {Neden}";
    public const string JetonAlinamadi = "Firebase erişim jetonu alınamadı: {Neden}";

    public const string YeniQrSiparisiBasligi = "Yeni QR siparişi";
    /// <summary>
    /// Bodies use a positional {0} and so need string.Format with one argument; the log lines above
    /// use named placeholders such as {Neden} instead.
    /// </summary>
    public const string YeniQrSiparisiGovdesi = "{0} için sipariş geldi, POS ekranından onaylayın.";

    public const string TeslimatAtandiBasligi = "Yeni teslimat";
    public const string TeslimatAtandiGovdesi = "{0} adresine teslimat size atandı.";

    public const string GarsonCagrisiBasligi = "Garson çağrısı";
    public const string GarsonCagrisiGovdesi = "{0} garson çağırıyor.";

    public const string HesapIstendiBasligi = "Hesap istendi";
    public const string HesapIstendiGovdesi = "{0} hesap istiyor.";

    public const string CagriMasaBilinmiyor = "Bir masa";
    public const string CihazJetonuBos = "Cihaz jetonu boş olamaz.";
}
