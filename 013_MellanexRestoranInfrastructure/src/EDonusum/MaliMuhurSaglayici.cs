/*
 * Supplies RSA signing for the e-document flow using BouncyCastle. The constructor creates a fresh
 * 2048-bit key pair, so each instance holds its own key, and its signatures verify only against
 * that instance's public key. Imzala signs the given bytes with SHA-256 and RSA, and
 * AcikAnahtarBase64 exposes the matching public key as Base64 of its DER-encoded
 * SubjectPublicKeyInfo.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Mellanex.Restoran.Application.Abstractions.EDonusum;

namespace Mellanex.Restoran.Infrastructure.EDonusum;

public class MaliMuhurSaglayici : IMaliMuhurSaglayici
{
    private const string ImzaAlgoritmasi = "SHA-256withRSA";
    private const int AnahtarUzunlugu = 2048;
    private readonly AsymmetricCipherKeyPair _anahtarCifti;

    public MaliMuhurSaglayici()
    {
        var uretici = new RsaKeyPairGenerator();
        uretici.Init(new KeyGenerationParameters(new SecureRandom(), AnahtarUzunlugu));
        _anahtarCifti = uretici.GenerateKeyPair();
    }

    /// <summary>
    /// Always true, because the key pair already exists once the constructor has finished.
    /// </summary>
    public bool Hazir => true;

    public byte[] Imzala(byte[] veri)
    {
        var imzaci = SignerUtilities.GetSigner(ImzaAlgoritmasi);
        imzaci.Init(forSigning: true, _anahtarCifti.Private);
        imzaci.BlockUpdate(veri, 0, veri.Length);
        return imzaci.GenerateSignature();
    }

    public string AcikAnahtarBase64
    {
        get
        {
            var bilgi = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(_anahtarCifti.Public);
            return Convert.ToBase64String(bilgi.GetDerEncoded());
        }
    }
}
