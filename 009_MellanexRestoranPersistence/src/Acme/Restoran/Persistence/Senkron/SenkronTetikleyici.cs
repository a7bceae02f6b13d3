namespace Mellanex.Restoran.Persistence.Senkron;

/// <summary>
/// Değişiklik olduğunda senkron yayıncısını beklemeden uyandıran işaret
/// kanalı. Semafor 0/1: bekleyen bir işaret varken yeni tetik birikmez.
/// </summary>
public sealed class SenkronTetikleyici
{
    private readonly SemaphoreSlim _isaret = new(0, 1);

    public void Tetikle()
    {
        // The semaphore holds at most one count, so repeated triggers fold into a single wake-up.
        if (_isaret.CurrentCount > 0)
        {
            return; // zaten bekleyen bir işaret var
        }

        try
        {
            _isaret.Release();
        }
        catch (SemaphoreFullException)
        {
            // yarış: arada biri serbest bıraktı, bu da aynı şey demek
        }
    }

    /// <returns>Süre dolmadan tetiklendi mi.</returns>
    public Task<bool> BekleAsync(TimeSpan sure, CancellationToken jeton) => _isaret.WaitAsync(sure, jeton);
}
