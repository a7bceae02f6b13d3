// Stand-in for the Serilog.Sinks.PostgreSQL package (not served here): a batched sink that inserts each
// log event as one row of the named table through Npgsql, with the columns the caller's writers give.
using Npgsql;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Sinks.PostgreSQL;

namespace Serilog
{
    public static class LoggerConfigurationPostgreSqlExtensions
    {
        public static LoggerConfiguration PostgreSQL(this LoggerSinkConfiguration sinkConfiguration,
            string connectionString, string tableName, IDictionary<string, ColumnWriterBase> columnOptions,
            LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum, bool needAutoCreateTable = false, string schemaName = "")
            => sinkConfiguration.Sink(new PostgreSqlSink(connectionString, tableName, columnOptions, needAutoCreateTable, schemaName),
                new BatchingOptions(), restrictedToMinimumLevel);
    }
}

namespace Serilog.Sinks.PostgreSQL
{
    internal sealed class PostgreSqlSink(string connectionString, string tableName,
        IDictionary<string, ColumnWriterBase> columns, bool needAutoCreateTable, string schemaName) : IBatchedLogEventSink
    {
        private bool _tabloHazir = !needAutoCreateTable;

        private string Tablo => (schemaName == "" ? "" : Ad(schemaName) + ".") + Ad(tableName);

        private static string Ad(string ad) => "\"" + ad.Replace("\"", "\"\"") + "\"";

        public async Task EmitBatchAsync(IReadOnlyCollection<LogEvent> batch)
        {
            await using var baglanti = new NpgsqlConnection(connectionString);
            await baglanti.OpenAsync();
            if (!_tabloHazir)
            {
                // The log schema is created with the table, since nothing else in the program creates it.
                var sutunlar = string.Join(", ", columns.Select(c => Ad(c.Key) + " " + c.Value.SqlTuru()));
                var olustur = (schemaName == "" ? "" : $"CREATE SCHEMA IF NOT EXISTS {Ad(schemaName)}; ")
                    + $"CREATE TABLE IF NOT EXISTS {Tablo} ({sutunlar})";
                await using (var komut = new NpgsqlCommand(olustur, baglanti))
                    await komut.ExecuteNonQueryAsync();
                _tabloHazir = true;
            }

            var ekle = $"INSERT INTO {Tablo} ({string.Join(", ", columns.Keys.Select(Ad))}) VALUES ("
                + string.Join(", ", columns.Keys.Select((_, i) => "@p" + i)) + ")";
            await using var islem = await baglanti.BeginTransactionAsync();
            foreach (var logEvent in batch)
            {
                await using var komut = new NpgsqlCommand(ekle, baglanti, islem);
                var i = 0;
                foreach (var sutun in columns.Values)
                    komut.Parameters.Add(new NpgsqlParameter("p" + i++, sutun.DbType) { Value = sutun.GetValue(logEvent) ?? DBNull.Value });
                await komut.ExecuteNonQueryAsync();
            }
            await islem.CommitAsync();
        }

        public Task OnEmptyBatchAsync() => Task.CompletedTask;
    }
}
