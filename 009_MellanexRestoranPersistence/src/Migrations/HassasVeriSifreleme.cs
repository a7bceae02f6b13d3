/*
 * Widens the secret-holding text columns of the PazarYeriAyarlari and OdemeTipleri tables in the
 * restoran schema from 255 to 512 characters. It also adds a nullable 40-character
 * ApiAnahtariMaskeli column to both tables. Up and Down mirror each other: Down drops the two
 * added columns and then narrows each widened column back to 255 characters, keeping its
 * nullability as it was. BuildTargetModel describes the whole entity model as it stands once Up
 * has run: column types, keys, indexes, database defaults and relationships. EF Core reads that
 * description through the migration's TargetModel.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Mellanex.Restoran.Persistence.Contexts;
#nullable disable
namespace Mellanex.Restoran.Persistence.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to RestoranDbContext, so only that context's
    /// migrator applies it. The Migration attribute supplies the identifier that EF sorts
    /// migrations by. EF writes that identifier into the migrations history table once Up has run.
    /// Changing the identifier later makes a database that already applied this migration see it as
    /// a new one and try to run it again.
    /// </summary>
    [DbContext(typeof(RestoranDbContext))]
    [Migration("20260820121324_HassasVeriSifreleme")]
        public class HassasVeriSifreleme : Migration
    {
                /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // WebhookGizliAnahtari stays nullable before and after, so only the length limit
            // changes. PostgreSQL turns this into a change of the column type to character
            // varying(512). Every value already stored is at most 255 characters, so each one fits
            // the wider type unchanged.
            migrationBuilder.AlterColumn<string>(
                name: "WebhookGizliAnahtari",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(512)",
                maxLength: 512,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "character varying(255)",
                oldMaxLength: 255,
                oldNullable: true);
            // The old nullability is omitted here, so EF takes it as false. That matches nullable:
            // false, so ApiSifresi on PazarYeriAyarlari remains NOT NULL and only its length
            // grows. Rows that already exist must hold a value, and they keep it.
            migrationBuilder.AlterColumn<string>(
                name: "ApiSifresi",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(512)",
                maxLength: 512,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(255)",
                oldMaxLength: 255);
            // ApiAnahtari follows the same pattern as ApiSifresi: required both before and after,
            // with the limit raised from 255 to 512. Together with the previous two calls, it
            // brings all three PazarYeriAyarlari secret columns to the same 512 width.
            migrationBuilder.AlterColumn<string>(
                name: "ApiAnahtari",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(512)",
                maxLength: 512,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(255)",
                oldMaxLength: 255);
            // The new column has no default value, so every existing PazarYeriAyarlari row gets
            // NULL until something writes to it. Its 40-character limit is enforced by PostgreSQL.
            // An insert or update with a 41-character value fails with a value-too-long error
            // instead of being cut short.
            migrationBuilder.AddColumn<string>(
                name: "ApiAnahtariMaskeli",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(40)",
                maxLength: 40,
                nullable: true);
            // Unlike the PazarYeriAyarlari columns, ApiSifresi on OdemeTipleri is optional on both
            // sides of the change (nullable and oldNullable are both true). Rows without a value
            // keep NULL, and only the length limit moves from 255 to 512.
            migrationBuilder.AlterColumn<string>(
                name: "ApiSifresi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(512)",
                maxLength: 512,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "character varying(255)",
                oldMaxLength: 255,
                oldNullable: true);
            // ApiAnahtari on OdemeTipleri is widened the same way and stays nullable. After this
            // call, both OdemeTipleri secret columns match the 512 width used on
            // PazarYeriAyarlari.
            migrationBuilder.AlterColumn<string>(
                name: "ApiAnahtari",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(512)",
                maxLength: 512,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "character varying(255)",
                oldMaxLength: 255,
                oldNullable: true);
            // This adds ApiAnahtariMaskeli to OdemeTipleri with the same 40-character, nullable
            // definition as on PazarYeriAyarlari. Existing rows start with NULL here as well.
            migrationBuilder.AddColumn<string>(
                name: "ApiAnahtariMaskeli",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(40)",
                maxLength: 40,
                nullable: true);
        }
                /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback starts by dropping the added column, so anything written to
            // ApiAnahtariMaskeli after Up is lost. Re-running Up later recreates the column empty,
            // with NULL in every row.
            migrationBuilder.DropColumn(
                name: "ApiAnahtariMaskeli",
                schema: "restoran",
                table: "PazarYeriAyarlari");
            // This drops the matching column on OdemeTipleri. These drops touch different columns
            // from the narrowing steps that follow, so their position in the sequence does not
            // affect those steps.
            migrationBuilder.DropColumn(
                name: "ApiAnahtariMaskeli",
                schema: "restoran",
                table: "OdemeTipleri");
            // Narrowing back to 255 only works if every stored value still fits. PostgreSQL
            // converts the existing data to the new type and rejects the change if any value is
            // longer. For example, a 300-character WebhookGizliAnahtari written after Up makes
            // this step fail. EF runs each migration in a transaction by default, and PostgreSQL
            // rolls back DDL with it, so the drops above are undone as well.
            migrationBuilder.AlterColumn<string>(
                name: "WebhookGizliAnahtari",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "character varying(512)",
                oldMaxLength: 512,
                oldNullable: true);
            // ApiSifresi returns to a required varchar(255). As with the step above, one stored
            // value longer than 255 characters makes PostgreSQL refuse the type change and stops
            // the whole rollback.
            migrationBuilder.AlterColumn<string>(
                name: "ApiSifresi",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(255)",
                maxLength: 255,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(512)",
                oldMaxLength: 512);
            // ApiAnahtari on PazarYeriAyarlari is narrowed last among this table's columns. It
            // keeps its NOT NULL rule, so only the length check can make this step fail.
            migrationBuilder.AlterColumn<string>(
                name: "ApiAnahtari",
                schema: "restoran",
                table: "PazarYeriAyarlari",
                type: "character varying(255)",
                maxLength: 255,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "character varying(512)",
                oldMaxLength: 512);
            // ApiSifresi on OdemeTipleri goes back to varchar(255) and stays nullable. NULL values
            // pass the narrowing without any check, so only stored strings longer than 255
            // characters can block it.
            migrationBuilder.AlterColumn<string>(
                name: "ApiSifresi",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "character varying(512)",
                oldMaxLength: 512,
                oldNullable: true);
            // This is the final step of Down. Once it succeeds, both tables are back to their
            // pre-Up shape, apart from data lost with the dropped columns.
            migrationBuilder.AlterColumn<string>(
                name: "ApiAnahtari",
                schema: "restoran",
                table: "OdemeTipleri",
                type: "character varying(255)",
                maxLength: 255,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "character varying(512)",
                oldMaxLength: 512,
                oldNullable: true);
        }
                /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasDefaultSchema("restoran")
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // This sets the Npgsql default for integer columns that get their values on insert:
            // GENERATED BY DEFAULT AS IDENTITY. Every key below is a uuid, so the setting only
            // matters for integer columns without a strategy of their own. AdisyonNo and Sira set
            // their own, stricter strategy further down.
            modelBuilder.UseIdentityByDefaultColumns();

            // Audit rows live in the Audits table, and their entity type comes from a different
            // namespace than the other entities. Apart from the primary key, the model gives this
            // table no index, no length limits and no RowIsActive or RowIsDeleted flags. Every
            // string column is unbounded text; Action, TableName and Username are required, and
            // the rest may be NULL.
            modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
                {
                    // With ValueGeneratedOnAdd on a Guid key, EF assigns a value when a new entity
                    // is added while Id is still Guid.Empty. An Id already set by the caller is
                    // kept, so two callers setting the same Id collide on the primary key.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Action")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("CustomerId")
                        .HasColumnType("text");

                    b.Property<string>("IpAddress")
                        .HasColumnType("text");

                    b.Property<string>("NewValues")
                        .HasColumnType("text");

                    b.Property<string>("OldValues")
                        .HasColumnType("text");

                    // No relationship is configured for RecordId or UserId, so the database checks
                    // neither one against another table. Any uuid is stored as given.
                    b.Property<Guid>("RecordId")
                        .HasColumnType("uuid");

                    // Each DateTime in this model maps to timestamp without time zone. Npgsql
                    // refuses to write a DateTime whose Kind is Utc into such a column unless its
                    // legacy timestamp behavior is switched on. Values read back come out with
                    // Kind Unspecified, so the time zone has to be known from context.
                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TableName")
                        .IsRequired()
                        .HasColumnType("text");

                    // The two transaction timestamps are nullable, so an audit row may carry
                    // neither, one or both. RowCreatedDate, by contrast, is always present.
                    b.Property<DateTime?>("TransactionCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("TransactionUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("UserId")
                        .HasColumnType("uuid");

                    b.Property<string>("Username")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("Audits", "restoran");
                });

            // Adisyonlar rows carry the money totals, the lifecycle status and the optional
            // customer details. They link to a table, a staff member, a cash session and, for
            // returns, another Adisyon; those relationships are declared further down.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AcanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<DateTime>("AcilisTarihi")
                        .HasColumnType("timestamp without time zone");

                    // AdisyonNo is a database-generated running number. EF leaves it out of the
                    // INSERT while it holds 0 and reads the generated value back after
                    // SaveChanges, so the entity knows its number once saving returns.
                    b.Property<long>("AdisyonNo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // GENERATED ALWAYS means PostgreSQL refuses an explicit value for this column.
                    // If a caller sets AdisyonNo to 42 before saving, EF sends 42 and the insert
                    // fails. The unique index further down guards against duplicates should the
                    // sequence ever be reset.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));

                    // All money fields use numeric(14,2): at most 12 digits before the point and 2
                    // after, so the largest value is 999999999999.99. PostgreSQL rounds extra
                    // decimals half away from zero, for example 10.005 is stored as 10.01. A value
                    // of 1000000000000 overflows and fails the write.
                    b.Property<decimal>("AraToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // The status is stored as a string of up to 40 characters. The filtered unique
                    // index on MasaId compares it with the literal 'Acik'. Changing the text a
                    // status is stored under would silently change which rows that index covers.
                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("GenelToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // IadeKaynakAdisyonId is nullable and points back into this same table. Only
                    // returns are expected to fill it; ordinary rows leave it NULL.
                    b.Property<Guid?>("IadeKaynakAdisyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("IndirimTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<DateTime?>("KapanisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("KasaOturumId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("KdvTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid?>("MasaId")
                        .HasColumnType("uuid");

                    // MisafirSayisi is a smallint, so it holds -32768 to 32767. The database adds
                    // no rule against zero or negative counts.
                    b.Property<short>("MisafirSayisi")
                        .HasColumnType("smallint");

                    b.Property<string>("MusteriAdi")
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("MusteriAdres")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<string>("MusteriTelefon")
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SatisTipi")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    // Versiyon is a concurrency token. EF adds its original value to the WHERE
                    // clause of every UPDATE and DELETE for this entity. Suppose two users load a
                    // row with Versiyon 3, and the first save changes it to 4. The second user's
                    // statement then matches no row, and EF throws DbUpdateConcurrencyException.
                    // If nothing changes Versiyon between load and save, no conflict is ever
                    // detected.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    // The unique index on AdisyonNo backs the identity column. A second row can
                    // never reuse a number, even if the number was inserted by other means.
                    b.HasIndex("AdisyonNo")
                        .IsUnique();

                    b.HasIndex("IadeKaynakAdisyonId");

                    b.HasIndex("KasaOturumId");

                    // At most one row per MasaId may have Durum 'Acik' while not being
                    // soft-deleted. Two rows for the same table where only one is 'Acik' are
                    // allowed, but inserting a second open row fails on the index. PostgreSQL
                    // treats NULLs as distinct, so any number of open rows with no MasaId can
                    // coexist.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");

                    b.HasIndex("MusteriTelefon");

                    // The composite index serves lookups that filter on Durum and then range over
                    // KapanisTarihi, such as closed rows within a period. A query on KapanisTarihi
                    // alone cannot seek on it, because Durum is the leading column.
                    b.HasIndex("Durum", "KapanisTarihi");

                    b.HasIndex("Durum", "MasaId");

                    // The pair of row flags is indexed on this and nearly every other entity.
                    // Queries that filter on RowIsActive, or on both flags, can use it. A filter
                    // on RowIsDeleted alone does not match the leading column.
                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Adisyonlar", "restoran");
                });

            // AdisyonKalemleri rows are the order items of an Adisyon. Each row records the
            // product, quantity, unit and option prices, tax rate and line total, plus whether and
            // with what note the item went to the kitchen.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("BirimFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<Guid>("EkleyenPersonelId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("IadeKaynakKalemId")
                        .HasColumnType("uuid");

                    // IptalIkramNedeni is optional and capped at 255 characters. Longer text is
                    // rejected by PostgreSQL rather than shortened.
                    b.Property<string>("IptalIkramNedeni")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    // numeric(5,2) allows up to 999.99. A rate of 18 is stored as 18.00, while
                    // 1000 overflows and fails the write.
                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    // Quantities use numeric(12,3): up to 9 whole digits and 3 decimals, so
                    // fractional amounts such as 0.125 fit. A value of 0.1235 is rounded to 0.124
                    // on storage.
                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    // The database default is false, the same as the CLR default. EF leaves the
                    // column out of the INSERT whenever the value is false, and the stored result
                    // is false either way.
                    b.Property<bool>("MutfagaGonderildi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<string>("MutfakNotu")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // SatirToplam and SecenekEkFiyat are plain stored columns. Nothing in the
                    // model derives them from BirimFiyat, Miktar or the option rows, so the code
                    // that writes an item has to keep them consistent.
                    b.Property<decimal>("SatirToplam")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<decimal>("SecenekEkFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid>("UrunId")
                        .HasColumnType("uuid");

                    // Like Adisyon, each item has its own Versiyon concurrency token. Conflicting
                    // saves on the same item row are detected independently of the parent Adisyon.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    b.HasIndex("EkleyenPersonelId");

                    // IadeKaynakKalemId refers back to another row of this same table. It is
                    // indexed so that looking up items that point at a given item does not scan
                    // the whole table.
                    b.HasIndex("IadeKaynakKalemId");

                    b.HasIndex("UrunId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemleri", "restoran");
                });

            // AdisyonKalemSecenekleri rows link an order item to the product options chosen for
            // it, each with its own extra price.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("EkFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("UrunSecenekId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("UrunSecenekId");

                    // The unique pair means an option can be attached to a given item only once.
                    // Adding the same UrunSecenekId twice to one AdisyonKalemId fails, while the
                    // same option on two different items is fine. The separate UrunSecenekId index
                    // covers lookups by option alone, which the composite index cannot serve.
                    b.HasIndex("AdisyonKalemId", "UrunSecenekId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonKalemSecenekleri", "restoran");
                });

            // AdisyonMasalari rows link an Adisyon to one or more Masa rows. AnaMasaMi marks which
            // of the linked tables is the main one, but nothing in the model limits that flag to
            // one row per Adisyon.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<bool>("AnaMasaMi")
                        .HasColumnType("boolean");

                    b.Property<Guid>("MasaId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    // A table may appear in only one active, non-deleted link at a time. Once a
                    // link has RowIsActive false or RowIsDeleted true, it leaves the index, and
                    // the same MasaId can be linked again.
                    b.HasIndex("MasaId")
                        .IsUnique()
                        .HasFilter("\"RowIsActive\" = true AND \"RowIsDeleted\" = false");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("AdisyonMasalari", "restoran");
                });

            // Cariler rows hold named contacts with a required phone number, a type and an
            // optional address.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cari", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("Adres")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Telefon")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<string>("Tur")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.HasKey("Id");

                    b.HasIndex("Ad");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Type plus phone must be unique, but only among rows that are not
                    // soft-deleted. After a row is marked deleted, a new row with the same Tur and
                    // Telefon can be inserted. Two live rows sharing both values are rejected.
                    b.HasIndex("Tur", "Telefon")
                        .IsUnique()
                        .HasFilter("\"RowIsDeleted\" = false");

                    b.ToTable("Cariler", "restoran");
                });

            // CariHareketleri rows record amounts booked against a Cari. Each row may be tied to
            // an Adisyon, an Odeme, a payment type and a cash session; only the Cari and the staff
            // member are required.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid?>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("CariId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("HareketTarihi")
                        .HasColumnType("timestamp without time zone");

                    // KasaOturumId is a nullable uuid with no relationship configured in this
                    // model. The database does not check it against KasaOturumlari.
                    b.Property<Guid?>("KasaOturumId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("OdemeId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("OdemeTipiId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("PersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Tur")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("Tutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    b.HasIndex("OdemeId");

                    b.HasIndex("OdemeTipiId");

                    b.HasIndex("PersonelId");

                    // The composite index lets the movements of one Cari be read in date order. It
                    // serves the statement-style lookup without a separate sort.
                    b.HasIndex("CariId", "HareketTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("CariHareketleri", "restoran");
                });

            // KasaOturumlari rows represent a cash session. Each row records who opened it and
            // with what amount, its status, and, once closed, who closed it, when, and the counted
            // closing amount.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AcanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("AcilisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("AcilisTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime?>("KapanisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid?>("KapatanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // SayilanKapanisTutari is nullable, so a session that is still open can carry
                    // no counted amount. A zero count is stored as 0.00, which stays
                    // distinguishable from NULL.
                    b.Property<decimal?>("SayilanKapanisTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AcanPersonelId");

                    b.HasIndex("Durum");

                    b.HasIndex("KapatanPersonelId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KasaOturumlari", "restoran");
                });

            // KdsIstasyonlari rows name the kitchen display stations. Each has a display order and
            // a flag for whether the station has a screen.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<bool>("EkranVarMi")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Station names must be unique. PostgreSQL compares varchar values with case
                    // sensitivity here, so "A" and "a" count as different names.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("KdsIstasyonlari", "restoran");
                });

            // KdsKuyruklari rows track one order item through a station. They hold the
            // queue-entry, preparation-start, ready and delivery timestamps, the preparing staff
            // member and a priority.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime?>("HazirTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("HazirlamayaBaslamaTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid?>("HazirlayanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("IstasyonId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("KuyrugaGirisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Oncelik")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("TeslimTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    // The unique index on AdisyonKalemId enforces the one-to-one link declared
                    // further down. A second queue row for the same item is rejected by the
                    // database.
                    b.HasIndex("AdisyonKalemId")
                        .IsUnique();

                    b.HasIndex("HazirlayanPersonelId");

                    b.HasIndex("KuyrugaGirisTarihi");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // The four-column index matches the order in which a station's queue is likely
                    // to be read: station, then status, then priority, then entry time. A query
                    // that skips IstasyonId cannot seek on this index.
                    b.HasIndex("IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi");

                    b.ToTable("KdsKuyruklari", "restoran");
                });

            // Masalar rows are tables within a Salon, each with a display number and a seating
            // capacity.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<short>("Kapasite")
                        .HasColumnType("smallint");

                    b.Property<string>("MasaNo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("SalonId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // A MasaNo must be unique within its Salon, while the same number may repeat
                    // in different salons. This index has no filter, so a soft-deleted table still
                    // blocks reuse of its number in that Salon.
                    b.HasIndex("SalonId", "MasaNo")
                        .IsUnique();

                    b.ToTable("Masalar", "restoran");
                });

            // Odemeler rows are payments against an Adisyon. Each row records the payment type,
            // the staff member who took it and an optional Cari, and holds three amounts: Tutar,
            // OdenenTutar and ParaUstu.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid>("AdisyonId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("AlanPersonelId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("CariId")
                        .HasColumnType("uuid");

                    b.Property<string>("IptalNedeni")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid>("OdemeTipiId")
                        .HasColumnType("uuid");

                    // No database rule ties OdenenTutar, ParaUstu and Tutar together. Any relation
                    // between them, for example ParaUstu equal to OdenenTutar minus Tutar, holds
                    // only if the writing code computes it.
                    b.Property<decimal>("OdenenTutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<decimal>("ParaUstu")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("Tutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonId");

                    b.HasIndex("AlanPersonelId");

                    b.HasIndex("CariId");

                    b.HasIndex("OdemeTipiId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Odemeler", "restoran");
                });

            // OdemeKalemleri rows split a payment across order items, recording a quantity and an
            // amount per item.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<Guid>("OdemeId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("Tutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonKalemId");

                    b.HasIndex("OdemeId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeKalemleri", "restoran");
                });

            // OdemeTipleri rows define the payment types. Besides name, kind and display order,
            // they hold the optional integration settings whose secret columns Up widens.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("ApiAdresi")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    // The target model agrees with Up: ApiAnahtari and ApiSifresi here are
                    // nullable with a 512-character limit, and ApiAnahtariMaskeli is nullable with
                    // a 40-character limit.
                    b.Property<string>("ApiAnahtari")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("ApiAnahtariMaskeli")
                        .HasMaxLength(40)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("ApiSifresi")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    // The database default for CariMi is false, the same as the CLR default. A new
                    // row that never sets it ends up false, either way.
                    b.Property<bool>("CariMi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<bool>("EntegrasyonluMu")
                        .HasColumnType("boolean");

                    // KasayaGirer defaults to true in the database. EF treats a value of false on
                    // a new entity as unset and omits it, so the row is stored as true. Only a
                    // later update can store false unless a sentinel is configured.
                    b.Property<bool>("KasayaGirer")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(true);

                    b.Property<bool>("NakitMi")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SaglayiciAdi")
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.Property<string>("TerminalNo")
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Tur")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.HasKey("Id");

                    // Payment type names are unique across all rows, including soft-deleted ones,
                    // because the index has no filter.
                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("OdemeTipleri", "restoran");
                });

            // OlayKuyruklari rows form an ordered event queue. Each row records an aggregate type
            // and id, an event type, a channel and a JSON payload, plus the time it was processed.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OlayKuyrugu", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<Guid>("AgregaId")
                        .HasColumnType("uuid");

                    b.Property<string>("AgregaTipi")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<DateTime?>("IslenmeTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Kanal")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("OlayTipi")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // Sira gives events a database-assigned, strictly unique order. EF omits it on
                    // insert and reads the generated value back.
                    b.Property<long>("Sira")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // As with AdisyonNo, GENERATED ALWAYS makes PostgreSQL reject any insert that
                    // supplies Sira. The entity must be saved with Sira left at 0.
                    NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));

                    // Veri is stored as jsonb, so PostgreSQL rejects text that is not valid JSON.
                    // jsonb does not keep whitespace or key order, and for duplicate keys only the
                    // last one is kept. A payload read back may therefore differ textually from
                    // what was written.
                    b.Property<string>("Veri")
                        .IsRequired()
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    // The index on IslenmeTarihi covers lookups by processing time, including rows
                    // where it is still NULL. PostgreSQL B-tree indexes store NULLs.
                    b.HasIndex("IslenmeTarihi");

                    b.HasIndex("Sira")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // The two composite indexes end in Sira. Events for one aggregate, or for one
                    // channel, can therefore be read in queue order straight from the index.
                    b.HasIndex("AgregaTipi", "AgregaId", "Sira");

                    b.HasIndex("Kanal", "Sira");

                    b.ToTable("OlayKuyruklari", "restoran");
                });

            // PazarYeriAyarlari rows hold per-platform integration settings. Each row has the
            // required API key and password, seller and store identifiers, a webhook secret, a
            // contact email and the last sync time.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriAyar", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    // ApiAnahtari is required and now allows 512 characters, matching the
                    // AlterColumn in Up. An insert with NULL fails on the NOT NULL constraint.
                    b.Property<string>("ApiAnahtari")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("ApiAnahtariMaskeli")
                        .HasMaxLength(40)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("ApiSifresi")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("MagazaId")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("Platform")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SaticiId")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<DateTime?>("SonSenkronTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("WebhookGizliAnahtari")
                        .HasMaxLength(512)
                        .HasColumnType("character varying(512)");

                    b.Property<string>("YetkiliEposta")
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.HasKey("Id");

                    // The unique index on Platform permits only one row per platform. It is
                    // unfiltered, so a soft-deleted row still blocks a new row for the same
                    // platform.
                    b.HasIndex("Platform")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriAyarlari", "restoran");
                });

            // PazarYeriSiparisleri rows hold orders received from external platforms. Each row
            // keeps the raw payload, an item summary, customer and delivery details, totals and
            // its own status.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Durum")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    // HamVeri is unbounded text with no JSON check, unlike Veri in OlayKuyruklari.
                    // Any string, including malformed data, is stored as received.
                    b.Property<string>("HamVeri")
                        .HasColumnType("text");

                    // KalemOzeti is required and limited to 2000 characters. A longer summary
                    // makes the insert fail instead of being truncated.
                    b.Property<string>("KalemOzeti")
                        .IsRequired()
                        .HasMaxLength(2000)
                        .HasColumnType("character varying(2000)");

                    b.Property<string>("KaynakUygulama")
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("MusteriAdi")
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("MusteriNotu")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<string>("MusteriTelefonu")
                        .HasMaxLength(30)
                        .HasColumnType("character varying(30)");

                    b.Property<string>("OdemeYontemi")
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("PaketId")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("Platform")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SiparisNo")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<DateTime>("SiparisTarihi")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TeslimatAdresi")
                        .HasMaxLength(1000)
                        .HasColumnType("character varying(1000)");

                    b.Property<string>("TeslimatModeli")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("TeslimatTutari")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<decimal>("ToplamTutar")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("Durum");

                    // Platform plus PaketId must be unique. Receiving the same package from one
                    // platform a second time makes the second insert fail, while an equal PaketId
                    // from another platform is accepted.
                    b.HasIndex("Platform", "PaketId")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("PazarYeriSiparisleri", "restoran");
                });

            // Personeller rows are staff records. Each links to an authentication user and holds
            // the name, a staff code, a username, a role, an optional PIN hash and an optional
            // push token.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Personel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<Guid>("AuthUserId")
                        .HasColumnType("uuid");

                    b.Property<string>("FcmToken")
                        .HasColumnType("text");

                    b.Property<string>("KullaniciAdi")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("character varying(100)");

                    b.Property<string>("PersonelKodu")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<string>("PinHash")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<string>("Rol")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Soyad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.HasKey("Id");

                    // Each AuthUserId may belong to only one staff row. Because the index has no
                    // filter, even a soft-deleted row keeps its AuthUserId reserved.
                    b.HasIndex("AuthUserId")
                        .IsUnique();

                    // PersonelKodu is unique across all rows without a filter. A code stays taken
                    // after its row is soft-deleted.
                    b.HasIndex("PersonelKodu")
                        .IsUnique();

                    b.HasIndex("Rol");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Personeller", "restoran");
                });

            // Salonlar rows are areas that contain tables, each with a unique name and a display
            // order.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Salonlar", "restoran");
                });

            // StokHareketleri rows record stock movements. Each row holds the quantity before and
            // after the move, a unit price, a movement type and source, the staff member, and
            // optional links to an order item and a supplier.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(255)
                        .HasColumnType("character varying(255)");

                    b.Property<Guid?>("AdisyonKalemId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("BirimFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<string>("HareketTipi")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("Kaynak")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    // OncekiMiktar, Miktar and SonrakiMiktar are independent columns. The database
                    // does not check that one follows from the others; for example, 10.000 before
                    // with 2.500 moved giving 7.500 after holds only if the writer computes it.
                    b.Property<decimal>("OncekiMiktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<Guid>("PersonelId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("SonrakiMiktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<Guid>("StokKalemId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("TedarikciId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("AdisyonKalemId");

                    b.HasIndex("PersonelId");

                    b.HasIndex("TedarikciId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // The composite index returns a stock item's movements in creation order. It
                    // suits a history view per item without a separate sort.
                    b.HasIndex("StokKalemId", "RowCreatedDate");

                    b.ToTable("StokHareketleri", "restoran");
                });

            // StokKalemleri rows are stock items. Each holds the current quantity, a critical
            // level, the last purchase price and a concurrency token.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokKalem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("Birim")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<decimal>("KritikSeviye")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<decimal>("MevcutMiktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<decimal>("SonAlisFiyati")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Versiyon guards MevcutMiktar and the other fields against lost updates. If
                    // two saves start from the same Versiyon and the first changes it, the second
                    // fails with a concurrency exception instead of overwriting.
                    b.Property<int>("Versiyon")
                        .IsConcurrencyToken()
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("StokKalemleri", "restoran");
                });

            // TartiAyarlari rows store connection and parsing settings for scales. Each row has
            // name, brand, address and port, prefixes, divisors, digit counts and a default flag.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TartiAyari", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<string>("Adres")
                        .HasMaxLength(120)
                        .HasColumnType("character varying(120)");

                    b.Property<int>("AgirlikBoleni")
                        .HasColumnType("integer");

                    // Both prefixes are required and limited to 3 characters. An empty string
                    // still satisfies NOT NULL.
                    b.Property<string>("AgirlikOneki")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)");

                    b.Property<int>("FiyatBoleni")
                        .HasColumnType("integer");

                    b.Property<string>("FiyatOneki")
                        .IsRequired()
                        .HasMaxLength(3)
                        .HasColumnType("character varying(3)");

                    b.Property<string>("Marka")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<short>("PluHaneSayisi")
                        .HasColumnType("smallint");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // VarsayilanMi is a plain boolean with no uniqueness rule. Nothing in the
                    // database stops several scale rows from all being marked as default.
                    b.Property<bool>("VarsayilanMi")
                        .HasColumnType("boolean");

                    b.Property<short>("VeriHaneSayisi")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("TartiAyarlari", "restoran");
                });

            // Tedarikciler rows are suppliers, each with a unique name and optional phone and tax
            // number.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Tedarikci", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Telefon")
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.Property<string>("VergiNo")
                        .HasMaxLength(20)
                        .HasColumnType("character varying(20)");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Tedarikciler", "restoran");
                });

            // Urunler rows are products. Each has its price, tax rate, category, optional kitchen
            // station, codes, photo and display flags, with option groups and recipe lines hanging
            // off it.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Aciklama")
                        .HasMaxLength(500)
                        .HasColumnType("character varying(500)");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("Barkod")
                        .HasMaxLength(32)
                        .HasColumnType("character varying(32)");

                    b.Property<decimal>("Fiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    // Foto is a bytea column mapped as an ordinary property. Any query that loads
                    // whole Urun entities reads the image bytes too, unless it projects only the
                    // columns it needs.
                    b.Property<byte[]>("Foto")
                        .HasColumnType("bytea");

                    b.Property<bool>("FotoSadeceQrMenude")
                        .HasColumnType("boolean");

                    b.Property<short>("HazirlikSuresiDk")
                        .HasColumnType("smallint");

                    b.Property<bool>("HizliSatistaGorunur")
                        .HasColumnType("boolean");

                    b.Property<Guid>("KategoriId")
                        .HasColumnType("uuid");

                    b.Property<Guid?>("KdsIstasyonId")
                        .HasColumnType("uuid");

                    b.Property<decimal>("KdvOrani")
                        .HasPrecision(5, 2)
                        .HasColumnType("numeric(5,2)");

                    // MutfaktaGosterilsin defaults to true in the database. Because false is the
                    // CLR default, EF omits it on insert, so a new product saved with false is
                    // stored as true.
                    b.Property<bool>("MutfaktaGosterilsin")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(true);

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    // SatisBirimi is required but has a database default. When a new entity leaves
                    // it null, EF omits the column and PostgreSQL stores the default string. An
                    // explicit value is written as given.
                    b.Property<string>("SatisBirimi")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)")
                        .HasDefaultValue("Adet");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.Property<string>("TartiPlu")
                        .HasMaxLength(10)
                        .HasColumnType("character varying(10)");

                    b.Property<string>("UrunKodu")
                        .IsRequired()
                        .HasMaxLength(30)
                        .HasColumnType("character varying(30)");

                    b.HasKey("Id");

                    b.HasIndex("KategoriId");

                    b.HasIndex("KdsIstasyonId");

                    // UrunKodu is unique over all rows. A code stays taken even after its product
                    // is soft-deleted.
                    b.HasIndex("UrunKodu")
                        .IsUnique();

                    b.HasIndex("HizliSatistaGorunur", "Sira");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Barkod and TartiPlu are unique only among rows where they are set. Any
                    // number of products may have no barcode or no PLU, but two products with the
                    // same non-null value are rejected.
                    b.HasIndex("Barkod")
                        .IsUnique()
                        .HasFilter("\"Barkod\" IS NOT NULL");

                    b.HasIndex("TartiPlu")
                        .IsUnique()
                        .HasFilter("\"TartiPlu\" IS NOT NULL");

                    b.ToTable("Urunler", "restoran");
                });

            // UrunKategorileri rows are product categories, each with a unique name, a color code
            // and a display order.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    // RenkKodu is required, at most 7 characters, and filled from the database
                    // default when a new entity leaves it null. The default string itself is
                    // exactly 7 characters, so it fits the limit with no room to spare.
                    b.Property<string>("RenkKodu")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(7)
                        .HasColumnType("character varying(7)")
                        .HasDefaultValue("#607D8B");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("UrunKategorileri", "restoran");
                });

            // UrunReceteleri rows list how much of a stock item one product uses.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<decimal>("Miktar")
                        .HasPrecision(12, 3)
                        .HasColumnType("numeric(12,3)");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<Guid>("StokKalemId")
                        .HasColumnType("uuid");

                    b.Property<Guid>("UrunId")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("StokKalemId");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // Each stock item may appear at most once in a product's recipe. A second line
                    // for the same UrunId and StokKalemId is rejected, so amounts must be combined
                    // into one row.
                    b.HasIndex("UrunId", "StokKalemId")
                        .IsUnique();

                    b.ToTable("UrunReceteleri", "restoran");
                });

            // UrunSecenekleri rows are the options inside an option group, each with an extra
            // price and display order.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<decimal>("EkFiyat")
                        .HasPrecision(14, 2)
                        .HasColumnType("numeric(14,2)");

                    b.Property<Guid>("GrupId")
                        .HasColumnType("uuid");

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    // Option names are unique within their group only. The same name may exist in
                    // different groups.
                    b.HasIndex("GrupId", "Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("UrunSecenekleri", "restoran");
                });

            // UrunSecenekGruplari rows group a product's options. Each row carries flags for
            // multiple choice and mandatory selection, and minimum and maximum selection counts.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(75)
                        .HasColumnType("character varying(75)");

                    b.Property<bool>("CokluSecim")
                        .HasColumnType("boolean");

                    // EnAzSecim and EnCokSecim default to 0 in the database, the same as the CLR
                    // default. Omitting them on insert gives 0 either way. No rule ties them to
                    // CokluSecim or Zorunlu, or keeps the minimum at or below the maximum.
                    b.Property<short>("EnAzSecim")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)0);

                    b.Property<short>("EnCokSecim")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)0);

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<short>("Sira")
                        .HasColumnType("smallint");

                    b.Property<Guid>("UrunId")
                        .HasColumnType("uuid");

                    b.Property<bool>("Zorunlu")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    // A group name is unique per product, so one product cannot have two groups
                    // with the same Ad.
                    b.HasIndex("UrunId", "Ad")
                        .IsUnique();

                    b.ToTable("UrunSecenekGruplari", "restoran");
                });

            // Yazicilar rows are printers. Each row holds the name, address and port, type, header
            // and footer text, character width and a default flag.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Yazici", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uuid");

                    b.Property<string>("Ad")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("character varying(50)");

                    b.Property<string>("Adres")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("character varying(150)");

                    b.Property<string>("AltBilgi")
                        .HasMaxLength(200)
                        .HasColumnType("character varying(200)");

                    // Both numeric defaults apply whenever the value is 0 on a new entity, because
                    // EF cannot tell 0 from unset and omits the column. A printer saved with
                    // KarakterGenisligi or Port set to 0 gets the database default instead.
                    b.Property<short>("KarakterGenisligi")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("smallint")
                        .HasDefaultValue((short)48);

                    b.Property<int>("Port")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasDefaultValue(9100);

                    b.Property<DateTime>("RowCreatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("RowIsActive")
                        .HasColumnType("boolean");

                    b.Property<bool>("RowIsDeleted")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("RowUpdatedDate")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Tip")
                        .IsRequired()
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("character varying(40)");

                    b.Property<string>("UstBilgi")
                        .HasMaxLength(200)
                        .HasColumnType("character varying(200)");

                    b.Property<bool>("VarsayilanMi")
                        .HasColumnType("boolean");

                    b.HasKey("Id");

                    b.HasIndex("Ad")
                        .IsUnique();

                    b.HasIndex("RowIsActive", "RowIsDeleted");

                    b.ToTable("Yazicilar", "restoran");
                });

            // Relationships start here. Each entity block below adds foreign keys and navigations
            // to the columns declared above. Delete behaviors decide what happens when a
            // referenced row is deleted from the database: Restrict refuses the delete while
            // dependents exist, and Cascade deletes the dependents with it.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // An Adisyon may reference another Adisyon as its return source. Restrict
                    // means the source row cannot be deleted while any return row points at it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon")
                        .WithMany()
                        .HasForeignKey("IadeKaynakAdisyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // KasaOturum is required and restricted. Every Adisyon must belong to a
                    // session, and a session with Adisyon rows cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum")
                        .WithMany("Adisyonlar")
                        .HasForeignKey("KasaOturumId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // MasaId is optional, so an Adisyon can exist without a table. A Masa
                    // referenced by any Adisyon cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                        .WithMany()
                        .HasForeignKey("MasaId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AcanPersonel");

                    b.Navigation("IadeKaynakAdisyon");

                    b.Navigation("KasaOturum");

                    b.Navigation("Masa");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    // Deleting an Adisyon cascades to its items, and from each item on to its
                    // option rows and its queue row. The cascade stops at any restricted
                    // dependent. For example, if an item has OdemeKalem rows or StokHareket rows,
                    // the whole delete fails.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany("Kalemler")
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "EkleyenPersonel")
                        .WithMany()
                        .HasForeignKey("EkleyenPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // The self-reference for returned items is restricted. An item that is the
                    // source of a return cannot be deleted, even by the cascade from its parent
                    // Adisyon.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "IadeKaynakKalem")
                        .WithMany()
                        .HasForeignKey("IadeKaynakKalemId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Restrict on Urun means a product that appears on any order item cannot be
                    // hard-deleted. Only the soft-delete flags can take it out of use.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany()
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("EkleyenPersonel");

                    b.Navigation("IadeKaynakKalem");

                    b.Navigation("Urun");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
                {
                    // An item's chosen options are deleted with the item, while the referenced
                    // UrunSecenek is protected. An option used on any item cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("Secenekler")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenek", "UrunSecenek")
                        .WithMany()
                        .HasForeignKey("UrunSecenekId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("UrunSecenek");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
                {
                    // Deleting an Adisyon removes its table links with it. A Masa that appears in
                    // any link, active or not, cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany("Masalar")
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa")
                        .WithMany()
                        .HasForeignKey("MasaId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("Masa");
                });

            // Every reference from CariHareket is restricted. A Cari, Odeme, OdemeTipi, Adisyon or
            // Personel that appears in any movement cannot be deleted while the movement exists.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany()
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari")
                        .WithMany()
                        .HasForeignKey("CariId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme")
                        .WithMany()
                        .HasForeignKey("OdemeId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                        .WithMany()
                        .HasForeignKey("OdemeTipiId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                        .WithMany()
                        .HasForeignKey("PersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("Cari");

                    b.Navigation("Odeme");

                    b.Navigation("OdemeTipi");

                    b.Navigation("Personel");
                });

            // Both staff references on a session are restricted. KapatanPersonel is optional, so
            // an open session may leave it NULL.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel")
                        .WithMany()
                        .HasForeignKey("AcanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "KapatanPersonel")
                        .WithMany()
                        .HasForeignKey("KapatanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AcanPersonel");

                    b.Navigation("KapatanPersonel");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
                {
                    // The one-to-one link uses KdsKuyruk as the dependent. The unique index on
                    // AdisyonKalemId keeps it at one queue row per item, and deleting the item
                    // deletes its queue row.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithOne("KdsKuyruk")
                        .HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "HazirlayanPersonel")
                        .WithMany()
                        .HasForeignKey("HazirlayanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // The station is required and restricted. A KdsIstasyon with queue rows cannot
                    // be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "Istasyon")
                        .WithMany()
                        .HasForeignKey("IstasyonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("HazirlayanPersonel");

                    b.Navigation("Istasyon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
                {
                    // A Salon cannot be deleted while it still has Masa rows. Its tables must be
                    // removed or moved first.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon")
                        .WithMany("Masalar")
                        .HasForeignKey("SalonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Salon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    // Payments are restricted on Adisyon. An Adisyon with any Odeme row cannot be
                    // deleted, which also blocks the item cascade described above.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon")
                        .WithMany("Odemeler")
                        .HasForeignKey("AdisyonId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AlanPersonel")
                        .WithMany()
                        .HasForeignKey("AlanPersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari")
                        .WithMany()
                        .HasForeignKey("CariId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi")
                        .WithMany()
                        .HasForeignKey("OdemeTipiId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Adisyon");

                    b.Navigation("AlanPersonel");

                    b.Navigation("Cari");

                    b.Navigation("OdemeTipi");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
                {
                    // Payment lines are restricted on the order item, so an item that was paid for
                    // cannot be deleted. Each payment line is deleted with its Odeme.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany("OdemeKalemleri")
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Deleting an Odeme cascades to its payment lines. Its own deletion can still
                    // be blocked by a CariHareket that references it.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme")
                        .WithMany("Kalemler")
                        .HasForeignKey("OdemeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("AdisyonKalem");

                    b.Navigation("Odeme");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
                {
                    // Stock movements restrict every referenced row. A StokKalem, Personel,
                    // Tedarikci or AdisyonKalem with movements cannot be deleted.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem")
                        .WithMany()
                        .HasForeignKey("AdisyonKalemId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel")
                        .WithMany()
                        .HasForeignKey("PersonelId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem")
                        .WithMany()
                        .HasForeignKey("StokKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.Tedarikci", "Tedarikci")
                        .WithMany()
                        .HasForeignKey("TedarikciId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("AdisyonKalem");

                    b.Navigation("Personel");

                    b.Navigation("StokKalem");

                    b.Navigation("Tedarikci");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    // Category and station are restricted. A category with products cannot be
                    // deleted, and neither can a station that products point at.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori")
                        .WithMany("Urunler")
                        .HasForeignKey("KategoriId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "KdsIstasyon")
                        .WithMany("Urunler")
                        .HasForeignKey("KdsIstasyonId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("Kategori");

                    b.Navigation("KdsIstasyon");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
                {
                    b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem")
                        .WithMany()
                        .HasForeignKey("StokKalemId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Recipe lines are deleted with their product, while the StokKalem they use is
                    // protected by Restrict.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany("ReceteKalemleri")
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("StokKalem");

                    b.Navigation("Urun");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
                {
                    // Deleting an option group deletes its options. That fails if any of those
                    // options is used on an order item, since AdisyonKalemSecenek restricts
                    // UrunSecenek.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", "Grup")
                        .WithMany("Secenekler")
                        .HasForeignKey("GrupId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Grup");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    // Deleting a product cascades to its option groups and, through them, to their
                    // options. The delete fails if an order item references the product or any of
                    // those options.
                    b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun")
                        .WithMany("SecenekGruplari")
                        .HasForeignKey("UrunId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Urun");
                });

            // These last blocks only declare the collection navigations on the principal side,
            // such as Kalemler, Masalar and Odemeler. They add no columns or keys, but the names
            // must match the inverse names used in the relationships above.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
                {
                    b.Navigation("Kalemler");

                    b.Navigation("Masalar");

                    b.Navigation("Odemeler");
                });

            // AdisyonKalem exposes its single queue row, its payment lines and its chosen options.
            // KdsKuyruk is a reference navigation here, because the relationship above is
            // one-to-one.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
                {
                    b.Navigation("KdsKuyruk");

                    b.Navigation("OdemeKalemleri");

                    b.Navigation("Secenekler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
                {
                    b.Navigation("Adisyonlar");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
                {
                    b.Navigation("Urunler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
                {
                    b.Navigation("Kalemler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
                {
                    b.Navigation("Masalar");
                });

            // Urun exposes its recipe lines and option groups. Both are cascade-deleted with it,
            // as configured in the UrunRecete and UrunSecenekGrubu relationships.
            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
                {
                    b.Navigation("ReceteKalemleri");

                    b.Navigation("SecenekGruplari");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
                {
                    b.Navigation("Urunler");
                });

            modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
                {
                    b.Navigation("Secenekler");
                });
#pragma warning restore 612, 618
        }
    }
}
