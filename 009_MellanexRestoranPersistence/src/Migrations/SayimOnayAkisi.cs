/*
 * Extends the restoran.StokSayimlari table through an Entity Framework Core migration for
 * PostgreSQL via Npgsql. Up adds four columns and Down drops the same four, so the two methods
 * mirror each other. Three of the columns are nullable, and the fourth is a non-null uuid array
 * with a database default.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261116081639_SayimOnayAkisi")]
    public partial class SayimOnayAkisi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable with a 100-character limit, so existing rows keep null here.
            migrationBuilder.AddColumn<string>(
                name: "Ad",
                schema: "restoran",
                table: "StokSayimlari",
                type: "character varying(100)",
                maxLength: 100,
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "BitirenPersonelId",
                schema: "restoran",
                table: "StokSayimlari",
                type: "uuid",
                nullable: true);

            // A timestamp without time zone keeps no offset, so stored values carry no zone
            // information.
            migrationBuilder.AddColumn<DateTime>(
                name: "BitisTarihi",
                schema: "restoran",
                table: "StokSayimlari",
                type: "timestamp without time zone",
                nullable: true);

            // The column is NOT NULL, so the '{}' default is needed: existing rows get an empty
            // array and the column can be added without failing.
            migrationBuilder.AddColumn<List<Guid>>(
                name: "EksikKalemIdleri",
                schema: "restoran",
                table: "StokSayimlari",
                type: "uuid[]",
                nullable: false,
                defaultValueSql: "'{}'::uuid[]");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards whatever data they hold, so rolling back loses it.
            migrationBuilder.DropColumn(
                name: "Ad",
                schema: "restoran",
                table: "StokSayimlari");

            migrationBuilder.DropColumn(
                name: "BitirenPersonelId",
                schema: "restoran",
                table: "StokSayimlari");

            migrationBuilder.DropColumn(
                name: "BitisTarihi",
                schema: "restoran",
                table: "StokSayimlari");

            migrationBuilder.DropColumn(
                name: "EksikKalemIdleri",
                schema: "restoran",
                table: "StokSayimlari");
        }
    }
}
