namespace Mellanex.Restoran.Application;

/// <summary>Tek bir değer taşıyan yanıt gövdesi (ör. lisans reddinde mesaj).</summary>
public class MellanexBaseResponse<T>(T data)
{
    public T Data { get; set; } = data;
}
