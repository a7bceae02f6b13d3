/*
 * Holds PostgreSQL query texts for checking roles and their endpoint codes, plus a log template.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class RolUcYetkiSabitleri
{
    /// <summary>
    /// count(*) returns bigint in PostgreSQL, so ::int casts it, and the alias "Value" is the
    /// column name EF Core's scalar SqlQuery reads; {0} must hold the normalized role name.
    /// </summary>
    public const string RolVarMiSorgusu =
        "select count(*)::int as \"Value\" from auth.\"AspNetRoles\" where \"NormalizedName\" = {0}";

    /// <summary>
    /// = any({1}) compares Code with each element of an array argument, and count(distinct) counts
    /// a repeated code once. For example, ['a','a','b'] with both codes assigned gives 2.
    /// </summary>
    public const string AtanmisKodSayisiSorgusu =
        "select count(distinct e.\"Code\")::int as \"Value\" from auth.\"AppRoleEndpoint\" x "
        + "join auth.\"AspNetRoles\" r on r.\"Id\" = x.\"RolesId\" "
        + "join auth.\"Endpoints\" e on e.\"Id\" = x.\"EndpointsId\" "
        + "where r.\"NormalizedName\" = {0} and e.\"Code\" = any({1})";

    /// <summary>
    /// This counts the codes from the array that exist at all, so it can be compared with the
    /// assigned count from the query above.
    /// </summary>
    public const string MevcutKodSayisiSorgusu =
        "select count(distinct \"Code\")::int as \"Value\" from auth.\"Endpoints\" where \"Code\" = any({0})";

    public const string AtamaAtlandiGunlugu = "Rol uç yetkileri güncel, yeniden yazılmadı: {Rol}";
}
