/*
 * Adds warehouse-level stock tracking to the restoran schema and backfills existing data so every
 * stock row points at a real warehouse. Up first adds the new non-nullable columns with defaults.
 * A SQL block then creates a main warehouse for each branch that lacks one and copies that
 * warehouse's Id into the new columns. Indexes and foreign keys are added last, after every
 * backfilled row can satisfy them. Down removes the constraints, indexes and columns in the
 * reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20261026230156_ErpDepoBazliStok")]
    public partial class ErpDepoBazliStok : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing products get false, so no product counts as stock-tracked until it is
            // updated explicitly.
            migrationBuilder.AddColumn<bool>(
                name: "StokTakipli",
                schema: "restoran",
                table: "Urunler",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // A non-nullable column added to a table with rows needs a default to fill them. The
            // SQL block below overwrites that default with the branch's main warehouse Id.
            migrationBuilder.AddColumn<Guid>(
                name: "DepoId",
                schema: "restoran",
                table: "TicariStokHareketleri",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // Transfers get two warehouse columns, target and source. The SQL block fills them
            // from different branch columns.
            migrationBuilder.AddColumn<Guid>(
                name: "HedefDepoId",
                schema: "restoran",
                table: "StokTransferleri",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<Guid>(
                name: "KaynakDepoId",
                schema: "restoran",
                table: "StokTransferleri",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<Guid>(
                name: "DepoId",
                schema: "restoran",
                table: "StokKalemleri",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<Guid>(
                name: "DepoId",
                schema: "restoran",
                table: "StokHareketleri",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // The column must exist before the SQL block runs, because every statement in it
            // filters on MerkezMi.
            migrationBuilder.AddColumn<bool>(
                name: "MerkezMi",
                schema: "restoran",
                table: "Depolar",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // The INSERT adds one non-deleted main warehouse named 'Merkez Depo' for each branch
            // that has none, so rerunning it adds no duplicates. Each UPDATE then joins the row's
            // branch to that warehouse. It touches only rows that still hold the column default,
            // so values set another way are kept. For example, a branch without a warehouse gets a
            // new depot row, and its stock items, movements and commercial movements all take that
            // depot's Id. A transfer from branch A to branch B gets A's main warehouse as its
            // source and B's as its target, because the target is matched through HedefSubeId.
            migrationBuilder.Sql(@"
INSERT INTO restoran.""Depolar"" (""Id"", ""SubeId"", ""MerkezMi"", ""Ad"", ""RowCreatedDate"", ""RowIsActive"", ""RowIsDeleted"")
SELECT gen_random_uuid(), s.""Id"", true, 'Merkez Depo', now(), true, false
FROM restoran.""Subeler"" s
WHERE NOT EXISTS (SELECT 1 FROM restoran.""Depolar"" d WHERE d.""SubeId"" = s.""Id"" AND d.""MerkezMi"" = true AND d.""RowIsDeleted"" = false);

UPDATE restoran.""StokKalemleri"" k SET ""DepoId"" = d.""Id"" FROM restoran.""Depolar"" d
WHERE d.""SubeId"" = k.""SubeId"" AND d.""MerkezMi"" = true AND d.""RowIsDeleted"" = false AND k.""DepoId"" = '00000000-0000-0000-0000-000000000000';

UPDATE restoran.""StokHareketleri"" h SET ""DepoId"" = d.""Id"" FROM restoran.""Depolar"" d
WHERE d.""SubeId"" = h.""SubeId"" AND d.""MerkezMi"" = true AND d.""RowIsDeleted"" = false AND h.""DepoId"" = '00000000-0000-0000-0000-000000000000';

UPDATE restoran.""TicariStokHareketleri"" t SET ""DepoId"" = d.""Id"" FROM restoran.""Depolar"" d
WHERE d.""SubeId"" = t.""SubeId"" AND d.""MerkezMi"" = true AND d.""RowIsDeleted"" = false AND t.""DepoId"" = '00000000-0000-0000-0000-000000000000';

UPDATE restoran.""StokTransferleri"" x SET ""KaynakDepoId"" = d.""Id"" FROM restoran.""Depolar"" d
WHERE d.""SubeId"" = x.""SubeId"" AND d.""MerkezMi"" = true AND d.""RowIsDeleted"" = false AND x.""KaynakDepoId"" = '00000000-0000-0000-0000-000000000000';

UPDATE restoran.""StokTransferleri"" x SET ""HedefDepoId"" = d.""Id"" FROM restoran.""Depolar"" d
WHERE d.""SubeId"" = x.""HedefSubeId"" AND d.""MerkezMi"" = true AND d.""RowIsDeleted"" = false AND x.""HedefDepoId"" = '00000000-0000-0000-0000-000000000000';
");

            // The three indexes cover the DepoId columns that receive foreign keys below, which
            // speeds up lookups by warehouse.
            migrationBuilder.CreateIndex(
                name: "IX_TicariStokHareketleri_DepoId",
                schema: "restoran",
                table: "TicariStokHareketleri",
                column: "DepoId");

            migrationBuilder.CreateIndex(
                name: "IX_StokKalemleri_DepoId",
                schema: "restoran",
                table: "StokKalemleri",
                column: "DepoId");

            migrationBuilder.CreateIndex(
                name: "IX_StokHareketleri_DepoId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "DepoId");

            // PostgreSQL checks existing rows when a foreign key is added. The constraint
            // therefore has to come after the backfill, since a row still holding the default
            // would not match any Depolar Id. With Restrict, a warehouse cannot be deleted while
            // stock movements reference it.
            migrationBuilder.AddForeignKey(
                name: "FK_StokHareketleri_Depolar_DepoId",
                schema: "restoran",
                table: "StokHareketleri",
                column: "DepoId",
                principalSchema: "restoran",
                principalTable: "Depolar",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // The same rule applies to stock items: a warehouse that holds stock items cannot be
            // deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_StokKalemleri_Depolar_DepoId",
                schema: "restoran",
                table: "StokKalemleri",
                column: "DepoId",
                principalSchema: "restoran",
                principalTable: "Depolar",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // Commercial stock movements are tied to their warehouse in the same way.
            migrationBuilder.AddForeignKey(
                name: "FK_TicariStokHareketleri_Depolar_DepoId",
                schema: "restoran",
                table: "TicariStokHareketleri",
                column: "DepoId",
                principalSchema: "restoran",
                principalTable: "Depolar",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped first, because they depend on the DepoId columns and
            // indexes removed after them.
            migrationBuilder.DropForeignKey(
                name: "FK_StokHareketleri_Depolar_DepoId",
                schema: "restoran",
                table: "StokHareketleri");

            migrationBuilder.DropForeignKey(
                name: "FK_StokKalemleri_Depolar_DepoId",
                schema: "restoran",
                table: "StokKalemleri");

            migrationBuilder.DropForeignKey(
                name: "FK_TicariStokHareketleri_Depolar_DepoId",
                schema: "restoran",
                table: "TicariStokHareketleri");

            // The indexes go before their columns, reversing the order in which Up created them.
            migrationBuilder.DropIndex(
                name: "IX_TicariStokHareketleri_DepoId",
                schema: "restoran",
                table: "TicariStokHareketleri");

            migrationBuilder.DropIndex(
                name: "IX_StokKalemleri_DepoId",
                schema: "restoran",
                table: "StokKalemleri");

            migrationBuilder.DropIndex(
                name: "IX_StokHareketleri_DepoId",
                schema: "restoran",
                table: "StokHareketleri");

            // Dropping the column discards any per-product tracking flags set since Up ran.
            migrationBuilder.DropColumn(
                name: "StokTakipli",
                schema: "restoran",
                table: "Urunler");

            migrationBuilder.DropColumn(
                name: "DepoId",
                schema: "restoran",
                table: "TicariStokHareketleri");

            // Dropping the transfer columns loses the source and target warehouse assignments.
            // Only the branch columns remain.
            migrationBuilder.DropColumn(
                name: "HedefDepoId",
                schema: "restoran",
                table: "StokTransferleri");

            migrationBuilder.DropColumn(
                name: "KaynakDepoId",
                schema: "restoran",
                table: "StokTransferleri");

            migrationBuilder.DropColumn(
                name: "DepoId",
                schema: "restoran",
                table: "StokKalemleri");

            migrationBuilder.DropColumn(
                name: "DepoId",
                schema: "restoran",
                table: "StokHareketleri");

            // Only the flag column is dropped. The warehouse rows inserted by Up stay in Depolar.
            migrationBuilder.DropColumn(
                name: "MerkezMi",
                schema: "restoran",
                table: "Depolar");
        }
    }
}
