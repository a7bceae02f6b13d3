/*
 * Adds three reservation columns to the restoran.Masalar table through EF Core: a required
 * boolean, an optional text of up to 120 characters, and an optional timestamp. Down removes the
 * same three columns, so rolling back discards whatever values they hold.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

/// <summary>
/// Masalara rezervasyon alanları (Rezerve edildi mi / saat / not) eklenir.
/// </summary>
public partial class MasaRezervasyonu : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is non-nullable, so existing rows need a value; the default false fills them
        // during the migration.
        migrationBuilder.AddColumn<bool>(
            name: "RezerveMi",
            schema: "restoran",
            table: "Masalar",
            type: "boolean",
            nullable: false,
            defaultValue: false);

        migrationBuilder.AddColumn<string>(
            name: "RezerveNotu",
            schema: "restoran",
            table: "Masalar",
            type: "character varying(120)",
            maxLength: 120,
            nullable: true);

        // A PostgreSQL timestamp without time zone stores no offset.
        migrationBuilder.AddColumn<DateTime>(
            name: "RezerveSaati",
            schema: "restoran",
            table: "Masalar",
            type: "timestamp without time zone",
            nullable: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "RezerveMi",
            schema: "restoran",
            table: "Masalar");

        migrationBuilder.DropColumn(
            name: "RezerveNotu",
            schema: "restoran",
            table: "Masalar");

        migrationBuilder.DropColumn(
            name: "RezerveSaati",
            schema: "restoran",
            table: "Masalar");
    }
}
