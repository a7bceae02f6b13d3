namespace Mellanex.Auth.Application.Enums;

// Values enter the endpoint codes ("GET.1.Menu.Action"), so they stay fixed.
public enum ActionType
{
    Writing = 0,
    Reading = 1,
    Updating = 2,
    Deleting = 3,
    Write = 4,
    Read = 5,
    Writting = 6,
    Adding = 7,
    Action = 8,
    Update = 9,
    Delete = 10
}
