using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

#nullable disable

namespace Mellanex.Restoran.Persistence.Migrations;

public partial class KodSablonuKapsamTanimlarinaTasindi : Migration
{
    /// <summary>
    /// Snapshot of the full model as of this migration. EF diffs the next model against it when
    /// adding a migration, so hand edits here change what later migrations generate.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
        // Everything lives in the restoran schema, and ToTable repeats it. 63 is PostgreSQL's
        // identifier limit; longer generated index or constraint names are truncated.
        modelBuilder
            .HasDefaultSchema("restoran")
            .HasAnnotation("ProductVersion", "8.0.10")
            .HasAnnotation("Relational:MaxIdentifierLength", 63);

        // Makes identity BY DEFAULT the convention for generated integer keys. The three columns
        // marked ALWAYS below override it individually.
        NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

        // This entity comes from a different namespace. It has no soft-delete or Row* flags
        // besides RowCreatedDate, and no Versiyon, so audit rows are plain inserts.
        modelBuilder.Entity("Mellanex.Library.Domain.Entities.Audit", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Action").IsRequired().HasColumnType("text");
            b.Property<string>("CustomerId").HasColumnType("text");
            b.Property<string>("IpAddress").HasColumnType("text");
            b.Property<string>("NewValues").HasColumnType("text");
            b.Property<string>("OldValues").HasColumnType("text");
            b.Property<Guid>("RecordId").HasColumnType("uuid");
            // timestamp without time zone keeps no offset; a value's meaning (local or UTC)
            // depends solely on how the writing code produced it.
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("TableName").IsRequired().HasColumnType("text");
            b.Property<DateTime?>("TransactionCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<DateTime?>("TransactionUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("UserId").HasColumnType("uuid");
            b.Property<string>("Username").IsRequired().HasColumnType("text");
            b.HasKey("Id");
            b.ToTable("Audits", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AcanPersonelId").HasColumnType("uuid");
            b.Property<string>("Aciklama").HasMaxLength(500).HasColumnType("character varying(500)");
            b.Property<DateTime>("AcilisTarihi").HasColumnType("timestamp without time zone");
            b.Property<long>("AdisyonNo").ValueGeneratedOnAdd().HasColumnType("bigint");
            // Identity ALWAYS: PostgreSQL rejects inserts that supply AdisyonNo unless they use
            // OVERRIDING SYSTEM VALUE. Numbers come from a sequence, so rolled-back inserts leave
            // gaps; the numbers are unique but not contiguous.
            NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("AdisyonNo"));
            // numeric(14,2) holds at most 999,999,999,999.99. A larger total makes PostgreSQL
            // raise a numeric overflow, and extra decimals are rounded to 2 on write, for example
            // 10.005 becomes 10.01.
            b.Property<decimal>("AraToplam").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            // Status values are stored as text of up to 40 characters. Filters such as the one on
            // MasaId compare against these exact strings.
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<decimal>("GenelToplam").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<Guid?>("IadeKaynakAdisyonId").HasColumnType("uuid");
            b.Property<decimal>("IndirimTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<DateTime?>("KapanisTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid>("KasaOturumId").HasColumnType("uuid");
            b.Property<decimal>("KdvTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<Guid?>("MasaId").HasColumnType("uuid");
            // smallint: values above 32767 overflow.
            b.Property<short>("MisafirSayisi").HasColumnType("smallint");
            b.Property<string>("MusteriAdi").HasMaxLength(150).HasColumnType("character varying(150)");
            b.Property<string>("MusteriAdres").HasMaxLength(500).HasColumnType("character varying(500)");
            b.Property<string>("MusteriTelefon").HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("SatisTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            // Concurrency token: EF adds Versiyon to the WHERE clause of updates and deletes. A
            // write based on a stale copy affects zero rows and throws
            // DbUpdateConcurrencyException. The value is not incremented here, so whoever saves
            // must bump it, or the check never trips.
            b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");
            b.HasKey("Id");
            b.HasIndex("AcanPersonelId");
            b.HasIndex("AdisyonNo").IsUnique();
            b.HasIndex("IadeKaynakAdisyonId");
            b.HasIndex("KasaOturumId");
            // Only one open order per table is allowed. This partial unique index counts just the
            // non-deleted rows whose Durum is the literal 'Acik', so any number of closed or
            // soft-deleted orders can share a MasaId, and a null MasaId is never counted. Durum is
            // stored as text, so renaming that status value silently switches the rule off until
            // this filter is changed to match.
            b.HasIndex("MasaId").IsUnique().HasFilter("\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false");
            b.HasIndex("MusteriTelefon");
            b.HasIndex("Durum", "KapanisTarihi");
            b.HasIndex("Durum", "MasaId");
            // Every soft-deletable table has this pair index for the common "active and not
            // deleted" filter. The Audit table has neither column.
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // Matches branch-level reports over closed orders: branch, then status, then a
            // closing-date range.
            b.HasIndex("SubeId", "Durum", "KapanisTarihi");
            b.ToTable("Adisyonlar", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AdisyonId").HasColumnType("uuid");
            b.Property<decimal>("BirimFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<Guid>("EkleyenPersonelId").HasColumnType("uuid");
            b.Property<Guid?>("IadeKaynakKalemId").HasColumnType("uuid");
            b.Property<string>("IptalIkramNedeni").HasMaxLength(255).HasColumnType("character varying(255)");
            // numeric(5,2) tops out at 999.99; a rate such as 20 is stored as 20.00.
            b.Property<decimal>("KdvOrani").HasPrecision(5, 2).HasColumnType("numeric(5,2)");
            // Quantities keep three decimals, so weighed items like 0.375 kg fit. The limit is
            // 999,999,999.999.
            b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            // New lines start not sent to the kitchen. Omitting the value and sending false are
            // the same, so the default trap on true-default columns doesn't apply here.
            b.Property<bool>("MutfagaGonderildi").ValueGeneratedOnAdd().HasColumnType("boolean").HasDefaultValue(false);
            b.Property<string>("MutfakNotu").HasMaxLength(255).HasColumnType("character varying(255)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<decimal>("SatirToplam").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<decimal>("SecenekEkFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<Guid>("UrunId").HasColumnType("uuid");
            // Guards concurrent edits to the same order line, for example two terminals changing
            // its quantity. Same rule as Adisyon.Versiyon.
            b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");
            b.HasKey("Id");
            b.HasIndex("AdisyonId");
            b.HasIndex("EkleyenPersonelId");
            b.HasIndex("IadeKaynakKalemId");
            b.HasIndex("UrunId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("AdisyonKalemleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AdisyonKalemId").HasColumnType("uuid");
            b.Property<decimal>("EkFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("UrunSecenekId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("UrunSecenekId");
            // An option can be applied only once to the same order line.
            b.HasIndex("AdisyonKalemId", "UrunSecenekId").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("AdisyonKalemSecenekleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AdisyonId").HasColumnType("uuid");
            b.Property<bool>("AnaMasaMi").HasColumnType("boolean");
            b.Property<Guid>("MasaId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.HasKey("Id");
            b.HasIndex("AdisyonId");
            // A table can sit under only one active, non-deleted order link at a time. Marking a
            // link inactive or deleted frees the table for another order without removing the row.
            b.HasIndex("MasaId").IsUnique().HasFilter("\"RowIsActive\" = true AND \"RowIsDeleted\" = false");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("AdisyonMasalari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cari", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            // Account balances and limits use 18 digits, wider than the 14 used for order amounts.
            b.Property<decimal>("AcilisBakiyesi").HasPrecision(18, 2).HasColumnType("numeric(18,2)");
            b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
            b.Property<string>("Adres").HasMaxLength(500).HasColumnType("character varying(500)");
            b.Property<string>("Eposta").HasMaxLength(150).HasColumnType("character varying(150)");
            b.Property<string>("Kod").HasMaxLength(30).HasColumnType("character varying(30)");
            b.Property<Guid?>("MusteriTuruId").HasColumnType("uuid");
            b.Property<string>("Notlar").HasMaxLength(1000).HasColumnType("character varying(1000)");
            b.Property<decimal>("RiskLimiti").HasPrecision(18, 2).HasColumnType("numeric(18,2)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("Telefon").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("Tur").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<short>("VadeGunu").HasColumnType("smallint");
            b.Property<string>("VergiDairesi").HasMaxLength(120).HasColumnType("character varying(120)");
            b.Property<string>("VergiNo").HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("Yetkili").HasMaxLength(120).HasColumnType("character varying(120)");
            b.HasKey("Id");
            b.HasIndex("Ad");
            // Codes are unique only among non-deleted rows that have a code. Accounts without a
            // code never collide, and soft-deleting an account frees its code for reuse.
            b.HasIndex("Kod").IsUnique().HasFilter("\"Kod\" IS NOT NULL AND \"RowIsDeleted\" = false");
            b.HasIndex("MusteriTuruId");
            b.HasIndex("VergiNo");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // Within one account type a phone number may belong to only one non-deleted account.
            // The same number can exist under different types.
            b.HasIndex("Tur", "Telefon").IsUnique().HasFilter("\"RowIsDeleted\" = false");
            b.ToTable("Cariler", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Aciklama").HasMaxLength(255).HasColumnType("character varying(255)");
            b.Property<Guid?>("AdisyonId").HasColumnType("uuid");
            b.Property<Guid>("CariId").HasColumnType("uuid");
            b.Property<DateTime>("HareketTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid?>("KasaOturumId").HasColumnType("uuid");
            b.Property<Guid?>("OdemeId").HasColumnType("uuid");
            b.Property<Guid?>("OdemeTipiId").HasColumnType("uuid");
            b.Property<Guid>("PersonelId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("Tur").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<decimal>("Tutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.HasKey("Id");
            b.HasIndex("AdisyonId");
            b.HasIndex("OdemeId");
            b.HasIndex("OdemeTipiId");
            b.HasIndex("PersonelId");
            // Statement queries read one account's movements by date; CariId comes first so the
            // date range is scanned within one account.
            b.HasIndex("CariId", "HareketTarihi");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("CariHareketleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cihaz", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<string>("CihazKimligi").IsRequired().HasMaxLength(64).HasColumnType("character varying(64)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<DateTime>("SonGorulmeTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<string>("Uygulama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.HasKey("Id");
            // Device identity is unique even across soft-deleted devices, so a re-registered
            // device has to reuse or restore its old row.
            b.HasIndex("CihazKimligi").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Cihazlar", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.IsletmeProfili", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Adres").HasMaxLength(400).HasColumnType("character varying(400)");
            b.Property<string>("BuKurulumSubeSlug").HasColumnType("text");
            b.Property<string>("Eposta").HasMaxLength(120).HasColumnType("character varying(120)");
            b.Property<string>("IsletmeNo").IsRequired().HasMaxLength(16).HasColumnType("character varying(16)");
            b.Property<string>("IsletmeSlug").IsRequired().HasMaxLength(24).HasColumnType("character varying(24)");
            b.Property<DateTime?>("LisansBitisTarihi").HasColumnType("timestamp without time zone");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("SonSenkronHatasi").HasMaxLength(400).HasColumnType("character varying(400)");
            b.Property<DateTime?>("SonSenkronTarihi").HasColumnType("timestamp without time zone");
            b.Property<string>("SubelerJson").HasColumnType("text");
            b.Property<string>("Telefon").HasMaxLength(30).HasColumnType("character varying(30)");
            b.Property<string>("Unvan").IsRequired().HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<string>("VergiDairesi").HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<string>("VergiNo").HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("Yetkili").HasMaxLength(100).HasColumnType("character varying(100)");
            b.HasKey("Id");
            b.HasIndex("IsletmeNo");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("IsletmeProfilleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AcanPersonelId").HasColumnType("uuid");
            b.Property<DateTime>("AcilisTarihi").HasColumnType("timestamp without time zone");
            // Opening cash amount is required; the counted closing amount stays null until the
            // session is closed.
            b.Property<decimal>("AcilisTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<DateTime?>("KapanisTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid?>("KapatanPersonelId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            // Nullable: null means not counted yet, which is distinct from a count of 0.00.
            b.Property<decimal?>("SayilanKapanisTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("AcanPersonelId");
            b.HasIndex("Durum");
            b.HasIndex("KapatanPersonelId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("KasaOturumlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<bool>("EkranVarMi").HasColumnType("boolean");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<Guid?>("YaziciId").HasColumnType("uuid");
            b.HasKey("Id");
            // Station names are unique across the whole database, not per branch, and deleted rows
            // still hold their name.
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("YaziciId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("KdsIstasyonlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AdisyonKalemId").HasColumnType("uuid");
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<DateTime?>("HazirTarihi").HasColumnType("timestamp without time zone");
            b.Property<DateTime?>("HazirlamayaBaslamaTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid?>("HazirlayanPersonelId").HasColumnType("uuid");
            b.Property<Guid>("IstasyonId").HasColumnType("uuid");
            b.Property<DateTime>("KuyrugaGirisTarihi").HasColumnType("timestamp without time zone");
            // Priority is part of the queue sort, so changing the value changes the order work
            // appears in.
            b.Property<short>("Oncelik").HasColumnType("smallint");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<DateTime?>("TeslimTarihi").HasColumnType("timestamp without time zone");
            // Kitchen stations and terminals can race on a queue row's status. A stale update here
            // fails instead of overwriting the other change.
            b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");
            b.HasKey("Id");
            // Enforces the one-to-one with AdisyonKalem at database level; a second queue insert
            // for the same line fails.
            b.HasIndex("AdisyonKalemId").IsUnique();
            b.HasIndex("HazirlayanPersonelId");
            b.HasIndex("KuyrugaGirisTarihi");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // Column order matches a station's pending-work query: filter by station and status,
            // then sort by priority and entry time. Reordering the columns stops the index from
            // serving that sort.
            b.HasIndex("IstasyonId", "Durum", "Oncelik", "KuyrugaGirisTarihi");
            b.ToTable("KdsKuyruklari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategori", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(60).HasColumnType("character varying(60)");
            b.Property<Guid>("PersonelId").HasColumnType("uuid");
            b.Property<string>("RenkKodu").IsRequired().HasMaxLength(9).HasColumnType("character varying(9)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<string>("Uygulama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.HasKey("Id");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.HasIndex("PersonelId", "Uygulama", "Sira");
            b.ToTable("KisiselKategoriler", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategoriUrun", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("KisiselKategoriId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<Guid>("UrunId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("UrunId");
            // A product appears once per personal category.
            b.HasIndex("KisiselKategoriId", "UrunId").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("KisiselKategoriUrunleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("AracTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<short>("EnCokEszamanliPaket").HasColumnType("smallint");
            b.Property<DateTime?>("MesaiBaslangici").HasColumnType("timestamp without time zone");
            b.Property<Guid>("PersonelId").HasColumnType("uuid");
            b.Property<string>("PlakaNo").HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<double?>("SonBoylam").HasColumnType("double precision");
            b.Property<double?>("SonEnlem").HasColumnType("double precision");
            b.Property<double?>("SonKonumDogrulugu").HasColumnType("double precision");
            b.Property<DateTime?>("SonKonumTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<DateTime?>("TahminiDonusTarihi").HasColumnType("timestamp without time zone");
            b.Property<long>("ToplamTeslimatSayisi").HasColumnType("bigint");
            b.HasKey("Id");
            b.HasIndex("PersonelId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // Finds a branch's couriers in a given status, for example available ones for
            // assignment.
            b.HasIndex("SubeId", "Durum");
            // A staff member can be a courier at most once per branch, but may be a courier in
            // several branches.
            b.HasIndex("SubeId", "PersonelId").IsUnique();
            b.ToTable("Kuryeler", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeAyar", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("AtamaStratejisi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<short>("EnCokEszamanliPaket").HasColumnType("smallint");
            b.Property<double?>("IsletmeBoylam").HasColumnType("double precision");
            b.Property<double?>("IsletmeEnlem").HasColumnType("double precision");
            b.Property<short>("KonumGecmisiSaklamaGunu").HasColumnType("smallint");
            b.Property<bool>("KonumGecmisiSaklansinMi").HasColumnType("boolean");
            b.Property<short>("KonumGuncellemeSaniye").HasColumnType("smallint");
            b.Property<bool>("ModulAcikMi").HasColumnType("boolean");
            b.Property<short>("OrtalamaHazirlikDakikasi").HasColumnType("smallint");
            b.Property<bool>("OtomatikAtamaAcikMi").HasColumnType("boolean");
            b.Property<bool>("PazarYeriPaketleriDahilMi").HasColumnType("boolean");
            b.Property<string>("RotaSunucusuAdresi").HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<int>("TeslimatYaricapMetre").HasColumnType("integer");
            b.HasKey("Id");
            // One courier settings row per branch; inserting a second for the same branch fails.
            b.HasIndex("SubeId").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("KuryeAyarlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeKonumKaydi", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<double>("Boylam").HasColumnType("double precision");
            b.Property<double?>("Dogruluk").HasColumnType("double precision");
            b.Property<double>("Enlem").HasColumnType("double precision");
            b.Property<double?>("HizKmS").HasColumnType("double precision");
            // Despite the Utc suffix the column type stores no zone, so UTC-ness depends only on
            // the writer; comparing it with the local-time columns needs care.
            b.Property<DateTime>("KayitTarihiUtc").HasColumnType("timestamp without time zone");
            b.Property<Guid>("KuryeId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<Guid?>("TeslimatId").HasColumnType("uuid");
            b.HasKey("Id");
            // Reads one courier's track over a time range.
            b.HasIndex("KuryeId", "KayitTarihiUtc");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("KuryeKonumKayitlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<short>("Kapasite").HasColumnType("smallint");
            b.Property<string>("MasaNo").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<short>("Numara").HasColumnType("smallint");
            b.Property<bool>("RezerveMi").HasColumnType("boolean");
            b.Property<string>("RezerveNotu").HasMaxLength(120).HasColumnType("character varying(120)");
            b.Property<DateTime?>("RezerveSaati").HasColumnType("timestamp without time zone");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SalonId").HasColumnType("uuid");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // Table codes and table numbers are each unique within a hall, including soft-deleted
            // tables, so a deleted table's number can't be given to a new one in the same hall.
            b.HasIndex("SalonId", "MasaNo").IsUnique();
            b.HasIndex("SalonId", "Numara").IsUnique();
            b.ToTable("Masalar", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.MobilKopruAyar", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("AnahtarKimligi").HasMaxLength(32).HasColumnType("character varying(32)");
            b.Property<bool>("BossAcikMi").HasColumnType("boolean");
            b.Property<string>("GizliAnahtar").HasMaxLength(512).HasColumnType("character varying(512)");
            b.Property<string>("IsletmeSlug").HasMaxLength(24).HasColumnType("character varying(24)");
            b.Property<bool>("KuryeAcikMi").HasColumnType("boolean");
            b.Property<DateTime?>("LisansBitisTarihi").HasColumnType("timestamp without time zone");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<DateTime?>("SonBaglantiTarihi").HasColumnType("timestamp without time zone");
            b.Property<DateTime?>("SonKayitTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<string>("SubeSlug").HasMaxLength(24).HasColumnType("character varying(24)");
            b.Property<string>("SunucuAdresi").IsRequired().HasMaxLength(200).HasColumnType("character varying(200)");
            b.HasKey("Id");
            // One mobile bridge configuration per branch.
            b.HasIndex("SubeId").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("MobilKopruAyarlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.MusteriTuru", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Aciklama").HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<string>("Ad").IsRequired().HasMaxLength(60).HasColumnType("character varying(60)");
            b.Property<string>("KodAyraci").HasColumnType("text");
            b.Property<short>("KodBasamak").HasColumnType("smallint");
            b.Property<string>("KodOneki").HasColumnType("text");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            // Counter for the next generated code. Code creation reads and advances it; with no
            // concurrency token here, simultaneous code creation can produce the same value.
            b.Property<int>("SonrakiKodDegeri").HasColumnType("integer");
            b.HasKey("Id");
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("MusteriTurleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Aciklama").HasMaxLength(255).HasColumnType("character varying(255)");
            b.Property<Guid>("AdisyonId").HasColumnType("uuid");
            b.Property<Guid>("AlanPersonelId").HasColumnType("uuid");
            b.Property<Guid?>("CariId").HasColumnType("uuid");
            b.Property<string>("IptalNedeni").HasMaxLength(255).HasColumnType("character varying(255)");
            b.Property<Guid>("OdemeTipiId").HasColumnType("uuid");
            b.Property<decimal>("OdenenTutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<string>("OkcFisNo").HasColumnType("text");
            b.Property<string>("OkcIslemNo").HasColumnType("text");
            b.Property<string>("OkcKartMaskesi").HasColumnType("text");
            b.Property<string>("OkcOnayKodu").HasColumnType("text");
            b.Property<string>("OkcRrn").HasColumnType("text");
            b.Property<string>("OkcTerminalSeriNo").HasColumnType("text");
            b.Property<decimal>("ParaUstu").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<decimal>("Tutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.HasKey("Id");
            b.HasIndex("AdisyonId");
            b.HasIndex("AlanPersonelId");
            b.HasIndex("CariId");
            b.HasIndex("OdemeTipiId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Odemeler", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AdisyonKalemId").HasColumnType("uuid");
            b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            b.Property<Guid>("OdemeId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<decimal>("Tutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.HasKey("Id");
            b.HasIndex("AdisyonKalemId");
            b.HasIndex("OdemeId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("OdemeKalemleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");
            // Default false matches the CLR default, so omitting the value and sending false give
            // the same result.
            b.Property<bool>("CariMi").ValueGeneratedOnAdd().HasColumnType("boolean").HasDefaultValue(false);
            b.Property<bool>("EntegrasyonluMu").HasColumnType("boolean");
            // Because of ValueGeneratedOnAdd with a database default of true, EF omits this column
            // on insert when the property holds the CLR default false. A new payment type created
            // with false is therefore stored as true; a later update is needed to make it false.
            b.Property<bool>("KasayaGirer").ValueGeneratedOnAdd().HasColumnType("boolean").HasDefaultValue(true);
            b.Property<bool>("NakitMi").HasColumnType("boolean");
            b.Property<bool>("OkcyeGonderilsinMi").HasColumnType("boolean");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("Saglayici").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<string>("Tur").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.HasKey("Id");
            // Payment type names are unique, soft-deleted ones included.
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("OdemeTipleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipiParametresi", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Anahtar").IsRequired().HasMaxLength(40).HasColumnType("character varying(40)");
            b.Property<string>("Deger").HasMaxLength(512).HasColumnType("character varying(512)");
            b.Property<Guid>("OdemeTipiId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.HasKey("Id");
            // Each parameter key appears once per payment type.
            b.HasIndex("OdemeTipiId", "Anahtar").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("OdemeTipiParametreleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OkcCihaz", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<string>("Aktarim").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("Cerceveleme").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("CihazAdresi").HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<int>("CihazPortu").HasColumnType("integer");
            b.Property<string>("CihazTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("KopruAdresi").HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("Saglama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("SeriPortu").HasMaxLength(30).HasColumnType("character varying(30)");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<string>("TerminalSeriNo").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("UzunlukModu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<bool>("VarsayilanMi").HasColumnType("boolean");
            b.Property<int>("ZamanAsimiMs").HasColumnType("integer");
            b.HasKey("Id");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.HasIndex("SubeId", "Ad").IsUnique();
            b.ToTable("OkcCihazlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OlayKuyrugu", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid>("AgregaId").HasColumnType("uuid");
            b.Property<string>("AgregaTipi").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");
            b.Property<DateTime?>("IslenmeTarihi").HasColumnType("timestamp without time zone");
            b.Property<string>("Kanal").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("OlayTipi").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<long>("Sira").ValueGeneratedOnAdd().HasColumnType("bigint");
            // Sira is a database-assigned, strictly increasing bigint, and consumers can read
            // events in insert order by it. As with any sequence, gaps appear after rollbacks, and
            // a higher Sira may commit before a lower one.
            NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("Sira"));
            // jsonb validates the JSON on insert, so malformed payloads fail at write time. Key
            // order and whitespace are not preserved.
            b.Property<string>("Veri").IsRequired().HasColumnType("jsonb");
            b.HasKey("Id");
            // Supports finding events with no processing time set, which are still unprocessed.
            b.HasIndex("IslenmeTarihi");
            b.HasIndex("Sira").IsUnique();
            // Serves per-channel reads in event order, for example everything on a channel after a
            // given Sira.
            b.HasIndex("Kanal", "Sira");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // Ordered event history for a single aggregate.
            b.HasIndex("AgregaTipi", "AgregaId", "Sira");
            b.ToTable("OlayKuyruklari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriAyar", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("ApiAnahtari").IsRequired().HasMaxLength(512).HasColumnType("character varying(512)");
            b.Property<string>("ApiAnahtariMaskeli").HasMaxLength(40).HasColumnType("character varying(40)");
            b.Property<string>("ApiSifresi").IsRequired().HasMaxLength(512).HasColumnType("character varying(512)");
            b.Property<string>("MagazaId").HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<short>("OtomatikHazirDakika").HasColumnType("smallint");
            b.Property<bool>("OtomatikHazirYapsinMi").HasColumnType("boolean");
            b.Property<short>("OtomatikHazirlikSuresiDk").HasColumnType("smallint");
            b.Property<bool>("OtomatikKabulEtsinMi").HasColumnType("boolean");
            b.Property<string>("Platform").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("SandboxMi").HasColumnType("boolean");
            b.Property<string>("SaticiId").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<DateTime?>("SonSenkronTarihi").HasColumnType("timestamp without time zone");
            b.Property<string>("WebhookGizliAnahtari").HasMaxLength(512).HasColumnType("character varying(512)");
            b.Property<string>("YetkiliEposta").HasMaxLength(150).HasColumnType("character varying(150)");
            b.HasKey("Id");
            // One marketplace configuration per platform for the whole database, not per branch.
            b.HasIndex("Platform").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("PazarYeriAyarlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("HamVeri").HasColumnType("text");
            b.Property<DateTime?>("KabulTarihi").HasColumnType("timestamp without time zone");
            b.Property<string>("KalemOzeti").IsRequired().HasMaxLength(2000).HasColumnType("character varying(2000)");
            b.Property<string>("KaynakUygulama").HasMaxLength(50).HasColumnType("character varying(50)");
            b.Property<string>("MusteriAdi").HasMaxLength(150).HasColumnType("character varying(150)");
            b.Property<string>("MusteriNotu").HasMaxLength(500).HasColumnType("character varying(500)");
            b.Property<string>("MusteriTelefonu").HasMaxLength(30).HasColumnType("character varying(30)");
            b.Property<string>("OdemeYontemi").HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<bool>("OtomatikIslendiMi").HasColumnType("boolean");
            b.Property<string>("PaketId").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<string>("Platform").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("SiparisNo").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");
            b.Property<DateTime>("SiparisTarihi").HasColumnType("timestamp without time zone");
            b.Property<string>("TeslimatAdresi").HasMaxLength(1000).HasColumnType("character varying(1000)");
            b.Property<string>("TeslimatModeli").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<decimal>("TeslimatTutari").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<decimal>("ToplamTutar").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            // Marketplace order status may be changed both by incoming platform calls and by
            // staff. The token makes the second, stale write fail.
            b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");
            b.HasKey("Id");
            b.HasIndex("Durum");
            // Idempotency key for incoming marketplace orders: the same package id from the same
            // platform can't be stored twice, so a repeated notification fails on insert rather
            // than creating a duplicate.
            b.HasIndex("Platform", "PaketId").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("PazarYeriSiparisleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Personel", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<Guid>("AuthUserId").HasColumnType("uuid");
            b.Property<string>("FcmToken").HasColumnType("text");
            b.Property<string>("KullaniciAdi").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<string>("PersonelKodu").IsRequired().HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("PinHash").HasMaxLength(255).HasColumnType("character varying(255)");
            b.Property<string>("Rol").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<Guid?>("RolTanimiId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("Soyad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.HasKey("Id");
            // Each staff record maps to exactly one auth user. This index has no soft-delete
            // filter, so a deleted staff row still holds its AuthUserId.
            b.HasIndex("AuthUserId").IsUnique();
            // Empty usernames are left out of the uniqueness check, so any number of staff can
            // have "". A soft-deleted user's name can be taken again.
            b.HasIndex("KullaniciAdi").IsUnique().HasFilter("\"KullaniciAdi\" <> '' and \"RowIsDeleted\" = false");
            // No soft-delete filter: a deleted staff member's code cannot be reused.
            b.HasIndex("PersonelKodu").IsUnique();
            b.HasIndex("Rol");
            b.HasIndex("RolTanimiId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Personeller", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelArayuzTercihi", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("AdisyonKonumu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("KategoriKonumu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<short>("NumpadOlcegi").HasColumnType("smallint");
            b.Property<Guid>("PersonelId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("UrunFotograflari").HasColumnType("boolean");
            b.Property<short>("UrunSutunSayisi").HasColumnType("smallint");
            b.Property<string>("Uygulama").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.HasKey("Id");
            // One interface preference row per staff member and application.
            b.HasIndex("PersonelId", "Uygulama").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("PersonelArayuzTercihleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<DateTime>("BaslangicTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid>("CihazId").HasColumnType("uuid");
            b.Property<DateTime?>("KapanisTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid>("PersonelId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<DateTime>("SonIstekTarihi").HasColumnType("timestamp without time zone");
            b.HasKey("Id");
            b.HasIndex("CihazId");
            // Finding a staff member's open sessions, those without a KapanisTarihi.
            b.HasIndex("PersonelId", "KapanisTarihi");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("PersonelOturumlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuAyar", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("AnahtarKimligi").IsRequired().HasMaxLength(32).HasColumnType("character varying(32)");
            b.Property<double?>("Boylam").HasColumnType("double precision");
            // Plain numeric with no precision or scale, so any number of decimals is kept as
            // given, unlike the fixed-scale money columns elsewhere.
            b.Property<decimal>("EnAzSepetTutari").HasColumnType("numeric");
            b.Property<double?>("Enlem").HasColumnType("double precision");
            b.Property<bool>("FiyatlariGoster").HasColumnType("boolean");
            b.Property<string>("GizliAnahtar").HasMaxLength(512).HasColumnType("character varying(512)");
            b.Property<string>("IsletmeAdi").HasMaxLength(160).HasColumnType("character varying(160)");
            b.Property<string>("IsletmeSlug").IsRequired().HasMaxLength(24).HasColumnType("character varying(24)");
            b.Property<int>("KonumDogrulukMetre").HasColumnType("integer");
            b.Property<int>("KonumToleransMetre").HasColumnType("integer");
            b.Property<bool>("KoyuTema").HasColumnType("boolean");
            b.Property<DateTime>("LisansBitisTarihi").HasColumnType("timestamp without time zone");
            b.Property<string>("MenuAdresi").IsRequired().HasMaxLength(300).HasColumnType("character varying(300)");
            b.Property<bool>("PaketSiparisAcik").HasColumnType("boolean");
            b.Property<string>("PaketTelefonu").HasColumnType("text");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("SiparisModu").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<DateTime?>("SonGonderimTarihi").HasColumnType("timestamp without time zone");
            // bigint counters for QR menu sync progress; they are not database-generated, so the
            // writer must advance them.
            b.Property<long>("SonSinyalSirasi").HasColumnType("bigint");
            b.Property<long>("SonSurum").HasColumnType("bigint");
            b.Property<string>("SubeAdi").HasMaxLength(160).HasColumnType("character varying(160)");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<string>("SubeSlug").IsRequired().HasMaxLength(24).HasColumnType("character varying(24)");
            b.Property<string>("SunucuAdresi").IsRequired().HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<string>("VurguRengi").HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("WifiAdi").HasColumnType("text");
            b.Property<bool>("WifiPaylasilsin").HasColumnType("boolean");
            b.Property<string>("WifiSifresi").HasColumnType("text");
            b.Property<bool>("YayindaMi").HasColumnType("boolean");
            b.HasKey("Id");
            // One QR menu configuration per branch.
            b.HasIndex("SubeId").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("QrMenuAyarlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<bool>("FiyatGizli").HasColumnType("boolean");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<Guid>("UrunId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("UrunId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.HasIndex("SubeId", "UrunId").IsUnique();
            b.ToTable("QrMenuUrunleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrSiparis", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid?>("AdisyonId").HasColumnType("uuid");
            b.Property<string>("Adres").HasMaxLength(400).HasColumnType("character varying(400)");
            b.Property<Guid>("DisKimlik").HasColumnType("uuid");
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            // jsonb: the line list must be valid JSON or the insert fails.
            b.Property<string>("Kalemler").IsRequired().HasColumnType("jsonb");
            b.Property<DateTime?>("KararTarihi").HasColumnType("timestamp without time zone");
            b.Property<Guid?>("MasaId").HasColumnType("uuid");
            b.Property<string>("MasaNo").HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("MusteriAdi").HasMaxLength(80).HasColumnType("character varying(80)");
            b.Property<string>("Not").HasMaxLength(300).HasColumnType("character varying(300)");
            b.Property<string>("RedNedeni").HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<DateTime>("SiparisTarihi").HasColumnType("timestamp without time zone");
            // Plain bigint, not an identity column, so this order number is assigned by
            // application code.
            b.Property<long>("Sira").HasColumnType("bigint");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<string>("Telefon").HasMaxLength(24).HasColumnType("character varying(24)");
            b.Property<string>("Tip").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            // Narrower than order totals: numeric(12,2) caps at 9,999,999,999.99.
            b.Property<decimal>("Tutar").HasPrecision(12, 2).HasColumnType("numeric(12,2)");
            b.HasKey("Id");
            b.HasIndex("AdisyonId");
            b.HasIndex("MasaId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // The external id is unique per branch, so a resubmitted QR order with the same
            // DisKimlik is rejected instead of duplicated.
            b.HasIndex("SubeId", "DisKimlik").IsUnique();
            b.HasIndex("SubeId", "Durum");
            b.ToTable("QrSiparisleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.RolTanimi", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Aciklama").HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<string>("Ad").IsRequired().HasMaxLength(60).HasColumnType("character varying(60)");
            b.Property<string>("KodAyraci").HasColumnType("text");
            b.Property<short>("KodBasamak").HasColumnType("smallint");
            b.Property<string>("KodOneki").HasColumnType("text");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<int>("SonrakiKodDegeri").HasColumnType("integer");
            b.Property<string>("TabanRol").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.HasKey("Id");
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("RolTanimlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.RolYetki", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Rol").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("YetkiKodu").IsRequired().HasMaxLength(120).HasColumnType("character varying(120)");
            b.HasKey("Id");
            // A permission code is granted once per role.
            b.HasIndex("Rol", "YetkiKodu").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("RolYetkileri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<string>("Kod").IsRequired().HasMaxLength(6).HasColumnType("character varying(6)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.HasKey("Id");
            // Hall names and codes are unique globally, not per branch, and soft-deleted halls
            // keep theirs.
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("Kod").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Salonlar", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Aciklama").HasMaxLength(255).HasColumnType("character varying(255)");
            b.Property<Guid?>("AdisyonKalemId").HasColumnType("uuid");
            b.Property<decimal>("BirimFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<string>("HareketTipi").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("Kaynak").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            b.Property<decimal>("OncekiMiktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            b.Property<Guid>("PersonelId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<decimal>("SonrakiMiktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            b.Property<Guid>("StokKalemId").HasColumnType("uuid");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<Guid?>("TedarikciId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("AdisyonKalemId");
            b.HasIndex("PersonelId");
            b.HasIndex("TedarikciId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // A stock item's movements in creation order. OncekiMiktar and SonrakiMiktar record
            // the balance before and after each movement.
            b.HasIndex("StokKalemId", "RowCreatedDate");
            b.ToTable("StokHareketleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokKalem", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
            b.Property<string>("Birim").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<decimal>("KritikSeviye").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            b.Property<decimal>("MevcutMiktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            b.Property<int>("PaketIciAdet").HasColumnType("integer");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<decimal>("SonAlisFiyati").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            // MevcutMiktar is a running balance, so concurrent stock movements must not overwrite
            // each other. A losing writer gets a concurrency exception and has to reload and
            // retry.
            b.Property<int>("Versiyon").IsConcurrencyToken().HasColumnType("integer");
            b.HasKey("Id");
            // Stock item names are unique globally even though items carry a SubeId, so two
            // branches can't have an item with the same name.
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("StokKalemleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Sube", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(100).HasColumnType("character varying(100)");
            b.Property<string>("Adres").HasMaxLength(250).HasColumnType("character varying(250)");
            b.Property<string>("Kod").IsRequired().HasMaxLength(10).HasColumnType("character varying(10)");
            b.Property<string>("LisansAnahtari").HasMaxLength(512).HasColumnType("character varying(512)");
            b.Property<bool>("MerkezMi").HasColumnType("boolean");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("SunucuSlug").HasColumnType("text");
            b.Property<string>("Telefon").HasMaxLength(30).HasColumnType("character varying(30)");
            b.HasKey("Id");
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("Kod").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Subeler", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.SubeUrunFiyat", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<decimal>("Fiyat").HasPrecision(18, 2).HasColumnType("numeric(18,2)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<Guid>("UrunId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("UrunId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // One live price per branch and product. Soft-deleted prices don't count, so a price
            // can be replaced by soft-deleting the old row and inserting a new one.
            b.HasIndex("SubeId", "UrunId").IsUnique().HasFilter("\"RowIsDeleted\" = false");
            b.ToTable("SubeUrunFiyatlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TartiAyari", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<string>("Adres").HasMaxLength(120).HasColumnType("character varying(120)");
            // Dividers scale the raw digits read from a scale barcode into weight or price. For
            // example, with a divider of 1000, digits 01250 give 1.250.
            b.Property<int>("AgirlikBoleni").HasColumnType("integer");
            b.Property<string>("AgirlikOneki").IsRequired().HasMaxLength(3).HasColumnType("character varying(3)");
            b.Property<int>("FiyatBoleni").HasColumnType("integer");
            b.Property<string>("FiyatOneki").IsRequired().HasMaxLength(3).HasColumnType("character varying(3)");
            b.Property<string>("Marka").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            // Digit counts define how a scale barcode is split after the prefix, so they must
            // match how the scale is configured.
            b.Property<short>("PluHaneSayisi").HasColumnType("smallint");
            b.Property<int>("Port").HasColumnType("integer");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("VarsayilanMi").HasColumnType("boolean");
            b.Property<short>("VeriHaneSayisi").HasColumnType("smallint");
            b.HasKey("Id");
            // Scale configuration names are unique globally, including deleted rows.
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("TartiAyarlari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Tedarikci", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<string>("Telefon").HasMaxLength(20).HasColumnType("character varying(20)");
            b.Property<string>("VergiNo").HasMaxLength(20).HasColumnType("character varying(20)");
            b.HasKey("Id");
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Tedarikciler", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid?>("AdisyonId").HasColumnType("uuid");
            b.Property<DateTime?>("AtamaTarihi").HasColumnType("timestamp without time zone");
            b.Property<string>("BasarisizlikNedeni").HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<double?>("Boylam").HasColumnType("double precision");
            b.Property<string>("Durum").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<double?>("Enlem").HasColumnType("double precision");
            b.Property<string>("Kaynak").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<Guid?>("KuryeId").HasColumnType("uuid");
            b.Property<int?>("MesafeMetre").HasColumnType("integer");
            b.Property<string>("MusteriAdi").HasMaxLength(120).HasColumnType("character varying(120)");
            b.Property<string>("MusteriAdres").HasMaxLength(400).HasColumnType("character varying(400)");
            b.Property<string>("MusteriTelefon").HasMaxLength(24).HasColumnType("character varying(24)");
            b.Property<string>("Not").HasMaxLength(300).HasColumnType("character varying(300)");
            b.Property<Guid?>("OdemeTipiId").HasColumnType("uuid");
            // Same as KayitTarihiUtc: the column itself does not record that the value is UTC.
            b.Property<DateTime>("OlusturmaTarihiUtc").HasColumnType("timestamp without time zone");
            b.Property<bool>("OnOdemeliMi").HasColumnType("boolean");
            b.Property<bool>("OtomatikAtandiMi").HasColumnType("boolean");
            b.Property<Guid?>("PazarYeriSiparisId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<int?>("TahminiSureDk").HasColumnType("integer");
            b.Property<decimal>("TahsilatTutari").HasPrecision(12, 2).HasColumnType("numeric(12,2)");
            b.Property<DateTime?>("TeslimTarihi").HasColumnType("timestamp without time zone");
            b.Property<long>("TeslimatNo").ValueGeneratedOnAdd().HasColumnType("bigint");
            // Delivery numbers are generated by the database like AdisyonNo; explicit values are
            // rejected and gaps are possible.
            NpgsqlPropertyBuilderExtensions.UseIdentityAlwaysColumn(b.Property<long>("TeslimatNo"));
            b.Property<DateTime?>("YolaCikisTarihi").HasColumnType("timestamp without time zone");
            b.HasKey("Id");
            // At most one live delivery per order. Soft-deleted deliveries and ones without an
            // order are ignored, so a failed delivery can be soft-deleted and recreated.
            b.HasIndex("AdisyonId").IsUnique().HasFilter("\"AdisyonId\" is not null and \"RowIsDeleted\" = false");
            b.HasIndex("KuryeId");
            b.HasIndex("OdemeTipiId");
            // At most one live delivery per marketplace order, with the same exclusions as the
            // AdisyonId index.
            b.HasIndex("PazarYeriSiparisId").IsUnique().HasFilter("\"PazarYeriSiparisId\" is not null and \"RowIsDeleted\" = false");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.HasIndex("SubeId", "Durum");
            // A courier's deliveries in a branch by status, for example their open packages.
            b.HasIndex("SubeId", "KuryeId", "Durum");
            b.ToTable("Teslimatlar", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TeslimatOdeme", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<Guid?>("AdisyonOdemeId").HasColumnType("uuid");
            b.Property<Guid>("OdemeTipiId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<Guid>("TeslimatId").HasColumnType("uuid");
            b.Property<decimal>("Tutar").HasPrecision(12, 2).HasColumnType("numeric(12,2)");
            b.HasKey("Id");
            b.HasIndex("OdemeTipiId");
            b.HasIndex("TeslimatId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("TeslimatOdemeleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Aciklama").HasMaxLength(500).HasColumnType("character varying(500)");
            b.Property<string>("Ad").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
            // Required but defaulting to an empty string, so products without allergen data store
            // "" rather than null.
            b.Property<string>("Alerjenler").IsRequired().ValueGeneratedOnAdd().HasMaxLength(200).HasColumnType("character varying(200)").HasDefaultValue("");
            b.Property<string>("Barkod").HasMaxLength(32).HasColumnType("character varying(32)");
            b.Property<decimal>("Fiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            // Photos are stored inline as bytea, so queries loading whole product or category rows
            // also load the image bytes.
            b.Property<byte[]>("Foto").HasColumnType("bytea");
            b.Property<bool>("FotoSadeceQrMenude").HasColumnType("boolean");
            b.Property<short>("HazirlikSuresiDk").HasColumnType("smallint");
            b.Property<bool>("HizliSatistaGorunur").HasColumnType("boolean");
            b.Property<int?>("Kalori").HasColumnType("integer");
            b.Property<Guid>("KategoriId").HasColumnType("uuid");
            b.Property<Guid?>("KdsIstasyonId").HasColumnType("uuid");
            b.Property<decimal>("KdvOrani").HasPrecision(5, 2).HasColumnType("numeric(5,2)");
            // Same default trap as KasayaGirer: inserting a product with false leaves the column
            // out and the database writes true.
            b.Property<bool>("MutfaktaGosterilsin").ValueGeneratedOnAdd().HasColumnType("boolean").HasDefaultValue(true);
            b.Property<string>("RenkKodu").HasMaxLength(9).HasColumnType("character varying(9)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            // A null unit on insert takes the database default "Adet". The column is required, so
            // null can never be stored.
            b.Property<string>("SatisBirimi").IsRequired().ValueGeneratedOnAdd().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)").HasDefaultValue("Adet");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<string>("TartiPlu").HasMaxLength(10).HasColumnType("character varying(10)");
            b.Property<string>("UrunKodu").IsRequired().HasMaxLength(30).HasColumnType("character varying(30)");
            b.HasKey("Id");
            // Barcode is unique when present, deleted products included. Many products may have no
            // barcode.
            b.HasIndex("Barkod").IsUnique().HasFilter("\"Barkod\" IS NOT NULL");
            b.HasIndex("KategoriId");
            b.HasIndex("KdsIstasyonId");
            // Scale PLU codes must be unique when set, because a weighed-item barcode is resolved
            // back to one product by this value.
            b.HasIndex("TartiPlu").IsUnique().HasFilter("\"TartiPlu\" IS NOT NULL");
            // No filter: product codes stay taken even after soft deletion.
            b.HasIndex("UrunKodu").IsUnique();
            b.HasIndex("HizliSatistaGorunur", "Sira");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Urunler", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunKategori", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<byte[]>("Foto").HasColumnType("bytea");
            b.Property<bool>("FotoSadeceQrMenude").HasColumnType("boolean");
            b.Property<string>("KodAyraci").HasColumnType("text");
            b.Property<short>("KodBasamak").HasColumnType("smallint");
            b.Property<string>("KodOneki").HasColumnType("text");
            // The default "#607D8B" uses exactly the 7 characters this column allows. A longer
            // colour form such as #RRGGBBAA would not fit here, although Urun.RenkKodu allows 9.
            b.Property<string>("RenkKodu").IsRequired().ValueGeneratedOnAdd().HasMaxLength(7).HasColumnType("character varying(7)").HasDefaultValue("#607D8B");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<int>("SonrakiKodDegeri").HasColumnType("integer");
            b.HasKey("Id");
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("UrunKategorileri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Birim").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<decimal>("Miktar").HasPrecision(12, 3).HasColumnType("numeric(12,3)");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("StokKalemId").HasColumnType("uuid");
            b.Property<Guid>("UrunId").HasColumnType("uuid");
            b.HasKey("Id");
            b.HasIndex("StokKalemId");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // A recipe lists each stock item once per product; amounts must be combined, not added
            // as a second row.
            b.HasIndex("UrunId", "StokKalemId").IsUnique();
            b.ToTable("UrunReceteleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<decimal>("EkFiyat").HasPrecision(14, 2).HasColumnType("numeric(14,2)");
            b.Property<Guid>("GrupId").HasColumnType("uuid");
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.HasKey("Id");
            // Option names are unique within a group, and group names within a product.
            b.HasIndex("GrupId", "Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            // Options belong to a group, and groups to a product, both with Cascade, so removing a
            // product takes its whole option tree.
            b.ToTable("UrunSecenekleri", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(75).HasColumnType("character varying(75)");
            b.Property<bool>("CokluSecim").HasColumnType("boolean");
            // Defaults of 0 equal the CLR default, so the value written on insert is the same
            // whether or not EF sends it.
            b.Property<short>("EnAzSecim").ValueGeneratedOnAdd().HasColumnType("smallint").HasDefaultValue((short)0);
            b.Property<short>("EnCokSecim").ValueGeneratedOnAdd().HasColumnType("smallint").HasDefaultValue((short)0);
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<short>("Sira").HasColumnType("smallint");
            b.Property<Guid>("UrunId").HasColumnType("uuid");
            b.Property<bool>("Zorunlu").HasColumnType("boolean");
            b.HasKey("Id");
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.HasIndex("UrunId", "Ad").IsUnique();
            b.ToTable("UrunSecenekGruplari", "restoran");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Yazici", b =>
        {
            b.Property<Guid>("Id").ValueGeneratedOnAdd().HasColumnType("uuid");
            b.Property<string>("Ad").IsRequired().HasMaxLength(50).HasColumnType("character varying(50)");
            b.Property<string>("Adres").IsRequired().HasMaxLength(150).HasColumnType("character varying(150)");
            b.Property<string>("AltBilgi").HasMaxLength(200).HasColumnType("character varying(200)");
            // An insert with 0 stores 48, for the same reason as Port.
            b.Property<short>("KarakterGenisligi").ValueGeneratedOnAdd().HasColumnType("smallint").HasDefaultValue((short)48);
            b.Property<bool>("OtomatikMutfakFisi").HasColumnType("boolean");
            // An insert with Port 0 omits the column, so the printer gets 9100. A port of 0 can't
            // be stored on insert.
            b.Property<int>("Port").ValueGeneratedOnAdd().HasColumnType("integer").HasDefaultValue(9100);
            b.Property<DateTime>("RowCreatedDate").HasColumnType("timestamp without time zone");
            b.Property<bool>("RowIsActive").HasColumnType("boolean");
            b.Property<bool>("RowIsDeleted").HasColumnType("boolean");
            b.Property<DateTime?>("RowUpdatedDate").HasColumnType("timestamp without time zone");
            b.Property<Guid>("SubeId").HasColumnType("uuid");
            b.Property<string>("Tip").IsRequired().HasMaxLength(40).IsUnicode(false).HasColumnType("character varying(40)");
            b.Property<string>("UstBilgi").HasMaxLength(200).HasColumnType("character varying(200)");
            b.Property<bool>("VarsayilanMi").HasColumnType("boolean");
            b.HasKey("Id");
            // Printer names are unique globally, including soft-deleted ones.
            b.HasIndex("Ad").IsUnique();
            b.HasIndex("RowIsActive", "RowIsDeleted");
            b.ToTable("Yazicilar", "restoran");
        });

        // Relationships are declared in a second pass after all entity shapes; the final pass
        // below only lists collection navigations.
        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel").WithMany().HasForeignKey("AcanPersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            // Self-reference for returns: a return order points at the order it reverses. Restrict
            // stops the source order from being hard-deleted while a return references it.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "IadeKaynakAdisyon").WithMany().HasForeignKey("IadeKaynakAdisyonId").OnDelete(DeleteBehavior.Restrict);
            // Every order must belong to a cash session, and a session with orders can't be
            // hard-deleted.
            b.HasOne("Mellanex.Restoran.Domain.Entities.KasaOturum", "KasaOturum").WithMany("Adisyonlar").HasForeignKey("KasaOturumId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa").WithMany().HasForeignKey("MasaId").OnDelete(DeleteBehavior.Restrict);
            b.Navigation("AcanPersonel");
            b.Navigation("IadeKaynakAdisyon");
            b.Navigation("KasaOturum");
            b.Navigation("Masa");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
        {
            // Hard-deleting an order removes its lines, their option rows and their kitchen queue
            // rows by cascade, unless a Restrict relation (payments or payment lines) stops the
            // delete first.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany("Kalemler").HasForeignKey("AdisyonId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "EkleyenPersonel").WithMany().HasForeignKey("EkleyenPersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            // The line-level counterpart of IadeKaynakAdisyonId; a returned line keeps its source
            // line from being hard-deleted.
            b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "IadeKaynakKalem").WithMany().HasForeignKey("IadeKaynakKalemId").OnDelete(DeleteBehavior.Restrict);
            b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("Adisyon");
            b.Navigation("EkleyenPersonel");
            b.Navigation("IadeKaynakKalem");
            b.Navigation("Urun");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalemSecenek", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithMany("Secenekler").HasForeignKey("AdisyonKalemId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenek", "UrunSecenek").WithMany().HasForeignKey("UrunSecenekId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("AdisyonKalem");
            b.Navigation("UrunSecenek");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonMasa", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany("Masalar").HasForeignKey("AdisyonId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa").WithMany().HasForeignKey("MasaId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("Adisyon");
            b.Navigation("Masa");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cari", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.MusteriTuru", "MusteriTuru").WithMany("Cariler").HasForeignKey("MusteriTuruId").OnDelete(DeleteBehavior.Restrict);
            b.Navigation("MusteriTuru");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.CariHareket", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany().HasForeignKey("AdisyonId").OnDelete(DeleteBehavior.Restrict);
            // Account movements pin the account, staff, and, when set, the order, payment and
            // payment type against hard deletion.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari").WithMany().HasForeignKey("CariId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme").WithMany().HasForeignKey("OdemeId").OnDelete(DeleteBehavior.Restrict);
            b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(DeleteBehavior.Restrict);
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("Adisyon");
            b.Navigation("Cari");
            b.Navigation("Odeme");
            b.Navigation("OdemeTipi");
            b.Navigation("Personel");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AcanPersonel").WithMany().HasForeignKey("AcanPersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "KapatanPersonel").WithMany().HasForeignKey("KapatanPersonelId").OnDelete(DeleteBehavior.Restrict);
            b.Navigation("AcanPersonel");
            b.Navigation("KapatanPersonel");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
        {
            // Deleting a printer keeps the station and clears its printer link.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Yazici", "Yazici").WithMany().HasForeignKey("YaziciId").OnDelete(DeleteBehavior.SetNull);
            b.Navigation("Yazici");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsKuyruk", b =>
        {
            // One-to-one: the unique index on AdisyonKalemId lets each order line have at most one
            // kitchen queue row, and it is deleted along with the line.
            b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithOne("KdsKuyruk").HasForeignKey("Mellanex.Restoran.Domain.Entities.KdsKuyruk", "AdisyonKalemId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "HazirlayanPersonel").WithMany().HasForeignKey("HazirlayanPersonelId").OnDelete(DeleteBehavior.Restrict);
            b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "Istasyon").WithMany().HasForeignKey("IstasyonId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("AdisyonKalem");
            b.Navigation("HazirlayanPersonel");
            b.Navigation("Istasyon");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategori", b =>
        {
            // Personal categories, and through them their product links, go with the staff member
            // when it is hard-deleted. The Restrict relations from orders and sessions usually
            // block that delete.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Personel");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategoriUrun", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.KisiselKategori", "KisiselKategori").WithMany("Urunler").HasForeignKey("KisiselKategoriId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            // Deleting a product also drops it from personal categories. Order lines reference
            // products with Restrict, so any product that has been sold can't be hard-deleted at
            // all.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("KisiselKategori");
            b.Navigation("Urun");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("Personel");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KuryeKonumKaydi", b =>
        {
            // Hard-deleting a courier deletes its whole location history with it.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye").WithMany().HasForeignKey("KuryeId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Kurye");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Masa", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Salon", "Salon").WithMany("Masalar").HasForeignKey("SalonId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("Salon");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
        {
            // Payments block hard deletion of their order. Removing an order with payments needs
            // the payments gone first, or has to go through RowIsDeleted.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany("Odemeler").HasForeignKey("AdisyonId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "AlanPersonel").WithMany().HasForeignKey("AlanPersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Cari", "Cari").WithMany().HasForeignKey("CariId").OnDelete(DeleteBehavior.Restrict);
            b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("Adisyon");
            b.Navigation("AlanPersonel");
            b.Navigation("Cari");
            b.Navigation("OdemeTipi");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeKalem", b =>
        {
            // Restrict here means an order line referenced by any payment line cannot be
            // hard-deleted. That also blocks the cascade from deleting its order, so a paid order
            // can only be soft-deleted.
            b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithMany("OdemeKalemleri").HasForeignKey("AdisyonKalemId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Odeme", "Odeme").WithMany("Kalemler").HasForeignKey("OdemeId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("AdisyonKalem");
            b.Navigation("Odeme");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipiParametresi", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany("Parametreler").HasForeignKey("OdemeTipiId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("OdemeTipi");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Personel", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.RolTanimi", "RolTanimi").WithMany("Personeller").HasForeignKey("RolTanimiId").OnDelete(DeleteBehavior.Restrict);
            b.Navigation("RolTanimi");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelArayuzTercihi", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Personel");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.PersonelOturum", b =>
        {
            // Hard-deleting a device removes its staff sessions, while staff with sessions can't
            // be hard-deleted.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Cihaz", "Cihaz").WithMany("Oturumlar").HasForeignKey("CihazId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.Navigation("Cihaz");
            b.Navigation("Personel");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuAyar", b =>
        {
            // Hard-deleting a branch cascades to its QR configuration, QR products and branch
            // prices. Tables with only a SubeId column and no relation are left untouched.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube").WithMany().HasForeignKey("SubeId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Sube");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrMenuUrunu", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube").WithMany().HasForeignKey("SubeId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Sube");
            b.Navigation("Urun");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.QrSiparis", b =>
        {
            // A QR order outlives a hard-deleted order or table; only the reference is cleared.
            // MasaNo is stored separately, so the table number remains readable after that.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany().HasForeignKey("AdisyonId").OnDelete(DeleteBehavior.SetNull);
            b.HasOne("Mellanex.Restoran.Domain.Entities.Masa", "Masa").WithMany().HasForeignKey("MasaId").OnDelete(DeleteBehavior.SetNull);
            b.Navigation("Adisyon");
            b.Navigation("Masa");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.StokHareket", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.AdisyonKalem", "AdisyonKalem").WithMany().HasForeignKey("AdisyonKalemId").OnDelete(DeleteBehavior.Restrict);
            b.HasOne("Mellanex.Restoran.Domain.Entities.Personel", "Personel").WithMany().HasForeignKey("PersonelId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem").WithMany().HasForeignKey("StokKalemId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Tedarikci", "Tedarikci").WithMany().HasForeignKey("TedarikciId").OnDelete(DeleteBehavior.Restrict);
            b.Navigation("AdisyonKalem");
            b.Navigation("Personel");
            b.Navigation("StokKalem");
            b.Navigation("Tedarikci");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.SubeUrunFiyat", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Sube", "Sube").WithMany().HasForeignKey("SubeId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany().HasForeignKey("UrunId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Sube");
            b.Navigation("Urun");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
        {
            // Hard-deleting an order, courier, payment type or marketplace order keeps the
            // delivery and just clears the link. Deliveries must cope with every one of these
            // being null.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Adisyon", "Adisyon").WithMany().HasForeignKey("AdisyonId").OnDelete(DeleteBehavior.SetNull);
            b.HasOne("Mellanex.Restoran.Domain.Entities.Kurye", "Kurye").WithMany("Teslimatlar").HasForeignKey("KuryeId").OnDelete(DeleteBehavior.SetNull);
            b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(DeleteBehavior.SetNull);
            b.HasOne("Mellanex.Restoran.Domain.Entities.PazarYeriSiparis", "PazarYeriSiparis").WithMany().HasForeignKey("PazarYeriSiparisId").OnDelete(DeleteBehavior.SetNull);
            b.Navigation("Adisyon");
            b.Navigation("Kurye");
            b.Navigation("OdemeTipi");
            b.Navigation("PazarYeriSiparis");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.TeslimatOdeme", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.OdemeTipi", "OdemeTipi").WithMany().HasForeignKey("OdemeTipiId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            // Delivery payment splits belong to the delivery and are removed with it. Their
            // payment type is Restrict, so a payment type in use can't be deleted.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Teslimat", "Teslimat").WithMany("Odemeler").HasForeignKey("TeslimatId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("OdemeTipi");
            b.Navigation("Teslimat");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Urun", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.UrunKategori", "Kategori").WithMany("Urunler").HasForeignKey("KategoriId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            // A station that products are routed to can't be hard-deleted until those products are
            // reassigned or cleared.
            b.HasOne("Mellanex.Restoran.Domain.Entities.KdsIstasyon", "KdsIstasyon").WithMany("Urunler").HasForeignKey("KdsIstasyonId").OnDelete(DeleteBehavior.Restrict);
            b.Navigation("Kategori");
            b.Navigation("KdsIstasyon");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunRecete", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.StokKalem", "StokKalem").WithMany().HasForeignKey("StokKalemId").OnDelete(DeleteBehavior.Restrict).IsRequired();
            // Recipe rows follow the product, but a stock item used in any recipe can't be
            // deleted.
            b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany("ReceteKalemleri").HasForeignKey("UrunId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("StokKalem");
            b.Navigation("Urun");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenek", b =>
        {
            // Cascade chain: deleting a product removes its option groups and their options. An
            // option ever chosen on an order line is protected by Restrict, which blocks the whole
            // chain.
            b.HasOne("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", "Grup").WithMany("Secenekler").HasForeignKey("GrupId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Grup");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.UrunSecenekGrubu", b =>
        {
            b.HasOne("Mellanex.Restoran.Domain.Entities.Urun", "Urun").WithMany("SecenekGruplari").HasForeignKey("UrunId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            b.Navigation("Urun");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Adisyon", b =>
        {
            b.Navigation("Kalemler");
            b.Navigation("Masalar");
            b.Navigation("Odemeler");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.AdisyonKalem", b =>
        {
            b.Navigation("KdsKuyruk");
            b.Navigation("OdemeKalemleri");
            b.Navigation("Secenekler");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Cihaz", b =>
        {
            b.Navigation("Oturumlar");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KasaOturum", b =>
        {
            b.Navigation("Adisyonlar");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KdsIstasyon", b =>
        {
            b.Navigation("Urunler");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.KisiselKategori", b =>
        {
            b.Navigation("Urunler");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Kurye", b =>
        {
            b.Navigation("Teslimatlar");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.MusteriTuru", b =>
        {
            b.Navigation("Cariler");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Odeme", b =>
        {
            b.Navigation("Kalemler");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.OdemeTipi", b =>
        {
            b.Navigation("Parametreler");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.RolTanimi", b =>
        {
            b.Navigation("Personeller");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Salon", b =>
        {
            b.Navigation("Masalar");
        });

        modelBuilder.Entity("Mellanex.Restoran.Domain.Entities.Teslimat", b =>
        {
            b.Navigation("Odemeler");
        });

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
    }
}
