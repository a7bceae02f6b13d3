/*
 * Names the auth scheme, the socket path, the channel and access-token query parameters, and the
 * token-issued claim. It also sets a 30-second fresh-login window.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>Erişim jetonuna ilişkin çalışma zamanı sabitleri.</summary>
public static class KimlikSabitleri
{
    public const string KimlikSemasi = "Mellanex";

    /// <summary>Soket bağlantısının yolu.</summary>
    public const string SoketYolu = "/ws";

    public const string KanalParametresi = "kanal";

    public const string ErisimAnahtariParametresi = "access_token";

    /// <summary>
    /// nbf is the standard JWT not-before claim.
    /// </summary>
    public const string JetonUretimClaimi = "nbf";

    public const int TazeGirisPenceresiSn = 30;
}
