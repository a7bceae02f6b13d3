/*
 * Returns one customer's users that are not soft-deleted, ordered by user name, mapped through
 * ListUser.From, with their count. The customer id arrives as a string and is parsed before the
 * query runs.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs.User;
using AppUserEntity = Mellanex.Auth.Domain.Entities.Identity.AppUser;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Auth.Application.Features.Queries.Customer.GetAllUsersByCustomerId;

public class GetAllUsersByCustomerIdQueryRequest : IRequest<GetAllUsersByCustomerIdQueryResponse>
{
    public string Id { get; set; }
}

public class GetAllUsersByCustomerIdQueryResponse
{
    public int TotalCount { get; set; }
    public List<ListUser> Users { get; set; }
}

public class GetAllUsersByCustomerIdQueryHandler : IRequestHandler<GetAllUsersByCustomerIdQueryRequest, GetAllUsersByCustomerIdQueryResponse>
{
    private readonly UserManager<AppUserEntity> _userManager;

    public GetAllUsersByCustomerIdQueryHandler(UserManager<AppUserEntity> userManager)
    {
        _userManager = userManager;
    }

    public async Task<GetAllUsersByCustomerIdQueryResponse> Handle(GetAllUsersByCustomerIdQueryRequest request, CancellationToken cancellationToken)
    {
        // Guid.Parse throws FormatException for a malformed id, so such a request fails instead of
        // returning an empty list. A well-formed id with no users gives TotalCount 0 and an empty
        // Users list.
        Guid customerId = Guid.Parse(request.Id);
        // Whole user entities are loaded untracked. The mapping to ListUser happens in memory,
        // after ToListAsync.
        List<AppUserEntity> users = await _userManager.Users.AsNoTracking().Where(u => u.CustomerId == customerId && !u.RowIsDeleted)
            .OrderBy(u => u.UserName).ToListAsync(cancellationToken);
        return new() { TotalCount = users.Count, Users = users.Select(ListUser.From).ToList() };
    }
}
