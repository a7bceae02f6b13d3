namespace Mellanex.Auth.Application.DTOs;

// Failures come back inside the 200 body, as the controllers return every response unchanged.
public class CommandResult
{
    public bool Succeeded { get; set; }
    public string Message { get; set; }
}

public class Token
{
    public string AccessToken { get; set; }
    public DateTime Expiration { get; set; }
    public string RefreshToken { get; set; }
}

public class ListCustomer
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}

public class ListRole
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}
