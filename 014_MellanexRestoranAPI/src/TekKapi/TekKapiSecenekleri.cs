/*
 * Settings for the single-gate setup, filled from the "TekKapi" configuration section; properties
 * left unset keep these defaults.
 */
namespace Mellanex.Restoran.API.TekKapi;

public class TekKapiSecenekleri
{
    public bool Etkin { get; set; }

    public string TabanYol { get; set; } = "/mellanex";

    public string ArayuzKlasoru { get; set; } = "arayuz";

    public string VarsayilanUygulama { get; set; } = "yonetim";

    public bool YalnizMasaustu { get; set; } = true;
}
