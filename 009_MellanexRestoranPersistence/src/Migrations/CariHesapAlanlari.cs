/*
 * Extends the restoran.Cariler table with nine extra columns and two indexes when applied, and
 * removes them again when rolled back. Up adds three non-nullable numeric columns with a default
 * of zero, plus six nullable text columns with length limits. It then builds a filtered unique
 * index on Kod and a plain index on VergiNo. Down undoes this by dropping the indexes before the
 * columns they cover.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260914212107_CariHesapAlanlari")]
    public partial class CariHesapAlanlari : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This column is non-nullable, so the default of 0 fills every existing row. The
            // numeric(18,2) type keeps two decimal places, so PostgreSQL stores 1234.567 as
            // 1234.57.
            migrationBuilder.AddColumn<decimal>(
                name: "AcilisBakiyesi",
                schema: "restoran",
                table: "Cariler",
                type: "numeric(18,2)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            // Nullable text columns need no default, so existing rows simply get NULL. PostgreSQL
            // rejects a value longer than the varchar limit instead of cutting it short.
            migrationBuilder.AddColumn<string>(
                name: "Eposta",
                schema: "restoran",
                table: "Cariler",
                type: "character varying(150)",
                maxLength: 150,
                nullable: true);

            // Kod stays nullable here, and its uniqueness comes only from the filtered index
            // created below.
            migrationBuilder.AddColumn<string>(
                name: "Kod",
                schema: "restoran",
                table: "Cariler",
                type: "character varying(30)",
                maxLength: 30,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Notlar",
                schema: "restoran",
                table: "Cariler",
                type: "character varying(1000)",
                maxLength: 1000,
                nullable: true);

            migrationBuilder.AddColumn<decimal>(
                name: "RiskLimiti",
                schema: "restoran",
                table: "Cariler",
                type: "numeric(18,2)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            // A smallint holds -32768 to 32767, and existing rows start at 0.
            migrationBuilder.AddColumn<short>(
                name: "VadeGunu",
                schema: "restoran",
                table: "Cariler",
                type: "smallint",
                nullable: false,
                defaultValue: (short)0);

            migrationBuilder.AddColumn<string>(
                name: "VergiDairesi",
                schema: "restoran",
                table: "Cariler",
                type: "character varying(120)",
                maxLength: 120,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "VergiNo",
                schema: "restoran",
                table: "Cariler",
                type: "character varying(20)",
                maxLength: 20,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Yetkili",
                schema: "restoran",
                table: "Cariler",
                type: "character varying(120)",
                maxLength: 120,
                nullable: true);

            // Uniqueness only counts rows where Kod is set and RowIsDeleted is false. So any
            // number of rows may lack a code, and a soft-deleted row's code can be reused. The
            // names are quoted because PostgreSQL folds unquoted identifiers to lower case. This
            // step needs a RowIsDeleted column to already exist on the table.
            migrationBuilder.CreateIndex(
                name: "IX_Cariler_Kod",
                schema: "restoran",
                table: "Cariler",
                column: "Kod",
                unique: true,
                filter: "\"Kod\" IS NOT NULL AND \"RowIsDeleted\" = false");

            // A non-unique index, so several rows may share a VergiNo; it only speeds up lookups
            // by that column.
            migrationBuilder.CreateIndex(
                name: "IX_Cariler_VergiNo",
                schema: "restoran",
                table: "Cariler",
                column: "VergiNo");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Indexes are dropped first, because PostgreSQL removes an index along with its
            // column, and a later DropIndex would then fail.
            migrationBuilder.DropIndex(
                name: "IX_Cariler_Kod",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropIndex(
                name: "IX_Cariler_VergiNo",
                schema: "restoran",
                table: "Cariler");

            // Dropping a column discards its data, so rolling back and reapplying brings back the
            // defaults, not the earlier values.
            migrationBuilder.DropColumn(
                name: "AcilisBakiyesi",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "Eposta",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "Kod",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "Notlar",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "RiskLimiti",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "VadeGunu",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "VergiDairesi",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "VergiNo",
                schema: "restoran",
                table: "Cariler");

            migrationBuilder.DropColumn(
                name: "Yetkili",
                schema: "restoran",
                table: "Cariler");
        }
    }
}
