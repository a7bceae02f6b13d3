/*
 * Pairs a user id with a customer id, both kept as strings.
 */
namespace Mellanex.Auth.Application.DTOs;

public class ClaimUserDataDto
{
    public string UserId { get; set; }
    public string CustomerId { get; set; }
}
