/*
 * UI preference limits: columns 2–8 (default 4), numpad scale 80–160 (default 100), plus caps of
 * 12 personal categories and 60 category products.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class ArayuzTercihiSabitleri
{
    public const short EnAzSutun = 2;
    public const short EnCokSutun = 8;
    public const short VarsayilanSutun = 4;
    public const short EnAzNumpadOlcegi = 80;
    public const short EnCokNumpadOlcegi = 160;
    public const short VarsayilanNumpadOlcegi = 100;
    public const int EnCokKisiselKategori = 12;
    public const int EnCokKategoriUrunu = 60;
}
