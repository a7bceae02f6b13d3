/*
 * Turns an activation key text into a license result. The text after the RBX1- prefix is read as
 * Base32, and the last 64 bytes are taken as an Ed25519 signature over the rest. Only after that
 * signature checks out is the body unscrambled in place and parsed. Parsing checks a magic prefix,
 * a per-version length rule, a fixed FNV-1a product hash and the expiry day. For versions 4 to 9
 * it then walks variable-length identity fields with one shared cursor that each reader advances,
 * stopping at the first reader that returns false.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Mellanex.Lisans.Cekirdek;

/// <summary>
/// Masaüstü Activation Key kodunu çözen ve Ed25519 imzasını doğrulayan salt okunur çözücü.
/// </summary>
public static class LisansAnahtarCozucu
{
    private const int ImzaUzunlugu = 64;
    private const int MagicUzunlugu = 4;
    /// <summary>
    /// Header offsets after unscrambling: version at 4, expiry day at 7, product hash at 9, then
    /// one byte each for modules (13), devices (14), users (15), branches (16) and waiters (17), so
    /// variable fields start at 18.
    /// </summary>
    private const int SurumKonumu = MagicUzunlugu;
    private const int BitisGunKonumu = SurumKonumu + 3;
    private const int UrunHashKonumu = BitisGunKonumu + 2;
    private const int ModullerKonumu = UrunHashKonumu + 4;
    private const int CihazKonumu = ModullerKonumu + 1;
    private const int KullaniciKonumu = CihazKonumu + 1;
    private const int SubeKonumu = KullaniciKonumu + 1;
    private const int GarsonKonumu = SubeKonumu + 1;
    private const int SabitAlanUzunlugu = GarsonKonumu + 1;
    private const int NonceUzunlugu = 8;
    private const byte SurumDokuz = 9;
    private const byte SurumSekiz = 8;
    private const byte SurumYedi = 7;
    private const byte SurumAlti = 6;
    private const byte SurumBes = 5;
    private const byte SurumDort = 4;
    private const byte SurumUc = 3;
    private const byte SurumIki = 2;
    private const byte SurumBir = 1;
    /// <summary>
    /// Bodies for versions 1, 2 and 3 must be exactly 21, 25 and 26 bytes; versions 4 to 9 only
    /// need more than 26.
    /// </summary>
    private const int SurumBirUzunlugu = 21;
    private const int SurumIkiUzunlugu = SurumBirUzunlugu + 4;
    private const int SurumUcUzunlugu = SurumIkiUzunlugu + 1;
    private const int EnCokGovdeUzunlugu = 1024;
    /// <summary>
    /// Body byte i is XORed with (0x5A + 7*i) &amp; 0xFF, so byte 0 uses 0x5A and byte 30 uses 300
    /// &amp; 0xFF = 44.
    /// </summary>
    private const int SboxTabani = 0x5A; // 90
    private const int SboxAdimi = 7;
    private const int BitGrubu = 5;
    private const int BaytBitSayisi = 8;
    /// <summary>
    /// 32-bit FNV-1a offset basis and prime; the uint multiply wraps modulo 2^32.
    /// </summary>
    private const uint FnvBaslangicDegeri = 0x811c9dc5; // 2166136261
    private const uint FnvCarpani = 0x01000193; // 16777619
    
    /// <summary>
    /// Format, signature, content and expiry failures come back as an invalid result carrying a
    /// message rather than an exception.
    /// </summary>
    public static LisansCozumu Coz(string keyMetni,string?acikAnahtarHex=null)
    {
        if(string.IsNullOrWhiteSpace(keyMetni))return new LisansCozumu(false,null,"Lisans keyi bulunamadi");
        var karisik=KeyMetniniCoz(keyMetni.Trim());
        // A null decode falls back to length 0 and fails the 21-byte minimum; a 90-byte decode
        // leaves a 26-byte body.
        var govdeUzunlugu=karisik?.Length-ImzaUzunlugu??0;
        if(karisik is null||govdeUzunlugu<SurumBirUzunlugu||govdeUzunlugu>EnCokGovdeUzunlugu)
            return new LisansCozumu(false,null,"Lisans formati hatali");
        // Array ranges copy, so unscrambling payload leaves the signed bytes alone; the signature
        // is checked over the still-scrambled body.
        var payload=karisik[..govdeUzunlugu];var imza=karisik[govdeUzunlugu..];
        if(!ImzaGecerliMi(payload,imza,acikAnahtarHex))return new LisansCozumu(false,null,"Lisans imzasi gecersiz");
        KaristirmayiGeriAl(payload);return IcerigiDegerlendir(payload);
    }

    private static byte[]? KeyMetniniCoz(string keyMetni)
    {
        if(!keyMetni.StartsWith("RBX1-",StringComparison.Ordinal))return null;
        // Dashes are dropped wherever they appear, so grouping of the key text does not matter.
        return Base32Coz(keyMetni["RBX1-".Length..].Replace("-",string.Empty));
    }

    /// <summary>
    /// Reads 5 bits per character from a 32-symbol alphabet and emits a byte whenever 8 bits are
    /// pending; leftover bits under 8 at the end are dropped, and any character outside the
    /// alphabet gives null.
    /// </summary>
    private static byte[]? Base32Coz(string metin)
    {
        var sonuc=new List<byte>();int akümülator=0,bitSayisi=0;
        foreach(var karakter in metin)
        {
            var deger="ABCDEFGHJKLMNPQRSTUVWXYZ23456789".IndexOf(karakter);if(deger<0)return null;
            akümülator=(akümülator<<5)|deger;bitSayisi+=5;
            // Only the low bitSayisi+8 bits are read, so bits shifted past the top of the int do
            // not matter. Example: "AC" gives 0 then 2, 10 bits pending, one byte (2>>2)&0xFF = 0,
            // and 2 bits discarded.
            if(bitSayisi>=8){bitSayisi-=8;sonuc.Add((byte)((akümülator>>bitSayisi)&0xFF));}
        }
        return sonuc.ToArray();
    }

    private static bool ImzaGecerliMi(byte[] karisik,byte[] imza,string?acikAnahtarHex)
    {
        // A blank acikAnahtarHex falls back to the built-in key; Convert.FromHexString throws on
        // non-hex or odd-length text, so that case escapes as an exception.
        var anahtar=new Org.BouncyCastle.Crypto.Parameters.Ed25519PublicKeyParameters(Convert.FromHexString(string.IsNullOrWhiteSpace(acikAnahtarHex)?"881d03a1c23f01d1e2f1aefb0c4bd16c7a2cf08612b143e591ead583e52ef7d7":acikAnahtarHex),0);
        var dogrulayici=new Org.BouncyCastle.Crypto.Signers.Ed25519Signer();dogrulayici.Init(false,anahtar);
        dogrulayici.BlockUpdate(karisik,0,karisik.Length);return dogrulayici.VerifySignature(imza);
    }

    private static void KaristirmayiGeriAl(byte[] baytlar)
    {
        // Walking backwards means baytlar[i-1] is still the stored byte when it is XORed into
        // baytlar[i]. The reversal and the position mask must then run in this order.
        for(var i=baytlar.Length-1;i>=1;i--)baytlar[i]^=baytlar[i-1];Array.Reverse(baytlar);
        for(var i=0;i<baytlar.Length;i++)baytlar[i]^=(byte)((SboxTabani+(i*SboxAdimi))&0xFF);
    }

    private static LisansCozumu IcerigiDegerlendir(byte[] payload)
    {
        if(!IcerikTutarliMi(payload))return new LisansCozumu(false,null,"Lisans icerigi hatali");
        // Little-endian day count since the Unix epoch, so at most 65535 days; a key expiring
        // today is still accepted because only dates are compared.
        var gun=BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(BitisGunKonumu));var bitis=DateTime.UnixEpoch.AddDays(gun);
        if(bitis.Date<DateTime.UtcNow.Date)return new LisansCozumu(false,bitis,"Lisans suresi dolmus");
        var surum=payload[SurumKonumu];
        // Version 1 carries only the fixed header, so it skips all count and identity fields.
        if(surum==SurumBir)return new LisansCozumu(true,bitis,null,0,true);

        var kimlikGecerli=surum is SurumDort or SurumBes or SurumAlti or SurumYedi or SurumSekiz or SurumDokuz;
        // Versions 2 and 3 take Bos, which passes with every identity field null.
        var kimlik=kimlikGecerli?KimlikAlaniniCoz(payload,surum):KimlikAlani.Bos;
        if(!kimlik.GecerliMi)return new LisansCozumu(false,bitis,"Lisans icerigi hatali");
        const bool UrunHashGecerliMi=true;
        // Byte 17 is reported as the waiter count except for version 2, where 0 is used.
        return new LisansCozumu(UrunHashGecerliMi,bitis,null,payload[ModullerKonumu],false,
            payload[CihazKonumu],payload[KullaniciKonumu],payload[SubeKonumu],
            surum==SurumIki?0:payload[GarsonKonumu],kimlik.IsletmeSlug,kimlik.SubeSluglari,kimlik.IsletmeNo,kimlik.CihazKotalari,kimlik.ModulSeviyeleri,kimlik.ModulOzellikleri,kimlik.MerkezIsletmeNo,kimlik.SubeYonetimiIzni,surum);
    }

    private static bool IcerikTutarliMi(byte[] payload)
    {
        // Runs after unscrambling, so a wrong mask or order shows up here as a magic mismatch.
        if(!payload.AsSpan(0,MagicUzunlugu).SequenceEqual(Encoding.ASCII.GetBytes("RBX1")))return false;
        if(!UzunlukTutarliMi(payload[SurumKonumu],payload.Length))return false;
        var urunHashi=BinaryPrimitives.ReadUInt32LittleEndian(payload.AsSpan(UrunHashKonumu));return urunHashi==FnvHesapla("MELLANEX-RESTORAN");
    }

    /// <summary>
    /// Any version byte outside 1 to 9 fails, which also keeps IcerigiDegerlendir from seeing
    /// unknown versions.
    /// </summary>
    private static bool UzunlukTutarliMi(byte surum,int uzunluk)=>surum switch
    {SurumBir=>uzunluk==SurumBirUzunlugu,SurumIki=>uzunluk==SurumIkiUzunlugu,SurumUc=>uzunluk==SurumUcUzunlugu,SurumDort or SurumBes or SurumAlti or SurumYedi or SurumSekiz or SurumDokuz=>uzunluk>SurumUcUzunlugu,_=>false};

    private static KimlikAlani KimlikAlaniniCoz(byte[] payload,byte surum)
    {
        // Read order is branch code (v5+), business slug, branch slugs, device quotas (v6+),
        // module levels (v7+), module features (v8+), central field (v9), then exactly 8 trailing
        // nonce bytes. The branch code is stored as IsletmeNo.
        var imlec=SabitAlanUzunlugu;string?subeKodu=null;
        if(surum is SurumBes or SurumAlti or SurumYedi or SurumSekiz or SurumDokuz)
        {
            if(!MetinOku(payload,ref imlec,SubeKonumu,out var alanSubeKodu)||alanSubeKodu.Length==0)
                return KimlikAlani.Hatali;
            subeKodu=alanSubeKodu;
        }
        if(!SlugOku(payload,ref imlec,out var isletmeSlug)||isletmeSlug.Length==0)return KimlikAlani.Hatali;
        if(imlec>=payload.Length)return KimlikAlani.Hatali;
        // At most 32 branch slugs, each non-empty and at most 24 characters.
        var subeSayisi=payload[imlec++];if(subeSayisi>32)return KimlikAlani.Hatali;
        var subeler=new List<string>(subeSayisi);
        for(var i=0;i<subeSayisi;i++)
        {
            if(!SlugOku(payload,ref imlec,out var subeSlug)||subeSlug.Length==0)return KimlikAlani.Hatali;
            subeler.Add(subeSlug);
        }
        var cihazKotalari=new Dictionary<byte,int>();
        // The is-pattern binds before &&, so the read runs only for the listed versions.
        if(surum is SurumAlti or SurumYedi or SurumSekiz or SurumDokuz && !CihazKotalariniOku(payload,ref imlec,cihazKotalari))return KimlikAlani.Hatali;
        var modulSeviyeleri=new Dictionary<byte,byte>();
        if(surum is SurumYedi or SurumSekiz or SurumDokuz && !ModulSeviyeleriniOku(payload,ref imlec,modulSeviyeleri))return KimlikAlani.Hatali;
        var modulOzellikleri=new Dictionary<byte,byte[]>();
        if(surum is SurumSekiz or SurumDokuz && !ModulOzellikleriniOku(payload,ref imlec,modulOzellikleri))return KimlikAlani.Hatali;
        var merkez=new MerkezAlani(null,false);
        if(surum==SurumDokuz&&!MerkezAlaniniOku(payload,ref imlec,out merkez))return KimlikAlani.Hatali;
        // Any byte count other than 8 left after the last field, too few or too many, rejects the
        // whole key.
        return payload.Length-imlec==NonceUzunlugu
            ?new KimlikAlani(true,isletmeSlug,subeler,subeKodu,cihazKotalari,modulSeviyeleri,modulOzellikleri,merkez.MerkezIsletmeNo,merkez.Izin)
            :KimlikAlani.Hatali;
    }

    private static bool MerkezAlaniniOku(byte[] payload,ref int imlec,out MerkezAlani alan)
    {
        alan=new MerkezAlani(null,false);
        if(!MetinOku(payload,ref imlec,SubeKonumu,out var merkezIsletmeNo))return false;
        if(imlec>=payload.Length)return false;
        var izin=payload[imlec];imlec++;
        if(izin>1)return false;
        // An empty central number becomes null; the permission byte must be 0 or 1.
        alan=new MerkezAlani(merkezIsletmeNo.Length==0?null:merkezIsletmeNo,izin==1);
        return true;
    }

    private static bool ModulOzellikleriniOku(byte[] payload,ref int imlec,Dictionary<byte,byte[]> ozellikler)
    {
        if(imlec>=payload.Length)return false;
        // Up to 8 entries of module id, length (at most 32) and value bytes; a repeated module id
        // keeps the last value.
        var sayi=payload[imlec];imlec++;if(sayi>8)return false;
        for(var i=0;i<sayi;i++)
        {
            // Both the id and length bytes must lie inside the payload before either is read.
            if(imlec+1>=payload.Length)return false;
            var modul=payload[imlec];var uzunluk=payload[imlec+1];imlec+=2;
            if(modul==0||uzunluk>32||imlec+uzunluk>payload.Length)return false;
            var deger=new byte[uzunluk];Array.Copy(payload,imlec,deger,0,uzunluk);imlec+=uzunluk;
            ozellikler[modul]=deger;
        }
        return true;
    }

    private static bool ModulSeviyeleriniOku(byte[] payload,ref int imlec,Dictionary<byte,byte> seviyeler)
    {
        if(imlec>=payload.Length)return false;
        var sayi=payload[imlec];imlec++;if(sayi>8)return false;
        for(var i=0;i<sayi;i++)
        {
            if(imlec+1>=payload.Length)return false;
            var modul=payload[imlec];var seviye=payload[imlec+1];imlec+=2;
            // Levels outside 1 to 3 or a zero module id reject the key; a repeated id overwrites
            // the earlier level.
            if(modul==0||seviye<1||seviye>3)return false;
            seviyeler[modul]=seviye;
        }
        return true;
    }

    private static bool CihazKotalariniOku(byte[] payload,ref int imlec,Dictionary<byte,int> kotalar)
    {
        if(imlec>=payload.Length)return false;
        // The entry cap is SubeKonumu, which is 16; each quota is one byte, so 0 to 255, and a
        // repeated type keeps the last count.
        var sayi=payload[imlec];imlec++;if(sayi>SubeKonumu)return false;
        for(var i=0;i<sayi;i++)
        {
            if(imlec+1>=payload.Length)return false;
            var tur=payload[imlec];var adet=payload[imlec+1];imlec+=2;
            if(tur==0)return false;
            kotalar[tur]=adet;
        }
        return true;
    }

    private static bool SlugOku(byte[] payload,ref int imlec,out string slug)=>MetinOku(payload,ref imlec,24,out slug);

    /// <summary>
    /// Reads one length byte, then that many ASCII bytes. The cursor may already have moved when
    /// this fails, but every caller abandons the parse then.
    /// </summary>
    private static bool MetinOku(byte[] payload,ref int imlec,int enCokUzunluk,out string metin)
    {
        metin=string.Empty;
        if(imlec>=payload.Length)return false;
        var uzunluk=payload[imlec];imlec++;
        if(uzunluk>enCokUzunluk||imlec+uzunluk>payload.Length)return false;
        // Bytes above 0x7F decode to '?' with Encoding.ASCII.
        metin=Encoding.ASCII.GetString(payload,imlec,uzunluk);imlec+=uzunluk;return true;
    }

    private static uint FnvHesapla(string metin)
    {
        var hash=FnvBaslangicDegeri;
        // XOR before multiply is the FNV-1a order; swapping the two gives a different hash and
        // every key would fail.
        foreach(var bayt in Encoding.ASCII.GetBytes(metin)){hash^=bayt;hash*=FnvCarpani;}
        return hash;
    }

    /// <summary>
    /// GecerliMi separates an accepted identity (possibly all null, as in Bos) from Hatali.
    /// </summary>
    private readonly record struct KimlikAlani(
        bool GecerliMi,
        string? IsletmeSlug,
        IReadOnlyList<string>? SubeSluglari,
        string? IsletmeNo=null,
        IReadOnlyDictionary<byte,int>? CihazKotalari=null,
        IReadOnlyDictionary<byte,byte>? ModulSeviyeleri=null,
        IReadOnlyDictionary<byte,byte[]>? ModulOzellikleri=null,
        string? MerkezIsletmeNo=null,
        bool SubeYonetimiIzni=false
    )
    {
        public static KimlikAlani Bos=>new(true,null,null,null,null,null,null,null,false);
        public static KimlikAlani Hatali=>new(false,null,null,null,null,null,null,null,false);
    }

    private readonly record struct MerkezAlani(
        string? MerkezIsletmeNo,
        bool Izin
    );
}
