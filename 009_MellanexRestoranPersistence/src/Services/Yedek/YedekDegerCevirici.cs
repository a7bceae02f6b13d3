using NpgsqlTypes;
using System;
using System.Text.Json;

namespace Mellanex.Restoran.Persistence.Services.Yedek;

// PostgreSQL sütun türüne göre JSON değerini doğru .NET türüne sokar.
public static class YedekDegerCevirici
{
    // Boolean, sayı, tarih, bayt dizisi ve decimal JSON'da da ayrı türü korusun diye
    // kendi türüne göre yazılır; geri kalanı metin olarak alınır.
    public static void Yaz(
        System.Text.Json.Utf8JsonWriter yazici,
        object deger)
    {
        // Pattern order matters only for distinct runtime types; anything unmatched, including
        // Guid, float and DateTimeOffset, falls to the invariant-culture string branch.
        switch (deger)
        {
            case string metin:
                yazici.WriteStringValue(metin);
                break;

            case bool toggle:
                yazici.WriteBooleanValue(toggle);
                break;

            // Round-trip format keeps Kind and ticks, e.g. a UTC value is written as
            // 2024-01-05T10:00:00.0000000Z, which Oku parses back with RoundtripKind.
            case DateTime tarih:
                // "o" saat dilimi farkını da metne katar; aksi halde geri okuyunca değer kayardı.
                yazici.WriteStringValue(tarih.ToString("o", global::System.Globalization.CultureInfo.InvariantCulture));
                break;

            // Bytes go out as a Base64 string, which Oku restores for bytea columns through
            // GetBytesFromBase64.
            case byte[] ikili:
                yazici.WriteBase64StringValue(ikili);
                break;

            // Decimal is written as a JSON number without passing through double, so Oku's
            // GetDecimal gets the full scale back.
            case decimal para:
                yazici.WriteNumberValue(para);
                break;

            case double kayan:
                yazici.WriteNumberValue(kayan);
                break;

            case long uzun:
                yazici.WriteNumberValue(uzun);
                break;

            case int tam:
                yazici.WriteNumberValue(tam);
                break;

            case short kisa:
                yazici.WriteNumberValue(kisa);
                break;

            // Convert.ToString returns an empty string for null, so a null reaching here is
            // written as an empty JSON string, not JSON null.
            default:
                yazici.WriteStringValue(Convert.ToString(deger, System.Globalization.CultureInfo.InvariantCulture));
                break;
        }
    }

    // JSON değerini sütun türüne uygun .NET değerine çevirir; json/jsonb için parametre
    // türü de açıkça döndürülür. Tarihler türleri korunarak (RoundtripKind) okunur.
    public static (object Deger, NpgsqlDbType? Tur) Oku(
        JsonElement oge,
        string sutunTuru)
    {
        // Type names are matched lower-case, so "UUID" and "uuid" behave the same; a null
        // sutunTuru throws here.
        string tur = sutunTuru.ToLowerInvariant();

        // Each Get call throws if the element kind does not match, e.g. GetInt32 on a string; a
        // JSON null is not handled in any typed arm.
        return tur switch
        {
            "uuid" => (oge.GetGuid(), null),
            "boolean" => (oge.GetBoolean(), null),
            "integer" => (oge.GetInt32(), null),
            "smallint" => (oge.GetInt16(), null),
            "bigint" => (oge.GetInt64(), null),

            var t when t.StartsWith("numeric") => (oge.GetDecimal(), null),
            var t when t is "double precision" or "real" => (
                oge.ValueKind == JsonValueKind.String
                    ? double.Parse(oge.GetString()!, global::System.Globalization.CultureInfo.InvariantCulture)
                    : oge.GetDouble(),
                null),

            var t when t.StartsWith("timestamp") || t == "date" =>
                (DateTime.Parse(
                    oge.GetString()!,
                    global::System.Globalization.CultureInfo.InvariantCulture,
                    global::System.Globalization.DateTimeStyles.RoundtripKind),
                 null),

            "bytea" => (oge.GetBytesFromBase64(), null),

            // Metin olarak gelen json/jsonb değerinin türü parametreye açıkça verilir.
            "jsonb" => (oge.GetString()!, NpgsqlDbType.Jsonb),
            "json" => (oge.GetString()!, NpgsqlDbType.Json),

            // Geri kalan her şey metin olarak alınır.
            _ => (
                oge.ValueKind == JsonValueKind.String
                    ? oge.GetString()!
                    : oge.GetRawText(),
                null)
        };
    }
}
