/*
 * Lists users for display. The handler reads them untracked through UserManager, drops
 * soft-deleted rows, sorts by user name and maps each one to ListUser.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs.User;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using AppUserEntity = Mellanex.Auth.Domain.Entities.Identity.AppUser;

namespace Mellanex.Auth.Application.Features.Queries.AppUser.GetAllUsers;

public class GetAllUsersQueryRequest : IRequest<GetAllUsersQueryResponse>
{
}

public class GetAllUsersQueryResponse
{
    public int TotalCount { get; set; }
    public List<ListUser> Users { get; set; }
}

public class GetAllUsersQueryHandler : IRequestHandler<GetAllUsersQueryRequest, GetAllUsersQueryResponse>
{
    private readonly UserManager<AppUserEntity> _userManager;

    public GetAllUsersQueryHandler(UserManager<AppUserEntity> userManager)
    {
        _userManager = userManager;
    }

    public async Task<GetAllUsersQueryResponse> Handle(GetAllUsersQueryRequest request, CancellationToken cancellationToken)
    {
        // Inactive users that are not deleted still appear, and the whole set is loaded with no
        // paging.
        List<AppUserEntity> users = await _userManager.Users.AsNoTracking().Where(u => !u.RowIsDeleted).OrderBy(u => u.UserName).ToListAsync(cancellationToken);
        // TotalCount equals the number of returned rows; for example, keeping 3 users gives
        // TotalCount 3.
        return new() { TotalCount = users.Count, Users = users.Select(ListUser.From).ToList() };
    }
}
