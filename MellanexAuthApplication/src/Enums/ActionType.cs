namespace Mellanex.Auth.Application.Enums;

// Values enter the endpoint codes ("GET.1.Menu.Action"), so they stay fixed; the first four follow
// YetkiIslemAdlari's order. The other names are spellings some controllers use, kept distinct so ToString() is stable.
public enum ActionType
{
    Reading = 1,
    Writing = 2,
    Updating = 3,
    Deleting = 4,
    Read = 5,
    Write = 6,
    Adding = 8,
    Update = 9,
    Delete = 10,
    Action = 11
}
