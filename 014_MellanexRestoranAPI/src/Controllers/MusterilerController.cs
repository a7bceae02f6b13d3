/*
 * Handles customer administration at the fixed route api/Customers by turning each HTTP call into
 * a MediatR request and awaiting IMediator.Send. The query and command types come from the Auth
 * application's customer features. Every action wraps the handler's response in Ok, so it answers
 * 200 with that response as its body. Errors appear only in that body or as exceptions thrown by
 * the handler, which are not caught here. All six actions require the Yonetici role.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Auth.Application.Features.Commands.Customer.CreateCustomer;
using Mellanex.Auth.Application.Features.Commands.Customer.DeleteCustomer;
using Mellanex.Auth.Application.Features.Commands.Customer.UpdateCustomer;
using Mellanex.Auth.Application.Features.Queries.Customer.GetAllCustomers;
using Mellanex.Auth.Application.Features.Queries.Customer.GetAllUsersByCustomerId;
using Mellanex.Auth.Application.Features.Queries.Customer.GetCustomerById;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// The route is fixed rather than built from [controller], so renaming the class does not move the
/// endpoints.
/// </summary>
[Route("api/Customers")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MusterilerController : ControllerBase
{
    /// <summary>
    /// Every action dispatches through this mediator, and the matching handler is resolved from the
    /// request type.
    /// </summary>
    private readonly IMediator _mediator;
    public MusterilerController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The whole query request object is bound from the query string, so its properties are read
    /// from query parameters of the same names.
    /// </summary>
    [HttpGet("GetAllCustomers")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Müşteri listesi", Menu = "Customers")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> GetAllCustomers([FromQuery] GetAllCustomersQueryRequest istek)
    {
        GetAllCustomersQueryResponse response = await _mediator.Send(istek);

        return Ok(response);
    }

    /// <summary>
    /// The id is taken as a string, with no Guid parsing or format check here. It is copied into
    /// the query request as is.
    /// </summary>
    [HttpGet("GetCustomerById/{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Customers")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> GetCustomerById([FromRoute] string id)
    {
        GetCustomerByIdQueryResponse response = await _mediator.Send(new GetCustomerByIdQueryRequest()
        {
            Id = id
        });
        return Ok(response);
    }

    /// <summary>
    /// The route id is the customer's id, and the handler behind this request returns that
    /// customer's users.
    /// </summary>
    [HttpGet("GetAllUsersByCustomerId/{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kullanıcı listesi", Menu = "Customers")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> GetAllUsersByCustomerId([FromRoute] string id)
    {
        GetAllUsersByCustomerIdQueryResponse response = await _mediator.Send(new GetAllUsersByCustomerIdQueryRequest()
        {
            Id = id
        });
        return Ok(response);
    }

    /// <summary>
    /// The command object is bound from the JSON body and sent without any change.
    /// </summary>
    [HttpPost("CreateCustomer")]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Müşteri ekle", Menu = "Customers")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> CreateCustomer([FromBody] CreateCustomerCommandRequest istek)
    {
        CreateCustomerCommandResponse response = await _mediator.Send(istek);

        return Ok(response);
    }

    /// <summary>
    /// The update uses POST, and no id comes from the route. Whatever identifies the customer has
    /// to be inside the bound body.
    /// </summary>
    [HttpPost("UpdateCustomer")]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Müşteri güncelle", Menu = "Customers")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> UpdateCustomer([FromBody] UpdateCustomerCommandRequest istek)
    {
        UpdateCustomerCommandResponse response = await _mediator.Send(istek);

        return Ok(response);
    }

    /// <summary>
    /// As with the reads, the string id is wrapped in a delete command, and the handler's response
    /// is returned with Ok whatever it contains.
    /// </summary>
    [HttpDelete("RemoveCustomer/{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Müşteri sil", Menu = "Customers")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> RemoveCustomer([FromRoute] string id)
    {
        DeleteCustomerCommandResponse response = await _mediator.Send(new DeleteCustomerCommandRequest()
        {
            Id = id
        });
        return Ok(response);
    }
}
