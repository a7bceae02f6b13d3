namespace Mellanex.Restoran.API.Controllers;

/// <summary>Hata gövdesi (IstemciSurumController).</summary>
public record ErrorResponse(string Message);
