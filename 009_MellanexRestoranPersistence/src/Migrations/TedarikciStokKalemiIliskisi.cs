/*
 * Adds an optional link from each row of restoran.StokKalemleri to a row of restoran.Tedarikciler,
 * and Down removes it again. Up adds the column, indexes it, then binds it to Tedarikciler.Id;
 * Down undoes these steps in reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(RestoranDbContext))]
[Migration("20260919221642_TedarikciStokKalemiIliskisi")]
public partial class TedarikciStokKalemiIliskisi : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Nullable so that rows already in the table, which have no value to fill in, stay valid
        // once the column exists.
        migrationBuilder.AddColumn<Guid>(
            name: "TedarikciId",
            schema: "restoran",
            table: "StokKalemleri",
            type: "uuid",
            nullable: true);

        // Lets queries that filter or join StokKalemleri on TedarikciId use an index.
        migrationBuilder.CreateIndex(
            name: "IX_StokKalemleri_TedarikciId",
            schema: "restoran",
            table: "StokKalemleri",
            column: "TedarikciId");

        // Deleting a referenced Tedarikciler row sets TedarikciId to null in its StokKalemleri
        // rows, which relies on the column being nullable.
        migrationBuilder.AddForeignKey(
            name: "FK_StokKalemleri_Tedarikciler_TedarikciId",
            schema: "restoran",
            table: "StokKalemleri",
            column: "TedarikciId",
            principalSchema: "restoran",
            principalTable: "Tedarikciler",
            principalColumn: "Id",
            onDelete: ReferentialAction.SetNull);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The constraint and index that depend on the column are removed before the column itself.
        migrationBuilder.DropForeignKey(
            name: "FK_StokKalemleri_Tedarikciler_TedarikciId",
            schema: "restoran",
            table: "StokKalemleri");

        migrationBuilder.DropIndex(
            name: "IX_StokKalemleri_TedarikciId",
            schema: "restoran",
            table: "StokKalemleri");

        migrationBuilder.DropColumn(
            name: "TedarikciId",
            schema: "restoran",
            table: "StokKalemleri");
    }
}
