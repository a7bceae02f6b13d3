#pragma warning disable CA1861
namespace Mellanex.Restoran.Persistence.Migrations
{
	using Microsoft.EntityFrameworkCore.Infrastructure;
	using Microsoft.EntityFrameworkCore.Migrations;
	using Mellanex.Restoran.Persistence.Contexts;

	/// <inheritdoc />
	public partial class CihazJetonuUygulama : Migration
	{
	}
}
