/*
 * Adds two nullable self-references: a row in Adisyonlar can point at another Adisyonlar row, and
 * a row in AdisyonKalemleri can point at another AdisyonKalemleri row. Up adds the columns, then
 * indexes them, then adds foreign keys that restrict deletes. Down undoes this in reverse order,
 * dropping the foreign keys before the indexes and columns they depend on.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class FisIadesi : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows take null and need no backfill. Only rows
            // that reference a source row carry a value.
            migrationBuilder.AddColumn<Guid>(
                name: "IadeKaynakAdisyonId",
                schema: "restoran",
                table: "Adisyonlar",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "IadeKaynakKalemId",
                schema: "restoran",
                table: "AdisyonKalemleri",
                type: "uuid",
                nullable: true);

            // PostgreSQL does not index referencing columns on its own. This index avoids table
            // scans when finding rows that point at a given source row, and when the foreign key
            // is checked on delete.
            migrationBuilder.CreateIndex(
                name: "IX_Adisyonlar_IadeKaynakAdisyonId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "IadeKaynakAdisyonId");

            migrationBuilder.CreateIndex(
                name: "IX_AdisyonKalemleri_IadeKaynakKalemId",
                schema: "restoran",
                table: "AdisyonKalemleri",
                column: "IadeKaynakKalemId");

            // With Restrict, a line item cannot be deleted while another line item's
            // IadeKaynakKalemId still refers to it.
            migrationBuilder.AddForeignKey(
                name: "FK_AdisyonKalemleri_AdisyonKalemleri_IadeKaynakKalemId",
                schema: "restoran",
                table: "AdisyonKalemleri",
                column: "IadeKaynakKalemId",
                principalSchema: "restoran",
                principalTable: "AdisyonKalemleri",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Adisyonlar_Adisyonlar_IadeKaynakAdisyonId",
                schema: "restoran",
                table: "Adisyonlar",
                column: "IadeKaynakAdisyonId",
                principalSchema: "restoran",
                principalTable: "Adisyonlar",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped first because the columns they constrain are removed
            // below.
            migrationBuilder.DropForeignKey(
                name: "FK_AdisyonKalemleri_AdisyonKalemleri_IadeKaynakKalemId",
                schema: "restoran",
                table: "AdisyonKalemleri");

            migrationBuilder.DropForeignKey(
                name: "FK_Adisyonlar_Adisyonlar_IadeKaynakAdisyonId",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.DropIndex(
                name: "IX_Adisyonlar_IadeKaynakAdisyonId",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.DropIndex(
                name: "IX_AdisyonKalemleri_IadeKaynakKalemId",
                schema: "restoran",
                table: "AdisyonKalemleri");

            // Dropping the column discards every stored reference. If Up is applied again, these
            // rows come back with null.
            migrationBuilder.DropColumn(
                name: "IadeKaynakAdisyonId",
                schema: "restoran",
                table: "Adisyonlar");

            migrationBuilder.DropColumn(
                name: "IadeKaynakKalemId",
                schema: "restoran",
                table: "AdisyonKalemleri");
        }
    }
}
